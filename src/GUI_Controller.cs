/*
 * Draws the in-level overlay with Unity's immediate-mode GUI and drives the level's flow through a
 * set of static flags. The overlay covers a hint panel that holds the game frozen until its start
 * button is pressed, a pause button and pause menu, and the level-complete and level-failed
 * panels. Awake resets the flags and freezes time, and Start records the furthest level reached.
 * OnGUI then reads the flags on each GUI event to pick which panels to draw, with layout written
 * for a 1024x768 canvas and scaled to the screen through GUI.matrix. Buttons load scenes, and the
 * code also shows interstitial ads and saves progress and best star counts in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System.Collections.Generic;

//Game UI like wining  losing etc and pause
public class GUI_Controller : MonoBehaviour
{
		
		/// <summary>
		/// Rebuilt in every OnGUI call from the screen size, so any value set on the component is
		/// overwritten before use.
		/// </summary>
		public Vector3 scale;
		public AudioClip btnsound;
		
		/// <summary>
		/// These flags are static so other scripts can read or set them. Static values outlive
		/// scene loads, which is why Awake resets every one of them.
		/// </summary>
		public static bool start;
		public static bool gamegui=true;
		public static bool pause;
		public static bool resume;
		public static bool missioncomplete;
		public static bool missionfailed;
		
		public Texture splashbg;
		public Texture pausetexture;
		public Texture star1;
		public Texture star2;
		public Texture star3;
		/// <summary>
		/// Reference layout size. All rects in OnGUI are in these units and are then scaled, so a
		/// width of 1024 puts the 717-wide panel at x = 512 - 359 = 153, centred.
		/// </summary>
		public float originalWidth=1024;
		public float originalHeight=768;
		//Pause Gui
		public GUIStyle pausestyle;
		public GUIStyle resumestyle;

		

		public GUIStyle restartstyle;
		public GUIStyle homestyle;
		public GUIStyle nextstyle;
		public GUIStyle startstyle;

		
		public GUIStyle hintstyle;
		public GUIStyle message;
		public GUIStyle ratestyle;
		public GUIStyle empty;

		public string hint=string.Empty;

		/// <summary>
		/// Build index compared against the saved "PlayedLevels". Start sets it to this scene, and
		/// the complete panel moves it one ahead.
		/// </summary>
		private int currentlevel;
		private int levelplayed;

		/// <summary>
		/// Once-per-scene guards for the interstitials. They are needed because OnGUI runs several
		/// times per frame and a result panel stays up for many frames.
		/// </summary>
		private bool failedadsstatus=true;
		private bool completeadsstatus=true;

		//Awake Game Before Start
		void Awake ()
		{
HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID",HeyzapAds.FLAG_NO_OPTIONS);

		    gamegui = true;
			// Freezes scaled time until the start button sets it back to 1.
			Time.timeScale = 0;
			start = false;
			pause = false;
			resume = true;
			missioncomplete = false;
			missionfailed = false;
		
		
		
			// Loads an interstitial ahead of time so the pause and failed panels can show it.
			GoogleMobileAdsDemoScript.RequestInterstitial ();	
		}
	
		// Use this for initialization
		void Start ()
		{
			failedadsstatus = true;
			completeadsstatus = true;
			currentlevel = Application.loadedLevel;
			// GetInt returns 0 when the key is absent, so on first play any level index above 0 is
			// higher.
			levelplayed = PlayerPrefs.GetInt ("PlayedLevels");
			checklevel ();
		}

		/// <summary>
		/// Only ever raises "PlayedLevels". With it at 3, loading build index 5 saves 5, while
		/// loading index 2 leaves 3.
		/// </summary>
		void checklevel ()
		{
			if (levelplayed < currentlevel) {
				PlayerPrefs.SetInt ("PlayedLevels", currentlevel);
			}
		}
	
		//GUI
		void OnGUI ()
		{
	 
			// Example: a 1280x720 screen gives scale (1.25, 0.9375), so a rect at x 153 lands at
			// 191.25 pixels.
			scale.x = Screen.width / originalWidth; // calculate hor scale
			scale.y = Screen.height / originalHeight; // calculate vert scale
			scale.z = 1;
			

			var svMat = GUI.matrix; // save current matrix
			// substitute matrix - only scale is altered from standard
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
			
			//Before Game start
			if (!start) {
				GUI.DrawTexture (new Rect (originalWidth / 2 - 359, originalHeight / 2 - 210, 717, 358), pausetexture);
				GUI.Label (new Rect (originalWidth / 2 - 114, originalHeight / 2 - 181, 228, 56), "Level Hint", empty);
				GUI.Label (new Rect (230, originalHeight / 2 - 59, 450, 56), hint, hintstyle);

				// Centred horizontally: the button spans 512 - 97 = 415 to 609.
				if (GUI.Button (new Rect (originalWidth / 2 - 194 / 2, originalHeight / 2 + 49, 194, 64), string.Empty, startstyle)) {
					if (PlayerPrefs.GetInt ("sound") == 1) {
						audio.PlayOneShot (btnsound);
					}
					
					
					
					// Setting start hides this panel from the next GUI event on and brings up the
					// in-game controls.
					start = true;
					Time.timeScale = 1;
				}

				
			}
			
			//After game start
			if (start) {
				
				//Pause
				if (resume) {
					
					// Drawn only while resume is true. Pressing it turns resume off and pause on,
					// so this button and the pause menu never show together.
					if (GUI.Button (new Rect (0, 20, 126, 77), string.Empty, pausestyle)) {
						
					
						
						GoogleMobileAdsDemoScript.ShowInterstitial ();
					    audio.Stop();

						if (PlayerPrefs.GetInt ("sound") == 1) {
							audio.PlayOneShot (btnsound);
						}
			
						Time.timeScale = 0;
						

						resume = false;
						gamegui = false;
						pause = true;
					}
				}
				if (pause) {
					
					// Full-screen backdrop first, then the panel, because OnGUI draws in call
					// order and later calls land on top.
					GUI.DrawTexture (new Rect (0, 0, originalWidth, originalHeight), splashbg);
					
					GUI.DrawTexture (new Rect (originalWidth / 2 - 359, originalHeight / 2 - 210, 717, 358), pausetexture);
					GUI.Label (new Rect (originalWidth / 2 - 149, originalHeight / 2 - 181, 297, 56), " Game Paused", empty);
					GUI.Label (new Rect (203, originalHeight / 2 - 60, 650, 56), "Tap On Resume Button to Continue Game", message);
					
					// The three buttons of every menu share the slots x 194, 409 and 624 on one
					// row.
					if (GUI.Button (new Rect (194, originalHeight / 2 + 49, 194, 64), string.Empty, resumestyle)) {
						
						if (PlayerPrefs.GetInt ("sound") == 1) {
							audio.PlayOneShot (btnsound);
						}
						Time.timeScale = 1;
						gamegui = true;
		
						
						resume = true;
						
						
						
						
						pause = false;
					}
					
					
					//Home
					if (GUI.Button (new Rect (409, originalHeight / 2 + 49, 194, 64), string.Empty, homestyle)) {
						
						if (PlayerPrefs.GetInt ("sound") == 1) {
							StartCoroutine (waitforsound ());
						}
						
						// Shows the platform's large spinner while the next scene loads.
						Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
						Handheld.StartActivityIndicator ();
						Application.LoadLevel ("MainMenu");
					}
					
					
					//Restart
					if (GUI.Button (new Rect (624, originalHeight / 2 + 49, 194, 64), string.Empty, restartstyle)) {
						
						if (PlayerPrefs.GetInt ("sound") == 1) {
							StartCoroutine (waitforsound ());
						}
						Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
						Handheld.StartActivityIndicator ();
						
						
						// Reloads the current scene by build index, and Awake there resets all
						// static flags.
						Application.LoadLevel (Application.loadedLevel);
					}
					
				}
				
				//Mission Complete
				if (missioncomplete==true) {
					
					// Cleared while the panel is shown so scripts reading gamegui see the in-game
					// GUI as off.
					gamegui = false;
					if (completeadsstatus==true) {
						// The complete panel uses HZInterstitialAd, while the pause and failed
						// panels use the other ad script.
						HZInterstitialAd.show("default");
						completeadsstatus = false;
					}
					GUI.DrawTexture (new Rect (0, 0, originalWidth, originalHeight), splashbg);
					
					GUI.DrawTexture (new Rect (originalWidth / 2 - 359, originalHeight / 2 - 210, 717, 358), pausetexture);
					
					GUI.Label (new Rect (originalWidth / 2 - 149, originalHeight / 2 - 181, 346, 71), " Level Complete", empty);
				
				
					
					// Only the values 1, 2 and 3 draw a star texture; any other Score.Stars value
					// leaves the row empty.
					if (Score.Stars == 1) {
						GUI.DrawTexture (new Rect (originalWidth / 2 - 203, originalHeight / 2 - 110, 419, 113), star1);
						
					}
					
					if (Score.Stars == 2) {
						GUI.DrawTexture (new Rect (originalWidth / 2 - 203, originalHeight / 2 - 110, 419, 113), star2);
						
					}
					
					if (Score.Stars == 3) {
						GUI.DrawTexture (new Rect (originalWidth / 2 - 203, originalHeight / 2 - 110, 419, 113), star3);
					}
					// Each scene named Level1 to Level12 keeps its best star count under a key
					// equal to its name. The >= check means a lower score never replaces a higher
					// one, and an equal score rewrites the same value. Scenes with any other name
					// save nothing here.
					if (Application.loadedLevelName == "Level1" && Score.Stars >= PlayerPrefs.GetInt ("Level1")) {
						PlayerPrefs.SetInt ("Level1", Score.Stars);
					}

					if (Application.loadedLevelName == "Level2" && Score.Stars >= PlayerPrefs.GetInt ("Level2")) {
						PlayerPrefs.SetInt ("Level2", Score.Stars);
					}

					if (Application.loadedLevelName == "Level3" && Score.Stars >= PlayerPrefs.GetInt ("Level3")) {
						PlayerPrefs.SetInt ("Level3", Score.Stars);
					}
					if (Application.loadedLevelName == "Level4" && Score.Stars >= PlayerPrefs.GetInt ("Level4")) {
						PlayerPrefs.SetInt ("Level4", Score.Stars);
					}

					if (Application.loadedLevelName == "Level5" && Score.Stars >= PlayerPrefs.GetInt ("Level5")) {
						PlayerPrefs.SetInt ("Level5", Score.Stars);
					}

					if (Application.loadedLevelName == "Level6" && Score.Stars >= PlayerPrefs.GetInt ("Level6")) {
						PlayerPrefs.SetInt ("Level6", Score.Stars);
					}

					if (Application.loadedLevelName == "Level7" && Score.Stars >= PlayerPrefs.GetInt ("Level7")) {
						PlayerPrefs.SetInt ("Level7", Score.Stars);
					}

					if (Application.loadedLevelName == "Level8" && Score.Stars >= PlayerPrefs.GetInt ("Level8")) {
						PlayerPrefs.SetInt ("Level8", Score.Stars);
					}

					if (Application.loadedLevelName == "Level9" && Score.Stars >= PlayerPrefs.GetInt ("Level9")) {
						PlayerPrefs.SetInt ("Level9", Score.Stars);
					}

					if (Application.loadedLevelName == "Level10" && Score.Stars >= PlayerPrefs.GetInt ("Level10")) {
						PlayerPrefs.SetInt ("Level10", Score.Stars);
					}

					if (Application.loadedLevelName == "Level11" && Score.Stars >= PlayerPrefs.GetInt ("Level11")) {
						PlayerPrefs.SetInt ("Level11", Score.Stars);
					}

					if (Application.loadedLevelName == "Level12" && Score.Stars >= PlayerPrefs.GetInt ("Level12")) {
						PlayerPrefs.SetInt ("Level12", Score.Stars);
					}
					
					//Next
					if (GUI.Button (new Rect (194, originalHeight / 2 + 49, 194, 64), string.Empty, nextstyle)) {
						
						if (PlayerPrefs.GetInt ("sound") == 1) {
							StartCoroutine (waitforsound ());
						}
						// timeScale carries over into the next scene, so it is set to 1 before
						// loading.
						Time.timeScale = 1;
						
						Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
						Handheld.StartActivityIndicator ();
						
						// Build index 24 leads to the "Levels" scene instead of index 25.
						if (Application.loadedLevel == 24) {
							Application.LoadLevel ("Levels");
						} else {
							
							Application.LoadLevel (Application.loadedLevel + 1);
						}
					}
					
					
					//Home
					if (GUI.Button (new Rect (409, originalHeight / 2 + 49, 194, 64), string.Empty, homestyle)) {
						
						if (PlayerPrefs.GetInt ("sound") == 1) {
							StartCoroutine (waitforsound ());
						}
						
						Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
						Handheld.StartActivityIndicator ();
						
						Application.LoadLevel ("MainMenu");
					}
					
					
			
					//Restart
					if (GUI.Button (new Rect (624, originalHeight / 2 + 49, 194, 64), string.Empty, restartstyle)) {
						
						if (PlayerPrefs.GetInt ("sound") == 1) {
							StartCoroutine (waitforsound ());
						}
						Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
						Handheld.StartActivityIndicator ();
				
						Application.LoadLevel (Application.loadedLevel);
					}

					// Runs on every GUI event while the panel is up. After the first write
					// PlayedLevels already equals this value, so later calls change nothing;
					// completing index 5 stores 6.
					currentlevel = Application.loadedLevel + 1;
					checklevel ();

				}
		

				//Mission Failed
				if (missionfailed==true) {
					
					gamegui = false;

					if (failedadsstatus==true) {
						// Uses the interstitial requested in Awake, shown once per scene through
						// the failedadsstatus guard.
						GoogleMobileAdsDemoScript.ShowInterstitial ();
						failedadsstatus = false;
					}
					GUI.DrawTexture (new Rect (0, 0, originalWidth, originalHeight), splashbg);
					
					GUI.DrawTexture (new Rect (originalWidth / 2 - 359, originalHeight / 2 - 210, 717, 358), pausetexture);
					GUI.Label (new Rect (originalWidth / 2 - 149, originalHeight / 2 - 181, 346, 71), " Game Failed", empty);
					GUI.Label (new Rect (350, originalHeight / 2 - 60, 650, 56), "Better Luck Next Time", message);
					
					
					//Restart
					if (GUI.Button (new Rect (194, originalHeight / 2 + 49, 194, 64), string.Empty, restartstyle)) {
						
						if (PlayerPrefs.GetInt ("sound") == 1) {
							StartCoroutine (waitforsound ());
						}
						
						Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
						Handheld.StartActivityIndicator ();
						
						Application.LoadLevel (Application.loadedLevel);
					}
					
					
					//Home
					if (GUI.Button (new Rect (409, originalHeight / 2 + 49, 194, 64), string.Empty, homestyle)) {
						
						if (PlayerPrefs.GetInt ("sound") == 1) {
							StartCoroutine (waitforsound ());
						}
						Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
						Handheld.StartActivityIndicator ();
						
						
						Application.LoadLevel ("MainMenu");
					}
					
					
					//Rate
					if (GUI.Button (new Rect (624, originalHeight / 2 + 49, 194, 64), string.Empty, ratestyle)) {
						
						if (PlayerPrefs.GetInt ("sound") == 1) {
							StartCoroutine (waitforsound ());
						}
						Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
						Handheld.StartActivityIndicator ();
						
						Application.OpenURL ("market://details?id=com.AlneVio.SniperDeerHunting");
						
					}
				}

			}
			// Restoring the saved matrix keeps other scripts' OnGUI drawing unscaled.
			GUI.matrix = svMat; // restore matrix
		}
		
		/// <summary>
		/// Plays the button click. The 2.5 second wait delays nothing else, since the caller goes
		/// on as soon as StartCoroutine returns.
		/// </summary>
		IEnumerator waitforsound ()
		{
			audio.PlayOneShot (btnsound);
			yield return new WaitForSeconds (2.5f);
		}
		
		
		
		
	
}
