/*
 * Draws a level-select screen with Unity's immediate-mode GUI: a 4 by 3 grid of buttons for scenes
 * Level1 to Level12, a title and a back button to MainMenu. Awake reads the saved PlayedLevels
 * count once, and OnGUI uses it on every call to decide which buttons are open and which show the
 * locked style. Each open button also shows a 0 to 3 star rating read from the PlayerPrefs key
 * named after its level. A click optionally starts the click-sound coroutine, starts the handheld
 * activity indicator and loads the chosen scene. All positions are in a fixed 1024 by 768 space
 * that OnGUI scales to the real screen through GUI.matrix.
 */
using UnityEngine;
using System.Collections;

public class LevelSelect : MonoBehaviour {
	
	/// <summary>
	/// Virtual design resolution: every Rect in OnGUI is written in these units, and the scale
	/// factors are derived from them.
	/// </summary>
	public float originalWidth = 1024.0f;
	public float originalHeight = 768.0f;
	/// <summary>
	/// Recomputed at the start of every OnGUI call, so any value set in the Inspector is
	/// overwritten before it is used.
	/// </summary>
	public Vector3 scale;
	/// <summary>
	/// Unlock count read once in Awake. A PlayedLevels change made while this scene is open shows
	/// only after the scene is loaded again.
	/// </summary>
	int levelplayed;
	
	
	/// <summary>
	/// Played by waitforsound through PlayOneShot when the "sound" preference equals 1.
	/// </summary>
	public AudioClip btnsound;
	
	public Texture bg;
	/// <summary>
	/// star1, star2 and star3 are drawn for stored ratings 1, 2 and 3. star0 is drawn when the
	/// rating is 0 or less, which includes a level with no saved key.
	/// </summary>
	public Texture star1;
	public Texture star2;
	public Texture star3;
	public Texture star0;
	
	public GUIStyle backbtn;
	/// <summary>
	/// Per-level button styles used only while that level is unlocked; the style supplies the
	/// button image because the button text is empty.
	/// </summary>
	public GUIStyle level1;
	public GUIStyle level2;
	public GUIStyle level3;
	public GUIStyle level4;
	public GUIStyle level5;
	public GUIStyle level6;
	public GUIStyle level7;
	public GUIStyle level8;
	public GUIStyle level9;
	public GUIStyle level10;
	public GUIStyle level11;
	public GUIStyle level12;
	/// <summary>
	/// Shared by every locked button, so all locked levels look the same.
	/// </summary>
	public GUIStyle locked;
	/// <summary>
	/// Style for the centred "SELECT LEVEL" title.
	/// </summary>
	public GUIStyle levelstyle;
	
	/// <summary>
	/// Runs once when the object loads, before any OnGUI call, so levelplayed is ready for the
	/// first GUI pass.
	/// </summary>
	void Awake()
	{
		levelplayed = PlayerPrefs.GetInt("PlayedLevels");
		// GetInt returns 0 for a missing key, and 0 is raised to 2. Since level N needs
		// levelplayed >= N + 1, only Level1 is open on a fresh save. For example, PlayedLevels = 5
		// opens levels 1 to 4.
		if(levelplayed == 0)
		{
			levelplayed = 2;
		}
	}
	
	
	/// <summary>
	/// Unity calls this several times per frame, once for each GUI event such as layout, repaint or
	/// input. Every call redraws the whole screen and reads PlayerPrefs again. GUI.Button returns
	/// true only during the event that completes a click.
	/// </summary>
	void OnGUI () {
		// Example: a 2048 by 1536 screen gives a scale of (2, 2). A 1280 by 720 screen gives
		// (1.25, 0.9375), which stretches the layout unevenly.
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		// GUI.matrix is global GUI state. It is saved here and put back at the end of the method
		// so that the scaling does not leak into GUI code that draws after this.
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		// Fills the whole virtual canvas, which the matrix stretches over the full screen.
		GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),bg);
		
		// 1024 / 2 - 200 = 312, and with a width of 400 the label spans 312 to 712, centred on the
		// screen.
		GUI.Label(new Rect(originalWidth/2 - 200, 45, 400, 150),"SELECT LEVEL",levelstyle) ;
		
		
		
		
		// Level1 has no unlock check and is always clickable. The columns sit at x = 131, 337, 543
		// and 749, 206 units apart, and each button is 140 by 140.
		if(GUI.Button(new Rect(131, 175, 140, 140), string.Empty, level1))
		{
			// The click sound plays only when the stored "sound" flag is exactly 1.
			if(PlayerPrefs.GetInt("sound") == 1)
			{
				StartCoroutine(waitforsound());
			}
			// The style must be set before StartActivityIndicator so that the large spinner shows
			// while the next scene loads.
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
			// Loads the scene by name, so a scene with this exact name must be in the build
			// settings.
			Application.LoadLevel("Level1");	
		}
		// The stars sit 9 units right of the button (131 to 140) and 95 units below its top (175
		// to 270). A stored value above 3 passes the > 0 test but matches no branch, so nothing is
		// drawn.
		if(PlayerPrefs.GetInt("Level1") > 0)
		{
			if(PlayerPrefs.GetInt("Level1") == 3)
			{
				GUI.DrawTexture(new Rect(140, 270, 122,37),star3);
			}
			if(PlayerPrefs.GetInt("Level1") == 2)
			{
				GUI.DrawTexture(new Rect(140, 270, 122,37),star2);
			}
			if(PlayerPrefs.GetInt("Level1") == 1)
			{
				GUI.DrawTexture(new Rect(140, 270, 122,37),star1);
			}
		}
		else
		{
			GUI.DrawTexture(new Rect(140,270, 122,37),star0);
		}



		//level2
		if(levelplayed >= 3)
		{
			if(GUI.Button(new Rect(337, 175, 140, 140), string.Empty, level2))
			{
				if(PlayerPrefs.GetInt("sound") == 1)
				{
					StartCoroutine(waitforsound());
				}
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Application.LoadLevel("Level2");	
			}
			if(PlayerPrefs.GetInt("Level2") > 0)
			{
				if(PlayerPrefs.GetInt("Level2") == 3)
				{
					GUI.DrawTexture(new Rect(346, 270, 122,37),star3);
				}
				if(PlayerPrefs.GetInt("Level2") == 2)
				{
					GUI.DrawTexture(new Rect(346, 270, 122,37),star2);
				}
				if(PlayerPrefs.GetInt("Level2") == 1)
				{
					GUI.DrawTexture(new Rect(346, 270, 122,37),star1);
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(346, 270, 122,37),star0);
			}
		}
		else
		{
			// A locked button still takes clicks, but its empty body ignores them. No stars are
			// drawn for a locked level.
			if(GUI.Button(new Rect(337, 175, 140, 140), string.Empty, locked))
			{
				
			}	
		}
		
		
		
		
		
		//level 3
		
		if(levelplayed >= 4)
		{
			if(GUI.Button(new Rect(543, 175, 140, 140), string.Empty, level3))
			{
				if(PlayerPrefs.GetInt("sound") == 1)
				{
					StartCoroutine(waitforsound());
				}
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Application.LoadLevel("Level3");	
			}
			if(PlayerPrefs.GetInt("Level3") > 0)
			{
				if(PlayerPrefs.GetInt("Level3") == 3)
				{
					GUI.DrawTexture(new Rect(552,270, 122,37),star3);
				}
				if(PlayerPrefs.GetInt("Level3") == 2)
				{
					GUI.DrawTexture(new Rect(552, 270, 122,37),star2);
				}
				if(PlayerPrefs.GetInt("Level3") == 1)
				{
					GUI.DrawTexture(new Rect(552, 270, 122,37),star1);
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(552, 270, 122,37),star0);
			}
		}
		else
		{
			if(GUI.Button(new Rect(543, 175, 140, 140), string.Empty, locked))
			{
				
			}	
		}
		
		
		
		//level 4
		
		
		if(levelplayed >= 5)
		{
			if(GUI.Button(new Rect(749, 175, 140, 140), string.Empty, level4))
			{
				if(PlayerPrefs.GetInt("sound") == 1)
				{
					StartCoroutine(waitforsound());
				}
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Application.LoadLevel("Level4");	
			}
			if(PlayerPrefs.GetInt("Level4") > 0)
			{
				if(PlayerPrefs.GetInt("Level4") == 3)
				{
					GUI.DrawTexture(new Rect(758,270, 122,37),star3);
				}
				if(PlayerPrefs.GetInt("Level4") == 2)
				{
					GUI.DrawTexture(new Rect(758, 270, 122,37),star2);
				}
				if(PlayerPrefs.GetInt("Level4") == 1)
				{
					GUI.DrawTexture(new Rect(758, 270, 122,37),star1);
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(758, 270, 122,37),star0);
			}
		}
		else
		{
			if(GUI.Button(new Rect(749, 175, 140, 140), string.Empty, locked))
			{
				
			}
		}
		
		
		
		
		//level5
		
		
		
		if(levelplayed >= 6)
		{
			// originalHeight/2 - 43 = 341 places row 2. Its stars at originalHeight/2 + 55 = 439
			// sit 98 units below the button top, 3 more than in row 1 (175 to 270 is 95).
			if(GUI.Button(new Rect(131, originalHeight/2 -43, 140, 140), string.Empty, level5))
			{
				if(PlayerPrefs.GetInt("sound") == 1)
				{
					StartCoroutine(waitforsound());
				}
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Application.LoadLevel("Level5");	
			}
			if(PlayerPrefs.GetInt("Level5") > 0)
			{
				if(PlayerPrefs.GetInt("Level5") == 3)
				{
					GUI.DrawTexture(new Rect(140,originalHeight/2 + 55, 122,37),star3);
				}
				if(PlayerPrefs.GetInt("Level5") == 2)
				{
					GUI.DrawTexture(new Rect(140, originalHeight/2 + 55 , 122,37),star2);
				}
				if(PlayerPrefs.GetInt("Level5") == 1)
				{
					GUI.DrawTexture(new Rect(140, originalHeight/2 + 55 , 122,37),star1);
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(140, originalHeight/2 + 55, 122,37),star0);
			}
		}
		else
		{
			if(GUI.Button(new Rect(131, originalHeight/2 -43, 140, 140), string.Empty, locked))
			{
				
			}
		}
		
		
		
		
		//level 6
		
		
		
		if(levelplayed >= 7)
		{
			if(GUI.Button(new Rect(337, originalHeight/2 -43, 140, 140), string.Empty, level6))
			{
				if(PlayerPrefs.GetInt("sound") == 1)
				{
					StartCoroutine(waitforsound());
				}
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Application.LoadLevel("Level6");	
			}
			if(PlayerPrefs.GetInt("Level6") > 0)
			{
				if(PlayerPrefs.GetInt("Level6") == 3)
				{
					GUI.DrawTexture(new Rect(346,originalHeight/2 + 55, 122,37),star3);
				}
				if(PlayerPrefs.GetInt("Level6") == 2)
				{
					GUI.DrawTexture(new Rect(346,originalHeight/2 + 55, 122,37),star2);
				}
				if(PlayerPrefs.GetInt("Level6") == 1)
				{
					GUI.DrawTexture(new Rect(346, originalHeight/2 + 55, 122,37),star1);
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(346, originalHeight/2 + 55, 122,37),star0);
			}
		}
		else
		{
			if(GUI.Button(new Rect(337, originalHeight/2 - 43, 140, 140), string.Empty, locked))
			{
				
			}
		}
		
		
		
		
		
		//level 7
		
		
		
		
		
		
		if(levelplayed >= 8)
		{
			if(GUI.Button(new Rect(543, originalHeight/2 -43, 140, 140), string.Empty, level7))
			{
				if(PlayerPrefs.GetInt("sound") == 1)
				{
					StartCoroutine(waitforsound());
				}
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Application.LoadLevel("Level7");	
			}
			if(PlayerPrefs.GetInt("Level7") > 0)
			{
				if(PlayerPrefs.GetInt("Level7") == 3)
				{
					GUI.DrawTexture(new Rect(552,originalHeight/2 + 55, 122,37),star3);
				}
				if(PlayerPrefs.GetInt("Level7") == 2)
				{
					GUI.DrawTexture(new Rect(552, originalHeight/2 + 55, 122,37),star2);
				}
				if(PlayerPrefs.GetInt("Level7") == 1)
				{
					GUI.DrawTexture(new Rect(552, originalHeight/2 + 55, 122,37),star1);
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(552, originalHeight/2 + 55, 122,37),star0);
			}
		}
		else
		{
			if(GUI.Button(new Rect(543, originalHeight/2 - 43, 140, 140), string.Empty, locked))
			{
				
			}
		}
		
		
		
		
		//level 8
		
		
		
		if(levelplayed >= 9)
		{
			if(GUI.Button(new Rect(749, originalHeight/2 -43, 140, 140), string.Empty, level8))
			{
				if(PlayerPrefs.GetInt("sound") == 1)
				{
					StartCoroutine(waitforsound());
				}
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Application.LoadLevel("Level8");	
			}
			if(PlayerPrefs.GetInt("Level8") > 0)
			{
				if(PlayerPrefs.GetInt("Level8") == 3)
				{
					GUI.DrawTexture(new Rect(758,originalHeight/2 + 55, 122,37),star3);
				}
				if(PlayerPrefs.GetInt("Level8") == 2)
				{
					GUI.DrawTexture(new Rect(758,originalHeight/2 + 55, 122,37),star2);
				}
				if(PlayerPrefs.GetInt("Level8") == 1)
				{
					GUI.DrawTexture(new Rect(758, originalHeight/2 + 55, 122,37),star1);
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(758, originalHeight/2 + 55, 122,37),star0);
			}
		}
		else
		{
			if(GUI.Button(new Rect(749, originalHeight/2 - 43, 140, 140), string.Empty, locked))
			{
				
			}
		}
		
		
		
		//level 9
		
		
		
		
		
		if(levelplayed >= 10)
		{
			// Row 3 top is 384 + 124 = 508, which is 167 below row 2 at 341, against 166 between
			// rows 1 and 2.
			if(GUI.Button(new Rect(131, originalHeight/2 +124, 140, 140), string.Empty, level9))
			{
				if(PlayerPrefs.GetInt("sound") == 1)
				{
					StartCoroutine(waitforsound());
				}
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Application.LoadLevel("Level9");	
			}
			if(PlayerPrefs.GetInt("Level9") > 0)
			{
				if(PlayerPrefs.GetInt("Level9") == 3)
				{
					// 768 - 162 = 606, which is 98 below the row 3 button top, the same offset
					// that row 2 uses.
					GUI.DrawTexture(new Rect(140,originalHeight - 162, 122,37),star3);
				}
				if(PlayerPrefs.GetInt("Level9") == 2)
				{
					GUI.DrawTexture(new Rect(140, originalHeight - 162, 122,37),star2);
				}
				if(PlayerPrefs.GetInt("Level9") == 1)
				{
					GUI.DrawTexture(new Rect(140, originalHeight - 162, 122,37),star1);
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(140, originalHeight - 162, 122,37),star0);
			}
		}
		else
		{
			if(GUI.Button(new Rect(131, originalHeight/2 +124, 140, 140), string.Empty, locked))
			{
				
			}
		}
		
		
		
		
		//level10
		
		
		
		if(levelplayed >= 11)
		{
			if(GUI.Button(new Rect(337, originalHeight/2 +124, 140, 140), string.Empty, level10))
			{
				if(PlayerPrefs.GetInt("sound") == 1)
				{
					StartCoroutine(waitforsound());
				}
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Application.LoadLevel("Level10");	
			}
			if(PlayerPrefs.GetInt("Level10") > 0)
			{
				if(PlayerPrefs.GetInt("Level10") == 3)
				{
					GUI.DrawTexture(new Rect(348,originalHeight - 162, 122,37),star3);
				}
				if(PlayerPrefs.GetInt("Level10") == 2)
				{
					GUI.DrawTexture(new Rect(348, originalHeight - 162, 122,37),star2);
				}
				if(PlayerPrefs.GetInt("Level10") == 1)
				{
					GUI.DrawTexture(new Rect(348, originalHeight - 162, 122,37),star1);
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(348, originalHeight - 162, 122,37),star0);
			}
		}
		else
		{
			if(GUI.Button(new Rect(337, originalHeight/2 +124, 140, 140), string.Empty, locked))
			{
				
			}
		}
		
		
		
		
		
		//level 11
		
		
		
		if(levelplayed >= 12)
		{
			if(GUI.Button(new Rect(543, originalHeight/2 +124, 140, 140), string.Empty, level11))
			{
				if(PlayerPrefs.GetInt("sound") == 1)
				{
					StartCoroutine(waitforsound());
				}
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Application.LoadLevel("Level11");	
			}
			if(PlayerPrefs.GetInt("Level11") > 0)
			{
				if(PlayerPrefs.GetInt("Level11") == 3)
				{
					GUI.DrawTexture(new Rect(552,originalHeight - 162, 122,37),star3);
				}
				if(PlayerPrefs.GetInt("Level11") == 2)
				{
					GUI.DrawTexture(new Rect(552, originalHeight - 162, 122,37),star2);
				}
				if(PlayerPrefs.GetInt("Level11") == 1)
				{
					GUI.DrawTexture(new Rect(552, originalHeight - 162, 122,37),star1);
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(552, originalHeight - 162, 122,37),star0);
			}
		}
		else
		{
			if(GUI.Button(new Rect(543, originalHeight/2 +124, 140, 140), string.Empty, locked))
			{
				
			}
		}
		
		
		
		//level12

		
		if(levelplayed >= 13)
		{
			if(GUI.Button(new Rect(749, originalHeight/2 +124, 140, 140), string.Empty, level12))
			{
				if(PlayerPrefs.GetInt("sound") == 1)
				{
					StartCoroutine(waitforsound());
				}
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Application.LoadLevel("Level12");	
			}
			if(PlayerPrefs.GetInt("Level12") > 0)
			{
				if(PlayerPrefs.GetInt("Level12") == 3)
				{
					GUI.DrawTexture(new Rect(758,originalHeight - 162, 122,37),star3);
				}
				if(PlayerPrefs.GetInt("Level12") == 2)
				{
					GUI.DrawTexture(new Rect(758, originalHeight - 162, 122,37),star2);
				}
				if(PlayerPrefs.GetInt("Level12") == 1)
				{
					GUI.DrawTexture(new Rect(758, originalHeight - 162, 122,37),star1);
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(758, originalHeight - 162, 122,37),star0);
			}
		}
		else
		{
			if(GUI.Button(new Rect(749, originalHeight/2 +124, 140, 140), string.Empty, locked))
			{
				
			}
		}
		
		
		
		
		
		// Always-enabled back button placed above the grid and aligned with column 1 at x = 131.
		// It follows the same sound, spinner and load steps as the level buttons, but targets
		// MainMenu.
		if(GUI.Button(new Rect(131, 100, 108,46), string.Empty, backbtn))
		{
			if(PlayerPrefs.GetInt("sound") == 1)
			{
				StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
			Application.LoadLevel("MainMenu");	
		}
		GUI.matrix = svMat; // restore matrix	
	}
	/// <summary>
	/// Coroutine started by each button click. It plays the click clip once and then yields for two
	/// seconds, and no statement follows the wait.
	/// </summary>
	IEnumerator waitforsound()
	{
		// audio is the AudioSource attached to this GameObject. PlayOneShot plays over any sound
		// already playing instead of replacing it.
		audio.PlayOneShot(btnsound);
		yield return new WaitForSeconds(2.0f);
	}
}
