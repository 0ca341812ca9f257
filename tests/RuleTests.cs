/*
 * Pushes the rules behind the game's features to their edges: level unlocking and star strips,
 * keeping the best stars, timer format and the LevelUp guard, star bands, the kill count, waypoint
 * loops and tiger attack ranges. Several tests seed PlayerPrefs or static fields and then load or
 * run the scene, so the seeded values are what the scripts read.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, at their edges.
public class RuleTests
{
	[Fact]
	public void LevelGridThresholdsAndStarStrips ()
	{
		Game.Start ();
		// With PlayedLevels at 12, levels 1 to 11 open and the twelfth tile stays locked. Raising
		// it to 13 opens level 12.
		PlayerPrefs.SetInt ("PlayedLevels", 12);
		PlayerPrefs.SetInt ("Level1", 1);
		PlayerPrefs.SetInt ("Level2", 2);
		PlayerPrefs.SetInt ("Level3", 4);
		Game.Load ("Levels");
		Assert.NotNull (Game.Item ("level11"));
		Assert.Null (Game.Item ("level12"));
		Assert.Single (Host.drawn.FindAll (d => d.name == "locked"));
		// One stored star draws star1 and two draw star2, at x 140 and 346 in their columns. The
		// eight star0 strips are the open levels other than the three seeded.
		Assert.Equal (140, Game.Item ("star1").rect.x);
		Assert.Equal (346, Game.Item ("star2").rect.x);
		Assert.Equal (8, Host.drawn.FindAll (d => d.name == "star0").Count);
		PlayerPrefs.SetInt ("PlayedLevels", 13);
		Game.Load ("Levels");
		Game.Tap ("level12");
		Assert.Equal ("Level12", Application.loadedLevelName);
	}

	[Fact]
	public void WinKeepsTheBestStarsAndLevel12LeadsToTheEnd ()
	{
		Game.Start ();
		PlayerPrefs.SetInt ("Level12", 3);
		Game.Load ("Level12");
		Game.Tap ("startstyle");
		// Waiting 25 seconds before the kills earns two stars, but the stored best of 3 stays.
		// Winning level 12 leads to the end scene.
		Host.Run (25);
		Game.KillAll ();
		Assert.NotNull (Game.Item ("star2"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Level12"));
		Assert.Equal (14, PlayerPrefs.GetInt ("PlayedLevels"));
		Game.Tap ("nextstyle");
		Assert.Equal ("EndGame", Application.loadedLevelName);
	}

	[Fact]
	public void TimerShowsMinutesAndDoesNotFailOnceLevelUp ()
	{
		Game.Start ();
		Application.LoadLevel ("Level1");
		Host.Frame ();
		// The scene gets one frame to start before the count is set to 75 seconds, which shows as
		// 01:15 and, 14 seconds later, as 01:01.
		Host.Find ("GameUI").GetComponent<Timer> ().countDownSeconds = 75;
		Host.Frame ();
		Game.Tap ("startstyle");
		Assert.Equal ("01:15", Game.Item ("timerstyle").text);
		Host.Run (14);
		Assert.Equal ("01:01", Game.Item ("timerstyle").text);
		// With LevelUp set, running past zero still plays the warning once but never fails the
		// level.
		BearCounter.LevelUp = true;
		Host.Run (62);
		Assert.Equal (1, Game.Heard ("sound timesound"));
		Assert.False (GUI_Controller.missionfailed);
	}

	[Fact]
	public void ScoreBands ()
	{
		// Each band excludes its lower edge: above 66 gives three stars, above 33 gives two, and
		// 33 itself gives one.
		Timer.percent = 66.1f;
		Assert.Equal (3, Score.Stars);
		Timer.percent = 66;
		Assert.Equal (2, Score.Stars);
		Timer.percent = 33.1f;
		Assert.Equal (2, Score.Stars);
		Timer.percent = 33;
		Assert.Equal (1, Score.Stars);
	}

	[Fact]
	public void BearCounterCompletesOnceAtTheLevelsNumber ()
	{
		Game.PlayLevel1 ();
		// Four kills leave the mission open; the fifth sets LevelUp and completes it. Clearing the
		// flag by hand shows the counter does not set it again on the next frame.
		foreach (var animal in new[] { "Tiger1", "Tiger2", "Tiger3", "Zebra1" }) {
			Game.Fire ();
			Game.Hit (animal + "Body");
		}
		Assert.False (GUI_Controller.missioncomplete);
		Game.Fire ();
		Game.Hit ("Zebra2Body");
		Assert.True (BearCounter.LevelUp);
		Assert.True (GUI_Controller.missioncomplete);
		GUI_Controller.missioncomplete = false;
		Host.Frame ();
		Assert.False (GUI_Controller.missioncomplete);
	}

	[Fact]
	public void Tiger3LoopsItsWaypoints ()
	{
		Game.PlayLevel1 ();
		var tiger = Host.Find ("Tiger3").GetComponent<TigerController3> ();
		var legs = "";
		for (int i = 0; i < 1400; i++) {
			Host.Frame ();
			if (!legs.EndsWith (tiger.number.ToString ()))
				legs += tiger.number;
		}
		Assert.StartsWith ("012341", legs);
	}

	[Fact]
	public void TigersAttackAtEightAndFiveUnits ()
	{
		Game.PlayLevel1 ();
		Game.Fire ();
		Assert.True (Game.RunUntil ("sound playersound", 12));
		float distance = Game.Animal ("Tiger1").position.magnitude;
		// After one shot, Tiger1 attacks from just inside eight units of the origin; Tiger3, set
		// off by the next shot, attacks from just inside five.
		Assert.InRange (distance, 8 - 10 / 30f, 8);
		Game.Fire ();
		Game.Hit ("Tiger1Body");
		Host.log.Clear ();
		Assert.True (Game.RunUntil ("sound playersound", 12));
		distance = Game.Animal ("Tiger3").position.magnitude;
		Assert.InRange (distance, 5 - 8 / 30f, 5);
	}

	[Fact]
	public void KilledTigerNoLongerFailsTheLevel ()
	{
		Game.PlayLevel1 ();
		Game.Fire ();
		Assert.True (Game.RunUntil ("sound playersound", 12));
		Game.Fire ();
		Game.Hit ("Tiger1Body");
		// Killing Tiger1 after its attack stops the failure that the attack would otherwise cause.
		Host.Run (2);
		Assert.False (GUI_Controller.missionfailed);
	}
}
