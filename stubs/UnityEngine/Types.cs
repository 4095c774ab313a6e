// Stand-in for Unity's engine, not Unity: value types, renderers, sound and assets, with only the
// members the game's scripts and framework classes call. Nothing is drawn or heard.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	/// <summary>
	/// Only these keys exist, and their numbers differ from Unity's KeyCode values, so casts from
	/// integers do not match.
	/// </summary>
	public enum KeyCode { None, Escape, Space, UpArrow, DownArrow, LeftArrow, RightArrow }

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingLayerID, sortingOrder;

		/// <summary>The art is one world unit square, scaled with the object.</summary>
		public Bounds bounds { get { return new Bounds { size = transform.lossyScale }; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Collider2D : Behaviour { }

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				// Takes the first active object with a Camera, without the MainCamera tag or
				// enabled check that Unity makes.
				GameObject camera = Engine.objects.Find(o => o.activeInHierarchy && o.GetComponent<Camera>() != null);
				return camera == null ? null : camera.GetComponent<Camera>();
			}
		}
	}

	public class AudioSource : Behaviour
	{
		AudioClip assigned;
		/// <summary>Setting another clip stops the source.</summary>
		public AudioClip clip
		{
			get { return assigned; }
			set { if (value != assigned) isPlaying = false; assigned = value; }
		}
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public string text;
	}
}
