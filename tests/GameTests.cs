/*
 * Plays the Game scene with profile fields set before Play and checks need rings, the thought
 * cloud, sleep, stage growth, the finish screen, screenshots and the pause menu. Time moves
 * forward through wait commands, and the results are read from renderers, sprites and Game fields.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : PlayerTest
{
	/// <summary>
	/// Counts enabled ring segments such as eatPart0 and skips the bare eatPart object.
	/// </summary>
	static int Lit(string need)
	{
		return Engine.all.Count(o => o.name.StartsWith(need + "Part") && o.name != need + "Part" && o.renderer.enabled);
	}

	/// <summary>
	/// If Find matches no object, this throws a null reference instead of returning false.
	/// </summary>
	static bool Shown(string name)
	{
		return GameObject.Find(name).renderer.enabled;
	}

	[Fact]
	public void Needs_grow_light_their_ring_from_segment_0_show_in_the_cloud_and_care_empties_them()
	{
		// After 3.5 seconds, eat must light 25 segments starting at segment 0. The cloud shows eat
		// first, moves to pills and then play as each is cared for, and hides once all three are
		// empty.
		profile.eatTime = 90;
		profile.pillsTime = 900;
		profile.playTime = 72;
		Play("Game", "wait 3.5");
		Assert.Equal(25, Lit("eat"));
		Assert.True(Shown("eatCircle/eatPart0"));
		Assert.True(Shown("cloud") && Shown("cloud/eat") && !Shown("cloud/pills"));
		Run("click eatBtn");
		Assert.Equal(0, Lit("eat"));
		Assert.True(Shown("cloud/pills") && !Shown("cloud/eat"));
		Run("click pillsBtn");
		Assert.True(Shown("cloud/play"));
		Run("click playBtn");
		Assert.False(Shown("cloud"));
		Assert.Equal(0, Lit("play") + Lit("pills"));
	}

	[Fact]
	public void A_sleeping_dragon_drains_sleep_twice_as_fast_and_wakes_by_itself()
	{
		// The head must show the sleep sprite after 10 seconds asleep and the plain sprite 9
		// seconds later, with no further click.
		profile.sleepTime = 36;
		Play("Game", "wait 0", "click sleepBtn", "wait 10");
		Assert.Equal("art1/1 stage/head01_sleep", Sprite("head"));
		Run("wait 9");
		Assert.Equal("art1/1 stage/head01", Sprite("head"));
	}

	[Fact]
	public void The_dragon_grows_a_stage_when_its_time_runs_out()
	{
		profile.timeToNextLevel = 1;
		Play("Game", "wait 1.5");
		Assert.Equal(2, Get<Game>("Main Camera").dragonLevel);
		Assert.Equal("art1/2 stage/tail01", Sprite("tail"));
		Assert.Equal("art1/2 stage/legs201", Sprite("legs2"));
	}

	[Fact]
	public void A_grown_dragon_comes_back_with_its_stage_body()
	{
		profile.dragonLevel = 3;
		Play("Game", "wait 0");
		Assert.Equal("art1/3 stage/bodies01", Sprite("bodies"));
		Assert.Equal("art1/3 stage/hands101", Sprite("hands1"));
	}

	[Fact]
	public void A_need_at_100_percent_ends_the_game()
	{
		// Eat starts near its limit, so it reaches 100 percent within 3.5 seconds. The profile
		// loses its dragon, and six more seconds of the finish screen must print no exception.
		profile.hasDragon = 1;
		profile.eatTime = 179;
		Play("Game", "wait 3.5");
		Assert.NotNull(GameObject.Find("Finish"));
		Assert.Equal(0, profile.hasDragon);
		Assert.DoesNotContain("exception", Run("wait 6"));
	}

	[Fact]
	public void Space_writes_a_screenshot_into_the_save_folder()
	{
		string printed = Play("Game", "wait 0", "key Space");
		// The text "screenshot " is 11 characters long, so Substring(11) leaves the path; Single
		// fails if there are zero such lines or several.
		string path = printed.Split('\n').Single(l => l.StartsWith("screenshot ")).Substring(11);
		Assert.StartsWith(saves, path);
		Assert.True(File.Exists(path));
	}

	[Fact]
	public void Pause_stops_the_needs_until_resumed_and_its_buttons_leave()
	{
		Play("Game", "click PauseBtn");
		Game game = Get<Game>("Main Camera");
		float time = game.timeToNextLevel;
		Run("wait 1");
		Assert.NotNull(GameObject.Find("Pause"));
		Assert.Equal(time, game.timeToNextLevel);
		Run("click resumeBtn", "wait 1");
		Assert.Null(GameObject.Find("Pause"));
		Assert.True(game.timeToNextLevel < time);
		Run("key Escape", "key Escape", "click PauseBtn");
		Assert.NotNull(GameObject.Find("Pause"));
		Assert.Contains("scene Menu", Run("click menuBtn"));
		// Leaving through the menu must store the remaining stage time in the profile.
		Assert.Equal(game.timeToNextLevel, profile.timeToNextLevel);
		Assert.Contains("scene CreateDragon", Play("Game", "click PauseBtn", "click replayBtn"));
	}

	[Fact]
	public void Finish_fills_its_stars_one_a_second_and_leaves()
	{
		Play("Game", "wait 0");
		// With two stars, star1 appears between 0.5 and 1.5 seconds and star2 by 3.5 seconds, and
		// star3 never appears; level 0 is the currentLevel the constructor sets.
		Get<Game>("Main Camera").Complete(true, 2);
		Run("wait 0.5");
		Assert.Null(GameObject.Find("Finish/star1"));
		Run("wait 1");
		Assert.NotNull(GameObject.Find("Finish/star1"));
		Assert.True(Get<ParticleSystem>("flash1").isPlaying);
		Assert.Null(GameObject.Find("Finish/star2"));
		Run("wait 2");
		Assert.NotNull(GameObject.Find("Finish/star2"));
		Assert.Null(GameObject.Find("Finish/star3"));
		Assert.Equal(2, profile.getStars(0));
		Assert.Contains("scene Menu", Run("click menuBtn"));
		Play("Game", "wait 0");
		Get<Game>("Main Camera").Complete(false, 0);
		Assert.Contains("scene CreateDragon", Run("wait 0", "click resumeBtn"));
	}
}
