/*
 * Destroys its own object 0.4 seconds after Start runs.
 */
using UnityEngine;
using System.Collections;

public class PopEm : MonoBehaviour
{

	public void Start ()
	{
	StartCoroutine (Kill ());
	}

	public IEnumerator Kill ()
	{
	yield return new WaitForSeconds (0.4f);
		Destroy (gameObject);
	}
}
