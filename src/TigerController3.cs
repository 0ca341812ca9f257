/*
 * Drives a tiger that patrols four waypoints until the player fires, then charges the player and
 * fails the mission if it reaches them and is not killed within 1.5 seconds. Update reads shared
 * state from GUI_Controller, FPSInputController and Hit_Body each frame. Coroutines advance the
 * patrol by setting number after a pause at each waypoint. Waitfail flashes the blood texture that
 * OnGUI draws in a 1024x768 layout scaled to the screen. A bullet entering its trigger fails the
 * mission one second later, whether or not the tiger dies.
 */
using UnityEngine;
using System.Collections;

public class TigerController3 : MonoBehaviour {
	public Vector3 scale;
	public float originalWidth  = 1024f;
	public float originalHeight = 768f;
	private bool bloodtextshow = false;
	public Texture bloodtext;

	public Transform starttarget;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	
	public Transform myTransform;
	public Transform player;
	public float rotationSpeed = 3;
	public float movespeed = 6;
	private float distance;
	private float distance1;
	private float distance2;
	private float distance3;
	private float distance4;
	private float playerdistance;
	/// <summary>
	/// Current patrol leg: 1 heads to target2, 2 to target3, 3 to target4 and 4 back to
	/// starttarget; any other value moves nothing.
	/// </summary>
	public float number;
	public bool death= false;
	private bool attackstate=false;
	public bool starttar=true;	
	public  string transformname = "";
	private bool animstatus=true;
	public AudioClip playersound;
	private bool playersoundtest=true;

	/// <summary>
	/// Static, so every TigerController3 instance shares one flag.
	/// </summary>
	public static bool triggerenter=false;

	void Start ()
	{
		playersoundtest=true;
		bloodtextshow = false;
		triggerenter=false;
		attackstate=false;
		death=false;
		animstatus=true;
		transformname=myTransform.name;
	}
	void Update ()
	{
		Vector3 pos = myTransform.position;
		float z = myTransform.localScale.y/8;
		// With a local Y scale of 8, z is 1, which places the tiger one unit above the sampled
		// terrain height.
		myTransform.position = new Vector3(pos.x, Terrain.activeTerrain.SampleHeight(pos)+z, pos.z);
	
		if(GUI_Controller.start)
		{
			if(FPSInputController.gunfire)
			{
				// attackstate is never cleared here, so a single shot anywhere switches this tiger
				// to chasing for the rest of its life.
				attackstate=true;
			}	

			// Every animal whose name equals killedname dies, so names must differ. animstatus
			// keeps killedBear from counting this tiger twice.
			if(Hit_Body.killedname == myTransform.name && animstatus)
			{
				myTransform.animation.Play("die");
				death=true;
				animstatus=false;
				BearCounter.killedBear=BearCounter.killedBear+1;
			}
			if(!death)
			{
			
				if(attackstate)
				{
					playerdistance = (player.position - myTransform.position).magnitude;
					if(playerdistance >5)
					{
						myTransform.animation.Play("run_");
						var target = player.position-myTransform.position;
						target.y= 0;
						// Slerp turns rotationSpeed*deltaTime of the remaining angle each frame,
						// about 5% at 3 and 60 fps. y is zeroed so the tiger stays level.
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation,  Quaternion.LookRotation(target), rotationSpeed*Time.deltaTime);
						// Chase speed is a fixed 8 units per second, not movespeed.
						myTransform.position += myTransform.forward * 8* Time.deltaTime;
					}
					if(playerdistance <= 5 && GUI_Controller.gamegui)
					{
						// playersoundtest lets the attack sound play only once, although this
						// branch repeats every frame.
						if(playersoundtest)
						{
							if (PlayerPrefs.GetInt ("sound")==1)
							{
								audio.PlayOneShot(playersound);
							}
							playersoundtest=false;
						}
						myTransform.animation.Play("hornAttack2_");
						// This runs every frame the tiger is within 5 units, so several Waitfail
						// timers can be pending. The player has 1.5 s from the first of them to
						// kill it.
						StartCoroutine(Waitfail(1.5f));
					}
				}
				if(!attackstate)
				{
					if(starttar)
					{
						distance = (starttarget.position - myTransform.position).magnitude;
						if(distance > 5)
						{						
							myTransform.animation.Play("walk");
							var target = starttarget.position-myTransform.position;
							target.y= 0;
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation,  Quaternion.LookRotation(target), rotationSpeed*Time.deltaTime);
							myTransform.position += myTransform.forward * movespeed* Time.deltaTime;
						}
						// At exactly 5 units neither branch runs, and the tiger holds still that
						// frame. Clearing starttar ends the first leg, so only the number-driven
						// legs run afterwards.
						if(distance < 5)
						{
							myTransform.animation.Play("idle2_");
							starttar=false;
							// The arrival check repeats every frame in range, so number changes
							// when the first of the pending timers finishes.
							StartCoroutine(Waitone(3f));
						}

					}

					if(number ==1)
					{
						distance1 = (target2.position - myTransform.position).magnitude;
						if(distance1 > 5)
						{						
							myTransform.animation.Play("walk");
							var target = target2.position-myTransform.position;
							target.y= 0;
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation,  Quaternion.LookRotation(target), rotationSpeed*Time.deltaTime);
							myTransform.position += myTransform.forward * movespeed* Time.deltaTime;
						}
						if(distance1 < 5)
						{
							myTransform.animation.Play("idle1_");
							StartCoroutine(Waittwo(3f));
						}
					}
					if(number ==2)
					{
						distance2 = (target3.position - myTransform.position).magnitude;
						if(distance2 > 5)
						{						
							myTransform.animation.Play("walk");
							var target = target3.position-myTransform.position;
							target.y= 0;
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation,  Quaternion.LookRotation(target), rotationSpeed*Time.deltaTime);
							myTransform.position += myTransform.forward * movespeed* Time.deltaTime;
						}
						if(distance2 < 5)
						{
							myTransform.animation.Play("idle1_");
							StartCoroutine(Waitthree(2f));
						}
					}
					if(number ==3)
					{
						distance3 = (target4.position - myTransform.position).magnitude;
						if(distance3 > 5)
						{						
							myTransform.animation.Play("walk");
							var target = target4.position-myTransform.position;
							target.y= 0;
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation,  Quaternion.LookRotation(target), rotationSpeed*Time.deltaTime);
							myTransform.position += myTransform.forward * movespeed* Time.deltaTime;
						}
						if(distance3 < 5)
						{
							myTransform.animation.Play("idle2_");
							StartCoroutine(Waitfour(2f));
						}
					}
					if(number ==4)
					{
						distance = (starttarget.position - myTransform.position).magnitude;
						if(distance > 5)
						{						
							myTransform.animation.Play("walk");
							var target = starttarget.position-myTransform.position;
							target.y= 0;
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation,  Quaternion.LookRotation(target), rotationSpeed*Time.deltaTime);
							myTransform.position += myTransform.forward * 3* Time.deltaTime;
						}
						if(distance < 5)
						{
							myTransform.animation.Play("idle1_");
							// Setting number back to 1 closes the loop: target2, target3, target4,
							// starttarget, and again, with the last leg at a fixed speed of 3.
							StartCoroutine(Waitone(3f));
						}
					}
				}
			}
		}
	}
	void OnGUI() {
		
		// Compute a scale matrix based on the current resolution.
		scale.x = Screen.width  / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		
		// Backup the current GUI matrix.
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		if(bloodtextshow)
		{
			GUI.DrawTexture(new Rect(originalWidth/2-300,originalHeight/2-250,600,500),bloodtext);
		}
		
		// Restore the GUI matrix.
		GUI.matrix = svMat;
	}
	
	void OnTriggerEnter(Collider col) {
		
		if (col.tag == "Bullet") 
		{
			Destroy(col.gameObject);	
			triggerenter=true;
			StartCoroutine(Wait(1.0f));
		}
	}
	
	void OnCollisionEnter( Collision collision) {
		
		if (collision.gameObject.tag == "Bullet") 
		{
			Destroy(collision.gameObject);
			
		}
	}
	private IEnumerator Wait(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);		
		GUI_Controller.missioncomplete=false;
		GUI_Controller.missionfailed=true;
	}
	private IEnumerator Waitone(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);		
		number =1;
	}
	private IEnumerator Waittwo(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);		
		number =2;
	}
	private IEnumerator Waitthree(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);		
		number =3;
	}
	private IEnumerator Waitfour(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);		
		number =4;
	}
	private IEnumerator Waitfail(float waitTime)
	{
		// OnGUI reads bloodtextshow, so the blood texture shows for waitTime seconds.
		bloodtextshow= true;
		yield return new WaitForSeconds(waitTime);		
		bloodtextshow= false;
		// The mission fails only if the tiger is still alive after the wait.
		if(death==false)
		{
			GUI_Controller.missioncomplete=false;
			GUI_Controller.missionfailed=true;
		}
	}
}
