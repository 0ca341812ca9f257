using UnityEngine;
using System.Collections;

/// <summary>
/// On an animal's body collider: a bullet hitting it names the animal in killedname, and that
/// animal's controller plays its death.
/// </summary>
public class Hit_Body : MonoBehaviour {

	public static string killedname = string.Empty;
	public Transform animal;

	void Awake ()
	{
		killedname = string.Empty;
	}

	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "Bullet") 
		{
			Destroy(collision.gameObject);
			killedname = animal.name;
		}
	}
}
