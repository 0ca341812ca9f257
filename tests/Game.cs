using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, as in Unity: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the game through the host's scenes, as a player would.
static class Game
{
	public static void Start ()
	{
		Host.Start (1024, 768, Scenes.all);
		Host.Frame ();
	}

	public static Host.Drawn Item (string name)
	{
		return Host.drawn.FirstOrDefault (d => d.name == name);
	}

	public static bool Shows (string text)
	{
		return Host.drawn.Any (d => d.text == text);
	}

	public static int Heard (string entry)
	{
		return Host.log.Count (l => l.StartsWith (entry));
	}

	// Touches the middle of the button drawn with that style, then draws the next frame.
	public static void Tap (string style)
	{
		var r = Item (style).rect;
		Host.Click (r.x + r.width / 2, r.y + r.height / 2);
		Host.Frame ();
	}

	public static void PlayLevel1 ()
	{
		Start ();
		Tap ("play");
		Tap ("level1");
		Tap ("startstyle");
	}

	public static void Load (string scene)
	{
		Application.LoadLevel (scene);
		Host.Frame ();
		Host.Frame ();
	}

	public static void Fire ()
	{
		Host.PressButton ("Fire1");
		Host.Frame ();
	}

	public static void Hit (string name)
	{
		Assert.Null (Program.Strike ("hit", name));
		Host.Frame ();
		Host.Frame ();
	}

	public static void KillAll ()
	{
		foreach (var animal in new[] { "Tiger1", "Tiger2", "Tiger3", "Zebra1", "Zebra2" }) {
			Fire ();
			Hit (animal + "Body");
		}
	}

	public static Transform Animal (string name)
	{
		return Host.Find (name).transform;
	}

	public static bool Plays (string animal, string animation)
	{
		return Host.Find (animal).GetComponent<Animation> ().IsPlaying (animation);
	}

	// Runs frames until the log holds the entry; false if that takes longer than the limit.
	public static bool RunUntil (string entry, float seconds)
	{
		for (float t = 0; t < seconds; t += Host.frameTime) {
			if (Heard (entry) > 0)
				return true;
			Host.Frame ();
		}
		return false;
	}
}
