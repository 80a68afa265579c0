/*
 * While enabled, adds 2 energy every two seconds starting at once; clicking it sets Lamp to 1.
 */
using UnityEngine;

public class ClickOff : MonoBehaviour
{

	public void OnEnable ()
	{
		InvokeRepeating ("Sleep", 0, 2);
	}

	public void OnMouseDown ()
	{
		Globals.Lamp = 1;
	}

	public void Sleep ()
	{
		Globals.EnergyLevel += 2;
		
	}

	public void OnDisable ()
	{
		CancelInvoke ("Sleep");
	}


}
