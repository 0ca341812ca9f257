/*
 * Draws an end-of-game screen with immediate-mode GUI, laid out in a fixed 1024x768 design space
 * that is stretched to the actual screen each frame. One button returns to the main menu scene and
 * three others open store pages. Each click plays a button sound when the saved "sound" setting
 * equals 1, and shows the large handheld activity indicator before acting.
 */
using UnityEngine;
using System.Collections;

public class EndGame : MonoBehaviour
{
	public AudioClip btnsound;
	public Texture bg;
	public GUIStyle Menubtn, MoreApps, TryThis, Banner,levelstyle;
	public float originalWidth = 1024;
    public float originalHeight = 768;
	public Vector3 scale;
	void Awake()
	{
	}
	private void OnGUI()
	{	
		// Scale factors map design units to pixels; a 2048x1536 screen gives 2 on both axes, so a
		// 194x64 button draws at 388x128.
		scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        // The previous matrix is kept and restored at the end so that later GUI drawing in this
        // frame is not scaled.
        var svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), bg);
		GUI.Label(new Rect(originalWidth/2-200, 45, 400,150), "GAME COMPLETED" ,levelstyle);
		// Rects are in design units; originalHeight-200 places the bottom button row at y 568.
		if(GUI.Button(new Rect(140, originalHeight-200, 194, 64), string.Empty, Menubtn))
		{
			if(PlayerPrefs.GetInt("sound") == 1)
			{
				StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
			Application.LoadLevel("MainMenu");
		}
		if(GUI.Button(new Rect(originalWidth/2-300,originalHeight/2-200,600,600-250), string.Empty, Banner))
		{
			if(PlayerPrefs.GetInt("sound") == 1)
			{
				StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
			Application.OpenURL("market://details?id=com.AlneVio.SniperDeerHunting");
		}
		if(GUI.Button(new Rect(originalWidth/2-97, originalHeight-200, 194, 64), string.Empty, TryThis))
		{
			if(PlayerPrefs.GetInt("sound") == 1)
			{
				StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
			Application.OpenURL("market://details?id=com.AlneVio.SniperDeerHunting");
		}
		if(GUI.Button(new Rect(originalWidth/2+170, originalHeight-200, 194, 64), string.Empty, MoreApps))
		{
			if(PlayerPrefs.GetInt("sound") == 1)
			{
				StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
			Application.OpenURL("market://developer?id=AlneVio");
		}
		GUI.matrix = svMat;
		
	}
	IEnumerator waitforsound()
	{
		// Plays the click once through this object's audio source; the coroutine then finishes
		// after two seconds.
		audio.PlayOneShot(btnsound);
		yield return new WaitForSeconds(2.0f);
	}
	
}
