using UnityEngine;

/// <summary>
/// Plays the flight sound once when the bullet spawns, and only when sound is on (1).
/// </summary>
public class bulletsound : MonoBehaviour {
	public AudioClip bulletfly;	 
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt ("sound")==1)
		{
			audio.PlayOneShot(bulletfly);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
