/*
 * While enabled, spawns a random entry of Balloon at this position, first after beginer seconds
 * and then every reg seconds.
 */
using UnityEngine;

public class SpawnBalloon : MonoBehaviour
{


	public GameObject[] Balloon;


	public int reg = 1;
	public int beginer;
	private int number;
	public int toprange = 4;

	public void OnEnable ()
	{
		InvokeRepeating ("Spawn", beginer, reg);
	}


	public void Spawn ()
	{
		
		// The int overload excludes toprange, so toprange 4 picks indexes 0 to 3 and Balloon needs
		// at least toprange entries.
		number = UnityEngine.Random.Range (0, toprange);

		Instantiate (Balloon [number], gameObject.transform.position, Quaternion.identity);

	
		
	}


	public void OnDisable ()
	{
		CancelInvoke ("Spawn");
	}


}
