/*
 * Each frame sets the lamp and face to match Globals.Lamp: 0 shows the lamp off, the dark overlay
 * and closed eyes, 1 shows the lamp on and open eyes.
 */
using UnityEngine;

public class LampController : MonoBehaviour
{

	public GameObject LampOn;
	public GameObject LampOff;
	public GameObject Dark;
	public GameObject EyesOpen;
	public GameObject Eye1;
	public GameObject Eye2;
	public GameObject EyesClosed;



	public void Update ()
	{
		if (Globals.Lamp == 0) {
			LampOn.SetActive (false);
			LampOff.SetActive (true);
			Dark.SetActive (true);
			EyesOpen.SetActive (false);
			EyesClosed.SetActive (true);
			Eye1.SetActive (false);
			Eye2.SetActive (false);
		}

		if (Globals.Lamp == 1) {
			LampOn.SetActive (true);
			LampOff.SetActive (false);
			Dark.SetActive (false);
			EyesOpen.SetActive (true);
			EyesClosed.SetActive (false);
			Eye1.SetActive (true);
			Eye2.SetActive (true);
		}

		// This runs last, so outside Bed Time the dark overlay and closed eyes are cleared
		// whatever Lamp says; only the lamp sprites still follow Lamp there.
		if (Globals.RoomName != "Bed Time") {
		
			Dark.SetActive (false);
			EyesOpen.SetActive (true);
			EyesClosed.SetActive (false);
			Eye1.SetActive (true);
			Eye2.SetActive (true);
		}
	}
}
