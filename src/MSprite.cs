/*
 * Exposes the SpriteRenderer's alpha. Setting it copies the color, changes a, and assigns the
 * color back.
 */
using UnityEngine;

public class MSprite : MUIComponent
{
	public float alpha
	{
		get { return GetComponent<SpriteRenderer>().color.a; }
		set { SpriteRenderer sprite = GetComponent<SpriteRenderer>(); Color color = sprite.color; color.a = value; sprite.color = color; }
	}
}
