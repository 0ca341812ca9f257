using UnityEngine;
using System.Collections;

/// <summary>
/// The player's gun: while the level is played, the fire button shoots a bullet forward from the
/// player and marks that a shot was fired.
/// </summary>
public class FPSInputController : MonoBehaviour {

	public static bool gunfire;
	public GameObject bullet;	// the bullet prefab

	void Awake ()
	{
		gunfire = false;
	}

	void Update ()
	{
		if(GUI_Controller.start && GUI_Controller.gamegui && Input.GetButtonDown("Fire1"))
		{
			Instantiate(bullet, transform.position, transform.rotation);
			gunfire = true;
		}
	}
}
