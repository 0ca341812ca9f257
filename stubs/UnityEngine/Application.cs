// Stand-in for Unity 4's engine (not Unity): application, settings, screen, time and input, as the
// game's scripts use them.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// The scene is swapped at the end of the frame.
		public static void LoadLevel (string name)
		{
			Host.sceneToLoad = Host.sceneNames.IndexOf (name);
		}

		public static void LoadLevel (int index)
		{
			Host.sceneToLoad = index;
		}

		public static void OpenURL (string url)
		{
			Host.log.Add ("url " + url);
		}

		public static void Quit ()
		{
			Host.quit = true;
			Host.log.Add ("quit");
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		// Scaled time since the start, which WaitForSeconds counts in.
		public static float time { get; internal set; }
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return key == Host.key;
		}

		public static bool GetButtonDown (string buttonName)
		{
			return buttonName == Host.button;
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large
	}

	// The phone's busy indicator: nothing to show here.
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator ()
		{
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
