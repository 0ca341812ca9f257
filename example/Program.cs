// The host: plays Unity's part for the game's scripts on the engine stand-in. It loads MainMenu on
// a 1024x768 screen, then takes one command a line from standard input and prints what the screen
// shows and what else happened.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	static int logShown;

	static void Main ()
	{
		Host.Start (1024, 768, Scenes.all);
		Host.Frame ();
		Show ();
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length == 0)
				continue;
			string problem = Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			if (problem != null) {
				Console.WriteLine (problem);
				continue;
			}
			Host.Frame ();
			Show ();
		}
	}

	// Runs one command; answers what was wrong with it, or null.
	static string Command (string[] words)
	{
		float x, y;
		switch (words [0] + " " + words.Length) {
		case "click 3":
			if (!float.TryParse (words [1], out x) || !float.TryParse (words [2], out y))
				break;
			Host.Click (x, y);
			return null;
		case "key 2":
			if (words [1] != "escape")
				break;
			Host.Press (KeyCode.Escape);
			return null;
		case "fire 1":
			Host.PressButton ("Fire1");
			return null;
		case "hit 2":
		case "enter 2":
			string problem = Strike (words [0], words [1]);
			if (problem == null)
				Host.Frame ();
			return problem;
		case "wait 2":
			if (!float.TryParse (words [1], out x))
				break;
			Host.Run (x);
			return null;
		}
		return "unknown command: " + string.Join (" ", words);
	}

	// Physics: the newest bullet strikes (hit) or enters the trigger of (enter) the named object.
	public static string Strike (string how, string name)
	{
		var bullet = Host.objects.FindLast (o => o.tag == "Bullet");
		var target = Host.Find (name);
		if (bullet == null)
			return "no bullet in flight";
		if (target == null)
			return "nothing named " + name;
		if (how == "hit")
			target.SendMessage ("OnCollisionEnter", new Collision (bullet));
		else
			target.SendMessage ("OnTriggerEnter", bullet.GetComponent<Collider> ());
		return null;
	}

	static void Show ()
	{
		foreach (var line in Host.log.Skip (logShown)) {
			Console.WriteLine ("* " + line);
			if (!line.StartsWith ("scene "))
				continue;
			var bodies = Host.objects.Select (o => o.GetComponent<Hit_Body> ()).Where (b => b != null).ToList ();
			if (bodies.Count > 0)
				Console.WriteLine ("* targets: " + string.Join (" ", bodies.Select (b => b.animal.name + " " + b.name)));
		}
		logShown = Host.log.Count;
		foreach (var item in Host.drawn)
			Console.WriteLine ("  " + item);
	}
}
