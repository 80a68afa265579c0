/*
 * A bug touching a Mouth-tagged trigger is eaten: one fewer bug, grab cleared, food up 5.
 */
using UnityEngine;

public class BugEaten: MonoBehaviour
{

	public void OnTriggerEnter2D (Collider2D thing)
	{
		if (thing.tag == "Mouth")

	{
			Globals.BugsOnScreen--;
			Globals.BugGrabbed = 0;
			Globals.FoodLevel += 5;
			Destroy(gameObject);
		}


	}
}
