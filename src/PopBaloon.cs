/*
 * Clicking spawns the Pop effect, adds 8 happiness and removes the balloon; touching a KillBar or
 * leaving Play Time removes it without reward.
 */
using UnityEngine;

public class PopBaloon : MonoBehaviour
{
	public GameObject Pop;

	public void OnMouseDown ()
	{
		
	
	Instantiate (Pop, gameObject.transform.position, Quaternion.identity);
		Globals.HappyLevel += 8;
		Destroy (gameObject);
	
	}

	public void OnTriggerEnter2D (Collider2D thing)
	{
		if (thing.tag == "KillBar")

	{
			Destroy(gameObject);
		}
	}

	public void Update (){
		if (Globals.RoomName != "Play Time") Destroy (gameObject);
	}
}
