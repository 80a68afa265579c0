/*
 * Keeps a bug available on the dinner table and swaps the mouth while a bug is held. Each frame
 * the open mouth shows when BugGrabbed is 1; otherwise, outside Bath Time, the normal mouth shows
 * and the grin hides. When BugsOnScreen is 1 or fewer, one bug spawns here under DinnerObjects
 * with a sound.
 */
using UnityEngine;
using System.Collections;


public class DinnerManager : MonoBehaviour
{

	public GameObject  NewBug;
	public GameObject DinnerObjects;

	public GameObject Grin;
	public GameObject MouthOpen;
	public GameObject MouthNormal;

	public int once;

	public void Update ()
	{
		if (Globals.BugGrabbed == 1) {
			MouthOpen.SetActive (true);
			MouthNormal.SetActive (false);
		} else if (Globals.RoomName != "Bath Time") {
			MouthOpen.SetActive (false);
			MouthNormal.SetActive (true);
			Grin.SetActive (false);
		}

		if (Globals.BugsOnScreen <= 1 && once == 0) {
			// The once flag blocks further spawns until Again clears it 0.3 seconds later, so at
			// most one bug appears per interval.
			once = 1;
			GameObject go = Instantiate (NewBug, gameObject.transform.position, Quaternion.identity);
			go.transform.parent = DinnerObjects.transform;
			GetComponent<AudioSource>().Play ();
			Globals.BugsOnScreen++;
			StartCoroutine (Again ());
		}
	}

	public IEnumerator Again ()
	{
		yield return new WaitForSeconds (0.300f);
		once = 0;
	}

}
