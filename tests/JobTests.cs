/*
 * Drives each feature of the game from the main menu through the Game helpers. Those helpers tap
 * drawn controls by style name, run frames on the host and count host log entries by prefix. Each
 * test starts play on its own because the scripts keep static state and run one test at a time.
 * The assertions check the loaded scene name, PlayerPrefs, static flags of the game scripts and
 * the animation each animal plays.
 */
using UnityEngine;
using Xunit;

// One test for each job of the game, played from the main menu.
public class JobTests
{
	/// <summary>
	/// Both constants are prefixes: Game.Heard matches log lines with StartsWith, so any id after
	/// them counts.
	/// </summary>
	const string store = "url market://details?id=", developer = "url market://developer?id=";

	[Fact]
	public void PlayOpensTheLevelScreen ()
	{
		Game.Start ();
		Game.Tap ("play");
		Assert.Equal ("Levels", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonSwitchesMusicAndClicks ()
	{
		Game.Start ();
		var music = Host.Find ("Music").GetComponent<AudioSource> ();
		// A sound setting of 1 plays the music and 2 stops it; tapping soundon moves the setting
		// from 1 to 2.
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.True (music.isPlaying);
		Game.Tap ("soundon");
		Assert.Equal (2, PlayerPrefs.GetInt ("sound"));
		Assert.False (music.isPlaying);
		// While sound is off, a button tap logs no click sound.
		Game.Tap ("rate");
		Assert.Equal (0, Game.Heard ("sound btnsound"));
		Game.Tap ("soundoff");
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.True (music.isPlaying);
		// The log is cleared so that the count below covers only this rate tap, made with sound
		// back on.
		Host.log.Clear ();
		Game.Tap ("rate");
		Assert.Equal (1, Game.Heard ("sound btnsound"));
	}

	[Fact]
	public void RateAndMoreOpenTheirPages ()
	{
		Game.Start ();
		Game.Tap ("rate");
		Assert.Equal (1, Game.Heard (store));
		Game.Tap ("more");
		Assert.Equal (1, Game.Heard ("url https://www.facebook.com/"));
	}

	[Fact]
	public void BackKeyShowsTheExitDialog ()
	{
		Game.Start ();
		// Escape hides the menu and shows the exit dialog, whose more-apps button opens the
		// developer page.
		Host.Press (KeyCode.Escape);
		Host.Frame ();
		Assert.Null (Game.Item ("play"));
		Game.Tap ("moreApps");
		Assert.Equal (1, Game.Heard (developer));
		Game.Tap ("nostyle");
		// Tapping no reloads MainMenu, which is the second such entry after the one from start;
		// tapping yes later quits the host.
		Assert.Equal (2, Game.Heard ("scene MainMenu"));
		Assert.NotNull (Game.Item ("play"));
		Host.Press (KeyCode.Escape);
		Game.Tap ("yesstyle");
		Assert.True (Host.quit);
	}

	[Fact]
	public void GridOpensLevel1AndKeepsLockedLevelsShut ()
	{
		Game.Start ();
		Game.Tap ("play");
		// Before anything is won, eleven tiles are locked and level 1 shows an empty star strip.
		// Tapping a locked tile stays on Levels.
		Assert.Equal (11, Host.drawn.FindAll (d => d.name == "locked").Count);
		Assert.NotNull (Game.Item ("star0"));
		Game.Tap ("locked");
		Assert.Equal ("Levels", Application.loadedLevelName);
		Game.Tap ("level1");
		Assert.Equal ("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void BackLoadsTheMenu ()
	{
		Game.Start ();
		Game.Tap ("play");
		Game.Tap ("backbtn");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void HintFreezesTimeUntilStartAndTheLevelIsRecorded ()
	{
		Game.Start ();
		Game.Tap ("play");
		Game.Tap ("level1");
		// Entering a level shows the hint and records PlayedLevels as 2. The timer holds at zero
		// until start is tapped.
		Assert.True (Game.Shows ("Hunt down the five animals before time runs out"));
		Assert.Equal (2, PlayerPrefs.GetInt ("PlayedLevels"));
		Host.Run (3);
		Assert.Equal (0, Timer.timeSinceStart);
		Game.Tap ("startstyle");
		Host.Run (3);
		Assert.Equal ("00:57", Game.Item ("timerstyle").text);
	}

	[Fact]
	public void PauseFreezesAndOffersResumeHomeRestart ()
	{
		Game.PlayLevel1 ();
		// Pause sets timeScale to 0 and resume sets it back to 1. Restart logs a second Level1
		// entry and shows start again, and home returns to MainMenu.
		Game.Tap ("pausestyle");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Game.Shows (" Game Paused"));
		Game.Tap ("resumestyle");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Game.Shows (" Game Paused"));
		Game.Tap ("pausestyle");
		Game.Tap ("restartstyle");
		Assert.Equal (2, Game.Heard ("scene Level1"));
		Assert.NotNull (Game.Item ("startstyle"));
		Game.Tap ("startstyle");
		Game.Tap ("pausestyle");
		Game.Tap ("homestyle");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CountdownWarnsAtEightAndFailsAtZero ()
	{
		Game.PlayLevel1 ();
		// After 51.5 seconds, 8.5 remain and the display reads 00:09 with no warning yet. One more
		// second drops below eight, which turns the text cyan and plays the warning once.
		Host.Run (51.5f);
		Assert.Equal ("00:09", Game.Item ("timerstyle").text);
		Assert.Equal (0, Game.Heard ("sound timesound"));
		Host.Run (1);
		Assert.Equal (Color.cyan, Game.Item ("timerstyle").color);
		Assert.Equal (1, Game.Heard ("sound timesound"));
		// At 59.5 seconds the level still runs; by 60.5 it has failed and the time-up sound has
		// played once.
		Host.Run (7);
		Assert.False (GUI_Controller.missionfailed);
		Host.Run (1);
		Assert.True (GUI_Controller.missionfailed);
		Assert.Equal (1, Game.Heard ("sound timeupsound"));
	}

	[Fact]
	public void FireSpawnsABulletAndMarksTheShot ()
	{
		Game.PlayLevel1 ();
		// Firing sets the static gunfire flag and spawns a tagged bullet clone with one flight
		// sound. With sound set to 2, a second shot adds no sound.
		Assert.False (FPSInputController.gunfire);
		Game.Fire ();
		Assert.True (FPSInputController.gunfire);
		Assert.Equal ("Bullet", Host.Find ("Bullet(Clone)").tag);
		Assert.Equal (1, Game.Heard ("sound bulletfly"));
		PlayerPrefs.SetInt ("sound", 2);
		Game.Fire ();
		Assert.Equal (1, Game.Heard ("sound bulletfly"));
	}

	[Fact]
	public void BulletOnABodyKillsThatAnimalOnce ()
	{
		Game.PlayLevel1 ();
		// A body hit plays death and removes the bullet. Hitting the dead zebra again leaves
		// killedBear at 1.
		Game.Fire ();
		Game.Hit ("Zebra2Body");
		Assert.True (Game.Plays ("Zebra2", "death"));
		Assert.Null (Host.Find ("Bullet(Clone)"));
		Game.Fire ();
		Game.Hit ("Zebra2Body");
		Assert.Equal (1, BearCounter.killedBear);
	}

	[Fact]
	public void KillingEveryAnimalWinsWithStars ()
	{
		Game.PlayLevel1 ();
		// KillAll fires once per animal at all five bodies. The win stores 3 for Level1, raises
		// PlayedLevels to 3, and next loads Level2.
		Game.KillAll ();
		Assert.True (Game.Shows (" Level Complete"));
		Assert.NotNull (Game.Item ("star3"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Level1"));
		Assert.Equal (3, PlayerPrefs.GetInt ("PlayedLevels"));
		Game.Tap ("nextstyle");
		Assert.Equal ("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void FailedLevelOffersRestartHomeAndRate ()
	{
		Game.PlayLevel1 ();
		// Sixty-one seconds runs past the countdown. The second round fails the same way before
		// home is tapped.
		Host.Run (61);
		Assert.True (Game.Shows (" Game Failed"));
		Game.Tap ("ratestyle");
		Assert.Equal (1, Game.Heard (store));
		Game.Tap ("restartstyle");
		Assert.Equal (2, Game.Heard ("scene Level1"));
		Game.Tap ("startstyle");
		Host.Run (61);
		Game.Tap ("homestyle");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BulletInATriggerFailsOneSecondLater ()
	{
		Game.PlayLevel1 ();
		Game.Fire ();
		// A bullet entering the Tiger2 trigger, not a body, is removed at once. The level fails
		// between 0.9 and 1.1 seconds later.
		Assert.Null (Program.Strike ("enter", "Tiger2"));
		Host.Run (0.9f);
		Assert.False (GUI_Controller.missionfailed);
		Assert.Null (Host.Find ("Bullet(Clone)"));
		Host.Run (0.2f);
		Assert.True (GUI_Controller.missionfailed);
	}

	[Fact]
	public void Tiger1WaitsForTheShotThenRunsAndAttacks ()
	{
		Game.PlayLevel1 ();
		var tiger = Game.Animal ("Tiger1");
		Host.Run (2);
		Assert.True (Game.Plays ("Tiger1", "Idle"));
		Assert.Equal (60, tiger.position.z);
		Game.Fire ();
		Host.Run (1.5f);
		Assert.True (Game.Plays ("Tiger1", "Hiss"));
		Host.Run (0.2f);
		Assert.True (Game.Plays ("Tiger1", "Run"));
		// A hit on Tiger1 itself, not its body, stops it hissing in place for at least 1.3 seconds
		// before it resumes.
		Game.Hit ("Tiger1");
		var stopped = tiger.position;
		Host.Run (1.3f);
		Assert.True (Game.Plays ("Tiger1", "Hiss"));
		Assert.Equal (stopped, tiger.position);
		// The attack logs the player sound once and shows blood. The level fails between 1.4 and
		// 1.6 seconds later.
		Assert.True (Game.RunUntil ("sound playersound", 10));
		Assert.NotNull (Game.Item ("bloodtext"));
		Host.Run (1.4f);
		Assert.False (GUI_Controller.missionfailed);
		Host.Run (0.2f);
		Assert.True (GUI_Controller.missionfailed);
		Assert.Equal (1, Game.Heard ("sound playersound"));
		// killed while still idle, it stays dead when another animal dies
		Game.Tap ("restartstyle");
		Game.Tap ("startstyle");
		Game.Fire ();
		Game.Hit ("Tiger1Body");
		Game.Fire ();
		Game.Hit ("Zebra2Body");
		Host.Run (2);
		Assert.True (Game.Plays ("Tiger1", "Death"));
	}

	[Fact]
	public void Tiger2StaysSunkAndDiesWhenHit ()
	{
		Game.PlayLevel1 ();
		Assert.Equal (-0.125f, Game.Animal ("Tiger2").position.y);
		Game.Fire ();
		Game.Hit ("Tiger2Body");
		Assert.True (Game.Plays ("Tiger2", "Death"));
		Assert.Equal (1, BearCounter.killedBear);
	}

	[Fact]
	public void Tiger3WalksThenChargesAfterAShot ()
	{
		Game.PlayLevel1 ();
		// Tiger3 walks until any shot lands, then runs, attacks with hornAttack2_, and fails the
		// level within 1.6 seconds of the attack sound.
		Assert.True (Game.Plays ("Tiger3", "walk"));
		Game.Fire ();
		Game.Hit ("Tiger1Body");
		Assert.True (Game.Plays ("Tiger3", "run_"));
		Assert.True (Game.RunUntil ("sound playersound", 20));
		Assert.True (Game.Plays ("Tiger3", "hornAttack2_"));
		Assert.NotNull (Game.Item ("bloodtext"));
		Host.Run (1.6f);
		Assert.True (GUI_Controller.missionfailed);
	}

	[Fact]
	public void Zebra1WalksItsLoopAndDiesWhenHit ()
	{
		Game.PlayLevel1 ();
		var zebra = Host.Find ("Zebra1").GetComponent<ZebraController_1> ();
		// Each change of waypoint number is recorded as a digit, so 012341 means legs 1 to 4 in
		// order and then a return to 1. The largest step per frame on leg 4 must be under the
		// leg-1 step divided by 1.9.
		var legs = "";
		float homeStep = 0, outStep = 0;
		for (int i = 0; i < 1400; i++) {
			var before = zebra.transform.position;
			Host.Frame ();
			float step = (zebra.transform.position - before).magnitude;
			if (!legs.EndsWith (zebra.number.ToString ()))
				legs += zebra.number;
			if (zebra.number == 4)
				homeStep = System.Math.Max (homeStep, step);
			if (zebra.number == 1)
				outStep = System.Math.Max (outStep, step);
		}
		Assert.StartsWith ("012341", legs);
		Assert.True (homeStep < outStep / 1.9f);
		Game.Fire ();
		Game.Hit ("Zebra1Body");
		Assert.True (Game.Plays ("Zebra1", "death"));
	}

	[Fact]
	public void Zebra2SwitchesBreathingAndEating ()
	{
		Game.PlayLevel1 ();
		Assert.True (Game.Plays ("Zebra2", "idleBreathe"));
		// Breathing holds through 5.8 seconds, eating has begun by 6.1 seconds, and breathing is
		// back by 12.3 seconds.
		Host.Run (5.8f);
		Assert.True (Game.Plays ("Zebra2", "idleBreathe"));
		Host.Run (0.3f);
		Assert.True (Game.Plays ("Zebra2", "idleEat"));
		Host.Run (6.2f);
		Assert.True (Game.Plays ("Zebra2", "idleBreathe"));
		Game.Fire ();
		Game.Hit ("Zebra2Body");
		Assert.True (Game.Plays ("Zebra2", "death"));
	}

	[Fact]
	public void EndScreenLinksAndMenu ()
	{
		Game.Start ();
		// Load runs two frames so the end scene is drawn before the taps. Banner and TryThis both
		// open the store page, which gives two entries.
		Game.Load ("EndGame");
		Assert.True (Game.Shows ("GAME COMPLETED"));
		Game.Tap ("Banner");
		Game.Tap ("TryThis");
		Assert.Equal (2, Game.Heard (store));
		Game.Tap ("MoreApps");
		Assert.Equal (1, Game.Heard (developer));
		Game.Tap ("Menubtn");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void InterstitialsShowAtMenuPauseLossAndWin ()
	{
		// The first interstitial entry appears once by the time level 1 is playing and again on
		// pause. The second network's entry appears within a second of the win, and a third
		// first-network entry follows the 61-second loss.
		const string admob = "AdMob interstitial shown";
		Game.PlayLevel1 ();
		Assert.Equal (1, Game.Heard (admob));
		Game.Tap ("pausestyle");
		Assert.Equal (2, Game.Heard (admob));
		Game.Tap ("restartstyle");
		Game.Tap ("startstyle");
		Game.KillAll ();
		Host.Run (1);
		Assert.Equal (1, Game.Heard ("Heyzap interstitial shown"));
		Game.Tap ("restartstyle");
		Game.Tap ("startstyle");
		Host.Run (61);
		Assert.Equal (3, Game.Heard (admob));
	}
}
