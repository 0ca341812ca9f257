/*
 * Counts down from countDownSeconds, drawing the remaining time as MM:SS in the top-right of a
 * 1920x1080 layout scaled to the screen, and fails the mission when it runs out. Update adds up
 * elapsed time and percent remaining, OnGUI derives restSeconds from it, and the wait coroutine
 * ends the mission. restSeconds, percent and timeSinceStart are static, so other scripts can read
 * them.
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour {
	public Vector3 scale;
	public float originalWidth = 1920; //기준 해상도 너비.
	public float originalHeight = 1080; //기준 높이.
	public AudioClip timesound;
	public AudioClip timeupsound;
	public Texture timertext;
	public GUIStyle timerstyle;
	public bool sound = true;
	private bool timeup = false;
		
	private float startTime;
	public static float restSeconds;	// 남은 시간
	private float displaySeconds;
	private float displayMinutes;
	
	public int countDownSeconds;
	public static float percent;
	
	private int roundedRestSeconds;
	public static float timeSinceStart; //시작 후 경과 시간
	
	private string labeltext;

	void Start(){
		sound = true;
		timeSinceStart = 0;
		
		// Builds the label once here, so the full time is ready before OnGUI first runs.
		restSeconds = countDownSeconds;					//남은 시간
		roundedRestSeconds = Mathf.CeilToInt (restSeconds);	//소수이하 숫자 다 올림
		
		displaySeconds = roundedRestSeconds % 60;			
		displayMinutes = roundedRestSeconds / 60;

		labeltext = string.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds);		
	}

	void Update () {
		timeSinceStart += Time.deltaTime;
		// Remaining time as a percentage: 30 of 60 seconds left gives 50.
		percent = restSeconds / countDownSeconds * 100;	
	}
		
	void OnGUI(){

		// On a 1280x720 screen both factors are about 0.667.
		scale.x = Screen.width / originalWidth;	
		scale.y = Screen.height / originalHeight;	
		scale.z = 1;

		Matrix4x4 svMat = GUI.matrix;	
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);	
				
		if(GUI_Controller.start){
		  if(!(GUI_Controller.missioncomplete || GUI_Controller.missionfailed) & GUI_Controller.resume){		
			GUI.DrawTexture(new Rect(originalWidth-233, 20, 233, 77), timertext);
			
			if(restSeconds >= 0){
				// Only updated while not negative, so it freezes at the first negative value.
				restSeconds = countDownSeconds - timeSinceStart;
				}
			
			if(BearCounter.LevelUp == true)  audio.Stop(); // 도토리 먹으면 컨트롤 타임
			
			if(restSeconds <= 8)
				{
					timerstyle.normal.textColor = Color.cyan;
					if(sound == true){
						audio.PlayOneShot(timesound);
						sound = false;
						}

				}			
	
				// OnGUI runs several times a frame; timeup starts the time-up only once.
				if(restSeconds <= 0 && BearCounter.LevelUp == false && timeup == false){
					timeup = true;
					StartCoroutine(wait());
				}

				// Rounding up shows 75.3 seconds as 01:16.
				roundedRestSeconds = Mathf.CeilToInt(restSeconds);
				displaySeconds = roundedRestSeconds % 60;			
				displayMinutes = roundedRestSeconds / 60;
	
				labeltext = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
				GUI.Label(new Rect(originalWidth - 260, 20, 233, 77), labeltext, timerstyle);
			}
			
			// Restores the saved matrix so later GUI drawing is not scaled.
			GUI.matrix = svMat;	
		}
	}

	IEnumerator wait(){
		yield return new WaitForSeconds(0);
		// Setting missionfailed hides the timer through the check above.
		GUI_Controller.missionfailed = true;	
		audio.PlayOneShot(timeupsound);
	}

}
