// The scenes as the game's build holds them, built in code: Unity's scene files are not part of
// the scripts, and art is left to the engine stand-in's blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	// The build order: 0 MainMenu, 1 Levels, 2..13 Level1..Level12, 14 EndGame.
	public static readonly (string name, Action build)[] all = BuildOrder ();

	/// <summary>
	/// Each entry's index is its scene number for Application.LoadLevel(int), and its name is what
	/// LoadLevel(string) searches for, so Level3 lands at index 4; reordering the list renumbers
	/// every scene.
	/// </summary>
	static (string, Action)[] BuildOrder ()
	{
		var scenes = new List<(string, Action)> { ("MainMenu", MainMenu), ("Levels", Levels) };
		for (int i = 1; i <= 12; i++)
			scenes.Add (("Level" + i, Level));
		scenes.Add (("EndGame", EndGame));
		return scenes.ToArray ();
	}

	static void MainMenu ()
	{
		var menu = new GameObject ("Menu");
		menu.AddComponent<AudioSource> ();
		menu.AddComponent<Menu_GUI> ();
		var music = new GameObject ("Music");
		music.AddComponent<AudioSource> ();
		music.AddComponent<bgmusic> ();
	}

	static void Levels ()
	{
		var levels = new GameObject ("LevelSelect");
		levels.AddComponent<AudioSource> ();
		levels.AddComponent<LevelSelect> ();
	}

	static void EndGame ()
	{
		var end = new GameObject ("EndGame");
		end.AddComponent<AudioSource> ();
		end.AddComponent<EndGame> ();
	}

	// All twelve levels share one layout: the player at the origin facing the five animals.
	static void Level ()
	{
		var ui = new GameObject ("GameUI");
		ui.AddComponent<AudioSource> ();
		// Fields set right after AddComponent are in place before Awake runs, since Host.Load
		// holds back every Awake until the scene builder returns.
		ui.AddComponent<GUI_Controller> ().hint = "Hunt down the five animals before time runs out";
		ui.AddComponent<Timer> ().countDownSeconds = 60;
		ui.AddComponent<BearCounter> ().bears = 5;
		new GameObject ("Terrain").AddComponent<Terrain> ();

		// The bullet is a prefab kept out of Host.objects, so its components neither wake nor
		// update; each shot's Instantiate copies it into the scene, tag included.
		var bullet = Host.Prefab ("Bullet");
		// The tag is how Program.Strike finds the newest bullet and how Hit_Body accepts a
		// collision.
		bullet.tag = "Bullet";
		bullet.AddComponent<AudioSource> ();
		// The trigger case of Program.Strike passes this collider to the animal.
		bullet.AddComponent<Collider> ();
		bullet.AddComponent<bulletsound> ();
		var player = new GameObject ("Player");
		player.AddComponent<FPSInputController> ().bullet = bullet;

		var tiger1 = Animal ("Tiger1", 0, 60).AddComponent<TigerScript1> ();
		tiger1.myTransform = tiger1.transform;
		tiger1.target = player.transform;

		var tiger2 = Animal ("Tiger2", -30, 50).AddComponent<TigerController2> ();
		tiger2.myTransform = tiger2.transform;

		var tiger3 = Animal ("Tiger3", 60, 70).AddComponent<TigerController3> ();
		tiger3.myTransform = tiger3.transform;
		tiger3.player = player.transform;
		// The four points are corners of a 30-by-30 square, x 60 to 90 and z 80 to 110, listed in
		// order around it.
		tiger3.starttarget = Point ("Tiger3Point1", 60, 80);
		tiger3.target2 = Point ("Tiger3Point2", 60, 110);
		tiger3.target3 = Point ("Tiger3Point3", 90, 110);
		tiger3.target4 = Point ("Tiger3Point4", 90, 80);

		var zebra1 = Animal ("Zebra1", -60, 70).AddComponent<ZebraController_1> ();
		zebra1.myTransform = zebra1.transform;
		// Mirrors Tiger3's square across x = 0.
		zebra1.starttarget = Point ("Zebra1Point1", -60, 80);
		zebra1.target2 = Point ("Zebra1Point2", -60, 110);
		zebra1.target3 = Point ("Zebra1Point3", -90, 110);
		zebra1.target4 = Point ("Zebra1Point4", -90, 80);

		var zebra2 = Animal ("Zebra2", 20, 40).AddComponent<ZebraController_2> ();
		zebra2.myTransform = zebra2.transform;
	}

	// An animal with its trigger collider, and its body collider that carries Hit_Body.
	static GameObject Animal (string name, float x, float z)
	{
		var animal = new GameObject (name);
		animal.transform.position = new Vector3 (x, 0, z);
		animal.AddComponent<AudioSource> ();
		animal.AddComponent<Animation> ();
		animal.AddComponent<Collider> ();
		// The body is a separate top-level object, so commands strike Tiger1Body while Hit_Body
		// reports the name Tiger1 through its animal field.
		var body = new GameObject (name + "Body");
		body.AddComponent<Collider> ();
		body.AddComponent<Hit_Body> ().animal = animal.transform;
		return animal;
	}

	static Transform Point (string name, float x, float z)
	{
		var point = new GameObject (name).transform;
		point.position = new Vector3 (x, 0, z);
		return point;
	}
}
