/*
 * Keeps a stationary zebra on the terrain, alternating idleBreathe and idleEat every six seconds
 * until Hit_Body names it as killed during play. waitstatus gates Update so only one timer
 * coroutine runs at a time. When that timer ends, it flips breathestate and reopens the gate.
 * Bullets are destroyed on contact, and one entering its trigger fails the mission a second later.
 */
using UnityEngine;
using System.Collections;

public class ZebraController_2 : MonoBehaviour {

	public Transform myTransform;
	private bool death= false;	
	private string  transformname = "";
	private bool animstatus=true;
	private bool breathestate = true;
	/// <summary>
	/// True while a state timer is pending. Until it clears, Update starts no new animation or
	/// timer.
	/// </summary>
	private bool waitstatus = false;



	public static bool triggerenter=false;
	
	void Start ()
	{
		triggerenter=false;
		breathestate= true;
		death=false;
		animstatus=true;
		transformname=myTransform.name;
	}
	void Update ()
	{

		Vector3 pos = myTransform.position;
		float z = myTransform.localScale.y/8;
		myTransform.position = new Vector3(pos.x, Terrain.activeTerrain.SampleHeight(pos)+z, pos.z);
		
		if(GUI_Controller.start)
		{
			if(Hit_Body.killedname == myTransform.name && animstatus)
			{
				myTransform.animation.Play("death");
				death=true;
				animstatus=false;
				BearCounter.killedBear=BearCounter.killedBear+1;
			}
			// After death no new timer starts, though a timer already pending still flips the
			// state.
			if(!death && !waitstatus)
			{
				// Each state starts one 6 s timer; its end switches the state and lets the next
				// state start its own.
				if(breathestate)
				{
					myTransform.animation.Play("idleBreathe");				
					StartCoroutine(Waitone(6f));
				}
				else if (!breathestate)
				{
					myTransform.animation.Play("idleEat");				
					StartCoroutine(Waittwo(6f));
				}
				waitstatus = true;
			}
		}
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
		breathestate = false;
		waitstatus = false;
	}
	private IEnumerator Waittwo(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);		
		breathestate = true;
		waitstatus = false;
	}

}
