/*
 * Wraps the Transform so GUI code can set one coordinate or one scale axis at a time, and reads
 * the element's world size from its renderer.
 */
using UnityEngine;

/// <summary>
/// Position, scale and world size of a GUI element.
/// </summary>
public class MUIComponent : MonoBehaviour
{
	public float x
	{
		get { return transform.position.x; }
		// Vector3 is a struct, so the position is copied, changed and assigned back; assigning to
		// transform.position.x directly would not compile.
		set { Vector3 position = transform.position; position.x = value; transform.position = position; }
	}

	public float y
	{
		get { return transform.position.y; }
		set { Vector3 position = transform.position; position.y = value; transform.position = position; }
	}

	public float scaleX
	{
		get { return transform.localScale.x; }
		set { Vector3 scale = transform.localScale; scale.x = value; transform.localScale = scale; }
	}

	public float scaleY
	{
		get { return transform.localScale.y; }
		set { Vector3 scale = transform.localScale; scale.y = value; transform.localScale = scale; }
	}

	/// <summary>
	/// Bounds are in world units, so this size already includes scaleX and scaleY.
	/// </summary>
	public float width { get { return renderer.bounds.size.x; } }
	public float height { get { return renderer.bounds.size.y; } }
}
