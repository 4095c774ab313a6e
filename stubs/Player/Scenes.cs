// Player stand-in, not Unity: builds each scene's objects with the scripts on them and their
// fields wired, as the scene files would (those are not written; the art is blank placeholders).
using System;
using UnityEngine;

public static class Scenes
{
	public static void Build(string scene)
	{
		Console.WriteLine("scene " + scene);
		switch (scene)
		{
			case "Menu":
				Camera<Menu>();
				Button<MButton>("PlayBtn", null, 0, 1);
				Button<MButton>("SettingsBtn", null, 0, -1);
				if (GameObject.Find("Music") == null)
					Sound<MMusic>("Music");
				break;
			case "Levels":
				Levels levels = Camera<Levels>();
				Sprite("Back", "art/back").AddComponent<MSprite>();
				Button<MButton>("BackBtn", null, -7, 4);
				Sounds();
				levels.tile = Button<MLevelButton>("tile", null, 0, 0).gameObject;
				Label<LabelUpUi>("label", levels.tile.transform, "");
				for (int i = 1; i <= 3; i++)
					Sprite("star" + i, "art/star", levels.tile.transform).renderer.enabled = false;
				break;
			case "CreateDragon":
				Camera<CreateDragon>();
				foreach (string name in new[] { "ReadyBtn", "RightBtn", "LeftBtn", "UpBtn", "DownBtn", "BackBtn" })
					Button<MButton>(name, null, 0, 0);
				Sprite("Body", "art/buttons/button_head");
				Dragon(null);
				break;
			case "Game":
				Game game = Camera<Game>();
				Dragon(new GameObject("Dragon").transform);
				foreach (string need in new[] { "sleep", "eat", "play", "pills" })
				{
					GameObject circle = Sprite(need + "Circle", "art/circle");
					GameObject part = Sprite(need + "Part", "art/part", circle.transform);
					part.renderer.enabled = false;
					typeof(Game).GetField(need + "Circle").SetValue(game, circle);
					typeof(Game).GetField(need + "Part").SetValue(game, part);
				}
				GameObject cloud = Sprite("cloud", "art/cloud");
				foreach (string need in new[] { "sleep", "play", "pills", "eat" })
					Sprite(need, "art/" + need, cloud.transform);
				foreach (string name in new[] { "PauseBtn", "eatBtn", "sleepBtn", "playBtn", "pillsBtn" })
					Button<MButton>(name, null, 0, 0);
				Sounds();
				MPause pause = Popup<MPause>("Pause");
				pause.replayBtn = Button<MButton>("replayBtn", pause.transform, 0, -1);
				game.pause = pause.gameObject;
				MFinish finish = Popup<MFinish>("Finish");
				finish.fillStars = new GameObject[3];
				finish.flashs = new MyCfxScrip[3];
				for (int i = 0; i < 3; i++)
				{
					finish.fillStars[i] = Sprite("star" + (i + 1), "art/star", finish.transform);
					finish.fillStars[i].SetActive(false);
					GameObject flash = new GameObject("flash" + (i + 1));
					flash.transform.parent = finish.transform;
					flash.AddComponent<Renderer>();
					flash.AddComponent<ParticleSystem>();
					finish.flashs[i] = flash.AddComponent<MyCfxScrip>();
				}
				game.finish = finish.gameObject;
				break;
			case "Settings":
				new GameObject("Main Camera").AddComponent<Camera>();
				RateScript rate = Sprite("Rate", "art/rate").AddComponent<RateScript>();
				rate.stars = new GameObject[5];
				for (int i = 0; i < 5; i++)
				{
					rate.stars[i] = Button<MButton>("star" + (i + 1), rate.transform, i - 2, 0).gameObject;
					Sprite("fill", "art/star", rate.stars[i].transform).renderer.enabled = false;
				}
				rate.rateLabel = Label<MLabel>("rateLabel", rate.transform, "Rate:");
				rate.rateLabel.gameObject.AddComponent<LabelResize>();
				break;
		}
	}

	static T Camera<T>() where T : Component, new()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		return camera.AddComponent<T>();
	}

	static GameObject Sprite(string name, string art, Transform parent = null)
	{
		GameObject sprite = new GameObject(name);
		sprite.transform.parent = parent;
		sprite.AddComponent<SpriteRenderer>().sprite = Resources.Load(art, typeof(Sprite)) as Sprite;
		return sprite;
	}

	static T Button<T>(string name, Transform parent, float x, float y) where T : MButton, new()
	{
		GameObject button = Sprite(name, "art/buttons/" + name, parent);
		button.transform.localPosition = new Vector3(x, y, 0);
		button.AddComponent<Collider2D>();
		return button.AddComponent<T>();
	}

	static T Label<T>(string name, Transform parent, string text) where T : MLabel, new()
	{
		GameObject label = new GameObject(name);
		label.transform.parent = parent;
		label.AddComponent<MeshRenderer>();
		label.AddComponent<TextMesh>().text = text;
		return label.AddComponent<T>();
	}

	static T Sound<T>(string name) where T : Component, new()
	{
		GameObject sound = new GameObject(name);
		sound.AddComponent<AudioSource>();
		return sound.AddComponent<T>();
	}

	static void Sounds()
	{
		Sound<MSound>("UpSnd");
		Sound<MSound>("DownSnd");
	}

	/// <summary>The body parts, each on its variant 1 sprite of stage 1.</summary>
	static void Dragon(Transform parent)
	{
		foreach (string part in new[] { "head", "hands1", "hands2", "legs1", "legs2", "bodies", "tail" })
			Sprite(part, "art1/1 stage/" + part + "01", parent);
	}

	/// <summary>An inactive popup with its label, menu and resume buttons and backdrop.</summary>
	static T Popup<T>(string name) where T : MScene, new()
	{
		GameObject popup = new GameObject(name);
		dynamic script = popup.AddComponent<T>();
		script.back = Sprite("back", "art/back", popup.transform);
		script.back.AddComponent<MSprite>();
		script.label = Label<MLabel>("label", popup.transform, "");
		script.menuBtn = Button<MButton>("menuBtn", popup.transform, -1, -1);
		script.resumeBtn = Button<MButton>("resumeBtn", popup.transform, 1, -1);
		popup.SetActive(false);
		return script;
	}
}
