// Stand-in for Unity's engine, not Unity: the frame loop. It runs the scripts' messages, clicks,
// Invokes, destroys and scene loads in the order Unity does; the player stand-in drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static string levelToLoad;
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> messages = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static Action<string> buildScene;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quit { get; internal set; }

		/// <summary>Every object, active or not, in the order made.</summary>
		public static IEnumerable<GameObject> all { get { return objects; } }

		/// <summary>Starts afresh, as a new run of the game, on the scene that build makes.</summary>
		public static void Start(Action<string> build, string scene)
		{
			objects.Clear();
			destroyed.Clear();
			invokes.Clear();
			Input.held.Clear();
			quit = false;
			buildScene = build;
			Load(scene);
		}

		static void Load(string scene)
		{
			foreach (GameObject o in objects.ToArray())
				if (o.transform.parent == null && !o.kept)
					Remove(o);
			Application.loadedLevelName = scene;
			buildScene(scene);
		}

		static void Remove(GameObject o)
		{
			if (!objects.Remove(o))
				return;
			foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>())
				Send(script, "OnDestroy");
			foreach (Transform child in o.transform.children.ToArray())
				Remove(child.gameObject);
		}

		/// <summary>One frame of dt seconds with these keys held and, if it takes clicks, the object that click finds clicked.</summary>
		public static void Step(float dt, Func<GameObject> click, params KeyCode[] keys)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			Input.heldBefore = Input.held;
			Input.held = new HashSet<KeyCode>(keys);
			foreach (MonoBehaviour script in Running(false))
			{
				script.started = true;
				Send(script, "Start");
			}
			GameObject clicked = click == null ? null : click();
			if (clicked != null && clicked.activeInHierarchy && clicked.collider2D != null && clicked.collider2D.enabled)
			{
				Send(clicked, "OnMouseDown");
				Send(clicked, "OnMouseUpAsButton");
			}
			Phase("FixedUpdate");
			Phase("Update");
			foreach (var call in invokes.Where(i => i.Item3 <= Time.time).ToArray())
			{
				invokes.Remove(call);
				if (objects.Contains(call.Item1.gameObject))
					Send(call.Item1, call.Item2);
			}
			Phase("LateUpdate");
			foreach (GameObject o in destroyed.ToArray())
				Remove(o);
			destroyed.Clear();
			if (levelToLoad != null)
			{
				string scene = levelToLoad;
				levelToLoad = null;
				Load(scene);
			}
		}

		static List<MonoBehaviour> Running(bool started)
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled && s.started == started).ToList();
		}

		static void Phase(string message)
		{
			foreach (MonoBehaviour script in Running(true))
				if (script.enabled && script.gameObject.activeInHierarchy)
					Send(script, message);
		}

		/// <summary>Runs the method of that name on each of the object's scripts that has one.</summary>
		public static void Send(GameObject target, string message)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToArray())
				Send(script, message);
		}

		/// <summary>Runs the script's method of that name, private too, declared nearest its class; an exception is printed.</summary>
		internal static void Send(MonoBehaviour script, string message)
		{
			Tuple<Type, string> key = Tuple.Create(script.GetType(), message);
			MethodInfo method;
			if (!messages.TryGetValue(key, out method))
			{
				for (Type t = key.Item1; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[key] = method;
			}
			try
			{
				method?.Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("exception " + e.InnerException);
			}
		}
	}
}
