using UnityEngine;
using System.Collections;

/// <summary>
/// Counts the animals killed in a level; once the level's number is reached the mission is
/// complete.
/// </summary>
public class BearCounter : MonoBehaviour {

	public static int killedBear;
	public static bool LevelUp;
	public int bears;	// animals the level needs

	void Awake ()
	{
		killedBear = 0;
		LevelUp = false;
	}

	void Update ()
	{
		if(!LevelUp && killedBear >= bears)
		{
			LevelUp = true;
			GUI_Controller.missioncomplete = true;
		}
	}
}
