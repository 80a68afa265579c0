/*
 * A drop touching a KillBar adds 1 health and vanishes; every drop vanishes outside Bath Time.
 */
using UnityEngine;

public class KillDrop : MonoBehaviour
{

	public void OnTriggerEnter2D (Collider2D thing)
	{
		if (thing.tag == "KillBar") { 
			Globals.HealthLevel++;
			Destroy (gameObject);
		}
	}

	public void Update (){
		if (Globals.RoomName != "Bath Time") Destroy (gameObject);
	}

}
