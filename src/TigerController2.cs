/*
 * Keeps a stationary tiger on the terrain and plays its death once when Hit_Body reports its name
 * as killed during play. Bullets touching it are destroyed. One entering its trigger also sets the
 * shared triggerenter flag and fails the mission a second later. OnGUI draws the blood texture in
 * a 1024x768 layout scaled to the screen.
 */
using UnityEngine;
using System.Collections;

public class TigerController2 : MonoBehaviour {

	public Vector3 scale;
	public float originalWidth  = 1024f;
	public float originalHeight = 768f;
	private bool bloodtextshow = false;
	public Texture bloodtext;
	public Transform myTransform;	
	private string transformname = "";
	public bool death= false;
	private bool animstatus=true;

	public static bool triggerenter=false;

	void Start ()
	{
		bloodtextshow = false;
		triggerenter=false;
		death=false;
		animstatus=true;
		transformname=myTransform.name;
	}
	void Update ()
	{
		Vector3 pos = myTransform.position;
		// With a local Y scale of 8, z is 1, so the tiger sits one unit below the sampled terrain
		// height.
		float z = myTransform.localScale.y/8;
		myTransform.position = new Vector3(pos.x, Terrain.activeTerrain.SampleHeight(pos)-z, pos.z);

		if(GUI_Controller.start)
		{
			if(Hit_Body.killedname == myTransform.name && animstatus)
			{
				myTransform.animation.Play("Death");
				death=true;
				animstatus=false;
				BearCounter.killedBear=BearCounter.killedBear+1;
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
}
