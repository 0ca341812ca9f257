/*
 * Draws a main menu with Unity's immediate-mode GUI, laid out in fixed 1024x768 units and scaled
 * to the real screen. Awake requests an interstitial ad and Start shows it, then Start makes sure
 * the "sound" preference holds a usable value. Each OnGUI pass draws the background and either the
 * menu buttons or, once Update has seen Escape, an exit dialogue. The "sound" preference is read
 * again on every click to decide whether the button sound plays.
 */
using UnityEngine;
using System.Collections;

public class Menu_GUI : MonoBehaviour {

    public float originalWidth = 1024f;
    public float originalHeight = 768f;

    /// <summary>
    /// Recomputed every OnGUI; on a 2048x1536 screen it becomes (2,2,1), so each rect below doubles
    /// in size.
    /// </summary>
    public Vector3 scale;
    public AudioClip btnsound;

    public Texture bg;
    public Texture dialogue;

    public GUIStyle play, rate, more, soundon, soundoff;
    public GUIStyle nostyle,yesstyle,moreApps;
    bool exit, gamegui;

    int sound = 1;

    void Awake()
    {
        GoogleMobileAdsDemoScript.RequestInterstitial();

        exit   = false;
        gamegui = true;
    }
	
	void Start () 
    {
        GoogleMobileAdsDemoScript.ShowInterstitial();


        // GetInt gives 0 for a key never stored, so a first run starts with sound on (1); 2 means
        // off.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
        }
     }
	
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Escape)) exit = true;
	}

    void OnGUI()
    {

        scale.x       = Screen.width / originalWidth;
        scale.y       = Screen.height / originalHeight;

        scale.z       = 1;

        // Kept so the scaled matrix does not carry over to other GUI code after this pass.
        Matrix4x4 svMat  = GUI.matrix;

        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),bg);

        if (gamegui)
        {

            // Buttons carry empty text because the styles supply the art; x = originalWidth - 321
            // puts a 321-wide button flush against the right edge.
            if (GUI.Button(new Rect(originalWidth - 321, 205, 321, 77), string.Empty, play)) 
            {
                if (PlayerPrefs.GetInt("sound") == 1) StartCoroutine(waitforsound());
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                Application.LoadLevel("Levels");
            }   
            if (GUI.Button(new Rect(originalWidth - 321, 419, 321, 77), string.Empty, more))
            {
                if (PlayerPrefs.GetInt("sound") == 1) audio.PlayOneShot(btnsound);
                Application.OpenURL("https://www.facebook.com/AlneVio");
            }
            if (GUI.Button(new Rect(40, 85, 78, 78), string.Empty, rate))
            {
                if (PlayerPrefs.GetInt("sound") == 1) audio.PlayOneShot(btnsound);
                Application.OpenURL("market://details?id=com.AlneVio.SniperDeerHunting");
            }

            // Only one of these two toggle buttons appears in this slot, chosen by the stored
            // value; a click flips the value.
            if (PlayerPrefs.GetInt("sound") == 1)
                if (GUI.Button(new Rect(originalWidth - 321, 312, 321, 77), string.Empty, soundon)) PlayerPrefs.SetInt("sound", 2);

            if (PlayerPrefs.GetInt("sound") == 2)
                if (GUI.Button(new Rect(originalWidth - 321, 312, 321, 77), string.Empty, soundoff))
                {
                    // Plays without checking the preference, since this click turns sound back on.
                    audio.PlayOneShot(btnsound);
                    PlayerPrefs.SetInt("sound", 1);
                }
        }

        // Nothing here clears exit, so once set the menu buttons stay hidden and the background is
        // redrawn under the dialogue.
        if (exit)
        {
            gamegui = false;
            GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), bg);
            GUI.DrawTexture(new Rect(originalWidth/2 - 359,originalHeight/2 - 210,717,358), dialogue);
            if (GUI.Button(new Rect(650, originalHeight/2 + 49, 194, 64), string.Empty, nostyle))
            {
                if (PlayerPrefs.GetInt("sound") == 1) StartCoroutine(waitforsound());
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                Application.LoadLevel("MainMenu");
            }
            if (GUI.Button(new Rect(175, originalHeight/2 + 49, 194, 64), string.Empty, yesstyle))
            {
                Application.Quit();
            }
            if (GUI.Button(new Rect(415, originalHeight/2 + 49, 194, 64), string.Empty, moreApps))
            {
                if (PlayerPrefs.GetInt("sound") == 1) StartCoroutine(waitforsound());
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                Application.OpenURL("market://developer?id=AlneVio");
            }
        }
        GUI.matrix = svMat;
     }

    /// <summary>
    /// Plays the click sound, then waits 2.5 seconds before the coroutine ends.
    /// </summary>
    IEnumerator waitforsound()
    {
        audio.PlayOneShot(btnsound);
        yield return new WaitForSeconds(2.5f);
    }
}
