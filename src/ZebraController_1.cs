/*
 * Walks a zebra around four waypoints on the terrain, pausing at each, until Hit_Body names it as
 * killed during play. Coroutines advance the route by setting number after each pause, and Update
 * follows the leg that number selects. A bullet touching it is destroyed. One entering its trigger
 * also sets the shared triggerenter flag and fails the mission a second later.
 */
using UnityEngine;
using System.Collections;

public class ZebraController_1 : MonoBehaviour {

	public Transform starttarget;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	
	public Transform myTransform;
	public float rotationSpeed = 3;
	public float movespeed = 6;
	private float distance;
	private float distance1;
	private float distance2;
	private float distance3;
	private float distance4;
	/// <summary>
	/// Leg selector: 1 to 4 pick target2, target3, target4 and the return to starttarget. Any other
	/// value moves the zebra only while starttar is set.
	/// </summary>
	public float number;
	public bool death= false;
	public bool starttar=true;
	

	public string  transformname = "";
	private bool animstatus=true;

	public static bool triggerenter=false;

	void Start ()
	{
		triggerenter=false;
		death=false;
		animstatus=true;
		transformname=myTransform.name;
	}
	void Update ()
	{
		Vector3 pos = myTransform.position;
		float z = myTransform.localScale.y/8;
		// With a local Y scale of 8, z is 1, which keeps the zebra one unit above the sampled
		// terrain.
		myTransform.position = new Vector3(pos.x, Terrain.activeTerrain.SampleHeight(pos)+z, pos.z);
		if(GUI_Controller.start)
		{
			// animstatus makes the death animation and the killedBear increment happen once per
			// zebra.
			if(Hit_Body.killedname == myTransform.name && animstatus)
			{
				myTransform.animation.Play("death");
				death=true;
				animstatus=false;
				BearCounter.killedBear=BearCounter.killedBear+1;
			}
			if(!death)
			{
				if(starttar)
				{
					distance = (starttarget.position - myTransform.position).magnitude;
					// At exactly 5 units neither branch runs, so the zebra stands still that
					// frame.
					if(distance > 5)
					{						
						myTransform.animation.Play("walk");
						var target = starttarget.position-myTransform.position;
						target.y= 0;
						// Slerp turns rotationSpeed*deltaTime of the remaining angle per frame,
						// about 5% at 3 and 60 fps. y is zeroed, so only the heading changes.
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation,  Quaternion.LookRotation(target), rotationSpeed*Time.deltaTime);
						// At movespeed 6 and 60 fps the zebra moves about 0.1 units per frame
						// along its current facing, not straight at the waypoint.
						myTransform.position += myTransform.forward * movespeed* Time.deltaTime;
					}
					if(distance < 5)
					{
						myTransform.animation.Play("idleBreathe");
						starttar=false;
						// Arrival timers are 3 s here, then 4, 2, 2 and 4 s at the later
						// waypoints. The check repeats every frame in range, so the first timer to
						// finish sets number.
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
						myTransform.animation.Play("idleBreathe");
						StartCoroutine(Waittwo(4f));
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
						myTransform.animation.Play("idleEat");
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
						myTransform.animation.Play("idleEat");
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
						// The return leg moves at a fixed 3 units per second.
						myTransform.position += myTransform.forward * 3* Time.deltaTime;
					}
					if(distance < 5)
					{
						myTransform.animation.Play("idleBreathe");
						// Resetting number to 1 loops the route through target2, target3, target4
						// and starttarget indefinitely.
						StartCoroutine(Waitone(4f));
					}
				}
			}	
		}
	}
	
	void OnTriggerEnter(Collider col) {
		
		if (col.tag == "Bullet") 
		{
			Destroy(col.gameObject);	
			triggerenter=true;
			// Wait fails the mission whether or not the zebra dies.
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
}
