using UnityEngine;

/// <summary>
/// A level tile: its child sprites are its stars.
/// </summary>
public class MLevelButton : MButton
{
	public void SetStars(int count)
	{
		for (int i = 0; i < transform.GetChildCount(); i++)
		{
			SpriteRenderer star = transform.GetChild(i).GetComponent<SpriteRenderer>();
			if (star != null)
				star.enabled = count-- > 0;
		}
	}
}
