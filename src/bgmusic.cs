/*
 * Restarts background audio whenever it stops while the sound preference is 1, and stops it at 2.
 */
using UnityEngine;

public class bgmusic : MonoBehaviour 
{

	public AudioClip bgmusicaud;	 
	public float clipLength;
	void Update ()
	{
		if(PlayerPrefs.GetInt ("sound")==1)//play
		{
			if(!audio.isPlaying)
			{
				audio.PlayOneShot(bgmusicaud, 0.5f);
				audio.Play();
			}
		}
		else if(PlayerPrefs.GetInt ("sound")==2)
		{
			audio.Stop();
		}
	}
}
