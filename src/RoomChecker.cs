/*
 * Each frame activates only the object group whose room equals Globals.RoomName and deactivates
 * the other three; a name that matches none of the four strings hides every group.
 */
using UnityEngine;

public class RoomChecker : MonoBehaviour
{
	public GameObject DinnerObjects;
	public GameObject PlayObjects;
	public GameObject BedObjects;
	public GameObject BathObjects;


	public void Update ()
	{
		if (Globals.RoomName == "Dinner Time")
			DinnerObjects.SetActive (true);
		else
			DinnerObjects.SetActive (false);

		if (Globals.RoomName == "Play Time")
			PlayObjects.SetActive (true);
		else
			PlayObjects.SetActive (false);

		if (Globals.RoomName == "Bed Time")
			BedObjects.SetActive (true);
		else
			BedObjects.SetActive (false);

		if (Globals.RoomName == "Bath Time")
			BathObjects.SetActive (true);
		else
			BathObjects.SetActive (false);
	}
}
