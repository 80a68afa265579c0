/*
 * Clicking this object sets Lamp to 0, the lamp-off state in LampController.
 */
using UnityEngine;

public class ClickOn : MonoBehaviour
{
	

		public void OnMouseDown ()
		{
		Globals.Lamp = 0;
		}
	
}
