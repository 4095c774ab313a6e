// Stand-in for Unity's engine, not Unity: the object model (objects, components, transforms)
// with only the members the game's scripts and framework classes call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here and the rotation is ignored, unlike Unity,
			// which also accepts a component's object and applies the rotation.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name += "(Clone)";
			clone.transform.position = position;
			return clone;
		}

		public static void Destroy(Object obj)
		{
			// A component passed here fails the cast, unlike Unity, where Destroy removes just
			// that component.
			Engine.destroyed.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			((obj as Component)?.gameObject ?? (GameObject)obj).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }
		public Component GetComponentInChildren(Type type)
		{
			Component found = GetComponent(type);
			foreach (Transform child in transform.children)
				found = found ?? child.gameObject.GetComponentInChildren(type);
			return found;
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour script)
			{
				script.started = false;
				// Awake runs at once, even on an inactive clone; Unity waits until the object is
				// first active.
				Engine.Send(script, "Awake");
			}
			return component;
		}

		/// <summary>Active objects only; "a/b" is the child b of an object a.</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return Engine.objects.Find(o => o.activeInHierarchy && o.Matches(path, path.Length - 1));
		}

		bool Matches(string[] path, int i)
		{
			return name == path[i] && (i == 0 || transform.parent != null && transform.parent.gameObject.Matches(path, i - 1));
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject clone = new GameObject(name) { activeSelf = activeSelf };
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localScale = transform.localScale;
			clone.transform.eulerAngles = transform.eulerAngles;
			foreach (Component component in components)
				if (!(component is Transform))
					clone.Add(component.Copy());
			foreach (Transform child in transform.children)
				child.gameObject.Clone(clone.transform);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
		/// <summary>
		/// MemberwiseClone shares referenced objects and arrays with the original, whereas Unity's
		/// Instantiate remaps references into the copied hierarchy.
		/// </summary>
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition, eulerAngles, localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// World position is the parent's position plus the local offset, ignoring the parent's
			// rotation and scale, which Unity applies.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 scale = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
				return new Vector3(scale.x * localScale.x, scale.y * localScale.y, scale.z * localScale.z);
			}
		}

		public Transform GetChild(int index) { return children[index]; }
		public int GetChildCount() { return children.Count; }
	}
}
