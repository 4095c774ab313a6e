/*
 * Drives the Menu, CreateDragon, Levels and Settings scenes through clicks, keys, direct method
 * calls and window resizes. Each Run returns only the text printed since the previous Run, so
 * every scene check sees just its own commands. Chosen parts, unlocked levels and the rating are
 * read back from the profile and from sprite and label state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : PlayerTest
{
	[Fact]
	public void Menu_opens_each_screen_keeps_its_music_and_quits_on_Escape()
	{
		Play("Menu", "wait 0");
		// The Music object must survive every reload as the same instance, with no duplicate in
		// Engine.all.
		GameObject music = GameObject.Find("Music");
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
		Assert.Contains("scene CreateDragon", Run("click PlayBtn"));
		// Once a dragon is saved, PlayBtn goes to Game instead of CreateDragon.
		profile.hasDragon = 1;
		Assert.Contains("scene Game", Run("load Menu", "click PlayBtn"));
		Assert.Contains("scene Settings", Run("load Menu", "click SettingsBtn"));
		// Calling PlayClick directly leads to Levels, unlike a PlayBtn click.
		Assert.Contains("scene Levels", Run("load Menu", "call Main Camera PlayClick"));
		Assert.Contains("scene Settings", Run("load Menu", "call Main Camera SettingClick"));
		Run("load Menu", "wait 0");
		Assert.Same(music, GameObject.Find("Music"));
		Assert.Single(Engine.all, o => o.name == "Music");
		Assert.EndsWith("quit\n", Run("key Escape"));
	}

	[Fact]
	public void CreateDragon_picks_parts_and_variants_and_starts_a_new_dragon()
	{
		profile.eatTime = 50;
		// The selected part starts on head; RightBtn moves it to hands, and UpBtn steps both hands
		// sprites from 01 to 02.
		Play("CreateDragon", "click RightBtn", "click UpBtn");
		Assert.Equal("art/buttons/button_hands", Sprite("Body"));
		Assert.Equal("art1/1 stage/hands102", Sprite("hands1"));
		Assert.Equal("art1/1 stage/hands202", Sprite("hands2"));
		// Traced: RightArrow moves to legs, DownArrow takes legs from 01 to 03, the two LeftBtn
		// clicks go back through hands to head, and LeftArrow reaches tail.
		Run("key RightArrow", "key DownArrow", "click LeftBtn", "click LeftBtn", "key LeftArrow");
		Assert.Equal("art/buttons/button_tail", Sprite("Body"));
		Assert.Equal("art1/1 stage/legs203", Sprite("legs2"));
		Assert.Contains("scene Game", Run("click ReadyBtn"));
		Assert.Equal(new[] { 1, 2, 3, 1, 1, 1, 1 }, new[] { profile.head, profile.hands, profile.legs, profile.bodies, profile.tail, profile.dragonLevel, profile.hasDragon });
		// Ready sets every need to zero, replacing the eatTime of 50, and sets 7200 as the time
		// until the next stage.
		Assert.Equal(new[] { 7200f, 0, 0, 0, 0 }, new[] { profile.timeToNextLevel, profile.eatTime, profile.playTime, profile.pillsTime, profile.sleepTime });
		Assert.Contains("scene Menu", Play("CreateDragon", "click BackBtn"));
		Assert.Contains("scene Menu", Play("CreateDragon", "key Escape"));
	}

	[Fact]
	public void One_press_of_an_arrow_steps_once()
	{
		Play("CreateDragon", "wait 0");
		for (int i = 0; i < 3; i++)
			Engine.Step(Player.frame, null, KeyCode.UpArrow);
		Assert.Equal("art1/1 stage/head02", Sprite("head"));
	}

	[Fact]
	public void After_a_switch_up_steps_from_that_parts_own_variant()
	{
		// The head goes up twice to 03 and LeftArrow switches to tail; the last UpArrow then takes
		// tail from its own 01 to 02, not from head's 03.
		Play("CreateDragon", "key UpArrow", "key UpArrow", "key LeftArrow", "key UpArrow");
		Assert.Equal("art1/1 stage/tail02", Sprite("tail"));
	}

	[Fact]
	public void Levels_lays_out_sixteen_tiles_inside_the_view_and_goes_back()
	{
		Play("Levels", "wait 0");
		// A landscape size and a portrait size must both give tiles numbered 1 to 16, all inside
		// worldViewArea, on four distinct x positions and four distinct y positions.
		foreach (string size in new[] { "800 480", "480 800" })
		{
			Run("resize " + size);
			Rect view = MApplication.instance.worldViewArea;
			GameObject[] tiles = Engine.all.Where(o => o.name == "tile(Clone)").ToArray();
			Assert.Equal(Enumerable.Range(1, 16).Select(n => n.ToString()), tiles.Select(t => t.GetComponentInChildren(typeof(MLabel)) as MLabel).Select(l => l.text));
			Assert.All(tiles, t => Assert.InRange(t.transform.position.x, view.x, view.xMax));
			Assert.All(tiles, t => Assert.InRange(t.transform.position.y, view.y, view.yMax));
			Assert.Equal(4, tiles.Select(t => t.transform.position.x).Distinct().Count());
			Assert.Equal(4, tiles.Select(t => t.transform.position.y).Distinct().Count());
		}
		Assert.Contains("scene Menu", Run("click BackBtn"));
		Assert.Contains("scene Menu", Play("Levels", "key Escape"));
	}

	[Fact]
	public void Completing_a_level_shows_its_stars_and_opens_the_next()
	{
		Play("Levels", "wait 0");
		// At first only tile 1 is open, and it starts Game with currentLevel 0, so levels are
		// counted from zero.
		Assert.DoesNotContain("scene", Run("click tile(Clone) 2"));
		Assert.Contains("scene Game", Run("click tile(Clone) 1", "wait 0"));
		Assert.Equal(0, MApplication.instance.currentLevel);
		Get<Game>("Main Camera").Complete(true, 2);
		Run("load Levels", "wait 0");
		Transform first = Engine.all.First(o => o.name == "tile(Clone)").transform;
		// Children 1 to 3 of a tile are its stars, and the two-star finish must show exactly two.
		Assert.Equal(2, Enumerable.Range(1, 3).Count(i => first.GetChild(i).renderer.enabled));
		Assert.DoesNotContain("scene", Run("click tile(Clone) 3"));
		Assert.Contains("scene Game", Run("click tile(Clone) 2", "wait 0"));
		Assert.Equal(1, MApplication.instance.currentLevel);
		Get<Game>("Main Camera").Complete(true, 1);
		Run("load Levels", "click tile(Clone) 1", "wait 0");
		Get<Game>("Main Camera").Complete(true, 3);
		Assert.Contains("scene Game", Run("load Levels", "click tile(Clone) 3"));
	}

	[Fact]
	public void Settings_rating_only_rises_and_the_fifth_star_opens_the_store()
	{
		// Clicking star2 after star3 leaves the rating at 3, because the rating only rises.
		Play("Settings", "wait 0.2", "click star3", "click star2");
		Assert.Equal(3, profile.rating);
		Assert.Equal(new[] { true, true, true, false, false }, Enumerable.Range(1, 5).Select(i => Get<SpriteRenderer>("star" + i + "/fill").enabled));
		// The fifth star must print an open command for a web address.
		Assert.Contains("open https://", Run("click star5", "wait 0"));
		MLabel label = Get<MLabel>("rateLabel");
		Assert.Equal("Your Rating:", label.text);
		// The label must sit 0.15 times 12 plus 0.6, which is 2.4, to the right of its parent,
		// checked to three decimals.
		Assert.Equal(0.15f * 12 + 0.6f, label.x - label.transform.parent.position.x, 3);
	}
}
