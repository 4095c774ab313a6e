// Player stand-in, not Unity: starts the game on its first scene (or the one named on the command
// line) and runs typed commands that stand for clicks, keys and time, one or more frames each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
	/// <summary>The length of a frame in seconds.</summary>
	public const float frame = 0.05f;

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Menu");
		string line;
		while ((line = Console.ReadLine()) != null && Execute(line)) { }
	}

	/// <summary>Starts the game afresh on that scene.</summary>
	public static void Start(string scene)
	{
		Engine.Start(Scenes.Build, scene);
	}

	/// <summary>Runs one command; false once the game has quit or is told to.</summary>
	public static bool Execute(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		Func<GameObject> click = null;
		KeyCode key = KeyCode.None;
		int frames = 1;
		try
		{
			switch (words[0])
			{
				case "click": click = () => Find(rest); break;
				case "key": key = Enum.Parse<KeyCode>(rest); frames = 2; break;
				case "wait": frames = Math.Max(1, (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / frame)); break;
				case "load": Application.LoadLevel(rest); break;
				case "call": Engine.Send(GameObject.Find(rest.Substring(0, rest.LastIndexOf(' '))), rest.Substring(rest.LastIndexOf(' ') + 1)); break;
				case "resize": Screen.width = int.Parse(rest.Split(' ')[0]); Screen.height = int.Parse(rest.Split(' ')[1]); break;
				case "quit": return false;
				case "show": break;
				default: Console.WriteLine("unknown command: " + line); break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.Message);
		}
		for (int i = 0; i < frames && !Engine.quit; i++)
			Engine.Step(frame, i == 0 ? click : null, i == 0 ? key : KeyCode.None);
		if (words[0] == "show")
			Show();
		return !Engine.quit;
	}

	/// <summary>"NAME" or "NAME N": the Nth active object of that name (tiles share one).</summary>
	static GameObject Find(string rest)
	{
		int n, space = rest.LastIndexOf(' ');
		if (space > 0 && int.TryParse(rest.Substring(space + 1), out n))
			rest = rest.Substring(0, space);
		else
			n = 1;
		return Engine.all.Where(o => o.activeInHierarchy && o.name == rest).ElementAtOrDefault(n - 1);
	}

	/// <summary>The scene's name, then each active object with an enabled renderer.</summary>
	static void Show()
	{
		Console.WriteLine(Application.loadedLevelName);
		foreach (GameObject o in Engine.all.Where(o => o.activeInHierarchy && o.renderer != null && o.renderer.enabled))
		{
			string path = o.name;
			for (Transform parent = o.transform.parent; parent != null; parent = parent.parent)
				path = parent.name + "/" + path;
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			TextMesh text = o.GetComponent<TextMesh>();
			Console.WriteLine(path + (sprite != null ? " sprite=" + sprite.sprite?.name : text != null ? " text=" + text.text : ""));
		}
	}
}
