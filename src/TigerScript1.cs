/*
 * Drives a tiger that idles until the player fires without killing it. It then runs at target and
 * fails the mission if it gets within 8 units and survives 1.5 seconds. A bullet striking its
 * collider pauses the run while it hisses. A bullet entering its trigger fails the mission a
 * second later. The idle and run phases are separated by idlestate, which only waitfire clears.
 */
using UnityEngine;
using System.Collections;

public class TigerScript1 : MonoBehaviour {

	public Vector3 scale;
	public float originalWidth  = 1024f;
	public float originalHeight = 768f;
	private bool bloodtextshow = false;
	public Texture bloodtext;

	public Transform target;
	
	public Transform myTransform;
	public float rotationSpeed = 3;
	public float movespeed = 10;
	private float distance;
	public bool death= false;
	public string  transformname = "";
	private bool animstatus=true;
	private bool idlestate=true;
	/// <summary>
	/// OnCollisionEnter sets this on a bullet hit and waithit clears it. While it is set, the chase
	/// pauses.
	/// </summary>
	public bool hitstatus=false;
	public AudioClip playersound;
	private bool playersoundtest=true;
	

	public static bool triggerenter=false;

	void Start ()
	{
		playersoundtest=true;
		bloodtextshow = false;
		idlestate=true;
		hitstatus=false;
		triggerenter=false;
		death=false;
		animstatus=true;
		transformname=myTransform.name;
	}
	void Update ()
	{
		Vector3 pos = myTransform.position;
		float z = myTransform.localScale.y/8;
		myTransform.position = new Vector3(pos.x, Terrain.activeTerrain.SampleHeight(pos)+z, pos.z);

		// idlestate is checked every frame. While it holds, each frame with gunfire and no kill
		// starts another waitfire, and the first to finish releases the tiger. A tiger killed
		// while idle stays dead.
		if(idlestate && !death)
		{
			if(!FPSInputController.gunfire)
			{
				myTransform.animation.Play("Idle");
			}
			if(FPSInputController.gunfire)
			{
				// While idle, a kill is seen only on a frame where gunfire is also set, and
				// GUI_Controller.start is not checked.
				if(Hit_Body.killedname == myTransform.name)
				{
					if(animstatus)
					{
						myTransform.animation.Play("Death");
						death=true;
						animstatus=false;
						BearCounter.killedBear=BearCounter.killedBear+1;
					}
				}
				else
				{
					myTransform.animation.Play("Hiss");
					StartCoroutine(waitfire());
				}
			}
		}

		// Once the idle phase ends, kills are checked only while GUI_Controller.start is true.
		if(!idlestate && GUI_Controller.start)
		{
			if(Hit_Body.killedname == myTransform.name && animstatus)
			{
				myTransform.animation.Play("Death");
				death=true;
				animstatus=false;
				BearCounter.killedBear=BearCounter.killedBear+1;
			}
	
			if(!death)
			{
				if(!hitstatus)
				{
				// At exactly 8 units the attack branch runs. With movespeed 10 at 60 fps the tiger
				// covers about 0.17 units per frame.
				distance = (target.position - myTransform.position).magnitude;
				if(distance >8)
				{
					myTransform.animation.Play("Run");
					var target1 = target.position-myTransform.position;
					target1.y= 0;
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation,  Quaternion.LookRotation(target1), rotationSpeed*Time.deltaTime);
					myTransform.position += myTransform.forward * movespeed* Time.deltaTime;
				}
				if(distance <= 8 && GUI_Controller.gamegui)
				{
					
					if(playersoundtest)
					{
						if (PlayerPrefs.GetInt ("sound")==1)
						{
							audio.PlayOneShot(playersound);
						}
						playersoundtest=false;
					}
					myTransform.animation.Play("Attack");
					// A Waitone starts on every frame inside 8 units. The first one to finish
					// fails the mission unless the tiger has died meanwhile.
					StartCoroutine(Waitone(1.5f));
				}
			}
			else
			{
				// Each frame with hitstatus set starts another waithit. The pause ends when the
				// earliest one finishes, about 1.5 s after the first hit frame.
				StartCoroutine(waithit());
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
			hitstatus=true;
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
		bloodtextshow= true;
		yield return new WaitForSeconds(waitTime);		
		bloodtextshow= false;
		if(death==false)
		{
			GUI_Controller.missioncomplete=false;
			GUI_Controller.missionfailed=true;
		}
	}

	private IEnumerator waithit()
	{
		myTransform.animation.Play("Hiss");
		yield return new WaitForSeconds(1.5f);
		hitstatus=false;
	}
	private IEnumerator waitfire()
	{
		yield return new WaitForSeconds(1.6f);
		idlestate=false;
	}
}
