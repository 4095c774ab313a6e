/*
 * Checks the engine's input and pause rules: a click fires onClick only when both the collider and
 * the enable flag are on, the pause flag stops arrow stepping while Escape still changes scene,
 * and a second player process brings back the saved dragon.
 */
using UnityEngine;
using Xunit;

public class FrameworkTests : PlayerTest
{
	[Fact]
	public void A_click_runs_onClick_only_while_the_collider_and_enable_allow_it()
	{
		Play("Menu", "wait 0");
		MButton play = Get<MButton>("PlayBtn");
		play.collider2D.enabled = false;
		Assert.DoesNotContain("scene", Run("click PlayBtn"));
		play.collider2D.enabled = true;
		play.enable = false;
		Assert.DoesNotContain("scene", Run("click PlayBtn"));
		play.enable = true;
		Assert.Contains("scene CreateDragon", Run("click PlayBtn"));
	}

	[Fact]
	public void The_pause_flag_stops_OnUpdate_but_not_Escape()
	{
		Play("CreateDragon", "wait 0");
		MApplication.instance.pause = true;
		Run("key UpArrow");
		Assert.Equal("art1/1 stage/head01", Sprite("head"));
		Assert.Contains("scene Menu", Run("key Escape"));
	}

	[Fact]
	public void A_restarted_player_brings_back_the_dragon_left_through_pause()
	{
		string first = RunPlayer("click PlayBtn\nkey UpArrow\nclick ReadyBtn\nwait 30\nclick PauseBtn\nclick menuBtn\n");
		// Cutting the output at the first Game scene means the earlier Menu load cannot satisfy
		// the check, so only a return to Menu after play counts.
		Assert.Contains("scene Menu", first.Substring(first.IndexOf("scene Game")));
		string second = RunPlayer("click PlayBtn\nshow\n");
		Assert.Contains("Dragon/head sprite=art1/1 stage/head02", second);
		Assert.Contains("cloud/eat sprite=", second);
		Assert.Contains("eatCircle/eatPart7 sprite=", second);
		Assert.DoesNotContain("exception", first + second);
	}
}
