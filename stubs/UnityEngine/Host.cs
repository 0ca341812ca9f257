// Not Unity's: the stand-in's own handle for the host program that plays Unity's part. It holds the
// scene build order with a builder for each scene, runs frames as Unity does, takes touches, keys
// and buttons, and keeps the last frame's drawing and a log of what the player hears or sees.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public class Drawn
		{
			public string kind, name, text;
			public Rect rect;
			public Color color;

			public override string ToString ()
			{
				return kind + " " + name + (string.IsNullOrEmpty (text) ? "" : " \"" + text + "\"") + " " + rect
					+ (color.a > 0 ? " " + color : "");
			}
		}

		public static float frameTime = 1 / 30f;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly List<Drawn> drawn = new List<Drawn> ();
		public static readonly List<string> log = new List<string> ();
		public static bool quit;

		internal static readonly List<Object> destroyed = new List<Object> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<string> sceneNames = new List<string> ();
		internal static int frame, sceneToLoad = -1;
		internal static Vector3? click;
		internal static KeyCode key;
		internal static string button;
		static Action[] builders;
		static List<Component> toAwaken;

		// Starts a fresh run at the given screen size and loads the first scene.
		public static void Start (int width, int height, params (string name, Action build)[] scenes)
		{
			Screen.width = width;
			Screen.height = height;
			sceneNames = scenes.Select (s => s.name).ToList ();
			builders = scenes.Select (s => s.build).ToArray ();
			PlayerPrefs.values.Clear ();
			log.Clear ();
			drawn.Clear ();
			quit = false;
			Time.timeScale = 1;
			Time.time = 0;
			frame = 0;
			Load (0);
		}

		// A load destroys every object of the scene, builds the named one, then wakes it.
		static void Load (int index)
		{
			foreach (var o in objects)
				o.destroyed = true;
			objects.Clear ();
			coroutines.Clear ();
			destroyed.Clear ();
			Terrain.activeTerrain = null;
			Application.loadedLevel = index;
			Application.loadedLevelName = sceneNames [index];
			toAwaken = new List<Component> ();
			builders [index] ();
			var awaken = toAwaken;
			toAwaken = null;
			foreach (var component in awaken)
				Awaken (component);
			log.Add ("scene " + sceneNames [index]);
		}

		internal static void Awaken (Component component)
		{
			if (toAwaken != null)
				toAwaken.Add (component);
			else if (component is MonoBehaviour)
				((MonoBehaviour)component).Call ("Awake");
		}

		// Start before a behaviour's first Update, Update, coroutines, one OnGUI pass with the
		// frame's input, then destroys and a requested load.
		public static void Frame ()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			var behaviours = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (var b in behaviours)
				if (!b.started && !b.gameObject.destroyed) {
					b.started = true;
					b.Call ("Start");
				}
			foreach (var b in behaviours)
				if (!b.gameObject.destroyed)
					b.Call ("Update");
			foreach (var c in coroutines.ToArray ())
				if (!c.done && !c.owner.gameObject.destroyed && c.frame < frame && Time.time >= c.resumeAt)
					c.Step ();
			coroutines.RemoveAll (c => c.done || c.owner.gameObject.destroyed);
			drawn.Clear ();
			foreach (var b in behaviours)
				if (!b.gameObject.destroyed) {
					GUI.matrix = Matrix4x4.identity;
					b.Call ("OnGUI");
				}
			click = null;
			key = KeyCode.None;
			button = null;
			foreach (var o in destroyed) {
				var gameObject = o as GameObject;
				if (gameObject != null) {
					gameObject.destroyed = true;
					objects.Remove (gameObject);
				} else
					((Component)o).owner.components.Remove ((Component)o);
			}
			destroyed.Clear ();
			if (sceneToLoad >= 0) {
				int index = sceneToLoad;
				sceneToLoad = -1;
				Load (index);
			}
		}

		// Frames for that many seconds of real time.
		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / frameTime); i > 0; i--)
				Frame ();
		}

		// A touch at a screen pixel, measured from the top left.
		public static void Click (float x, float y)
		{
			click = new Vector3 (x, y, 0);
			Frame ();
		}

		public static void Press (KeyCode pressed)
		{
			key = pressed;
			Frame ();
		}

		public static void PressButton (string name)
		{
			button = name;
			Frame ();
		}

		public static GameObject Find (string name)
		{
			return objects.Find (o => o.name == name);
		}

		// A game object kept out of the scene, which runs nothing until Instantiate copies it.
		public static GameObject Prefab (string name)
		{
			return new GameObject (name, true);
		}

		internal static void Draw (string kind, string name, string text, Rect r, Color color)
		{
			var min = GUI.matrix.MultiplyPoint (new Vector3 (r.x, r.y, 0));
			var max = GUI.matrix.MultiplyPoint (new Vector3 (r.x + r.width, r.y + r.height, 0));
			drawn.Add (new Drawn { kind = kind, name = name, text = text, rect = new Rect (min.x, min.y, max.x - min.x, max.y - min.y), color = color });
		}
	}
}
