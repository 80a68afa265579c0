using UnityEngine;

/// <summary>
/// The smiling mouth shows while the component is enabled, and the
/// normal mouth returns when it is disabled.
/// </summary>
public class HappyMouth : MonoBehaviour
{

	public GameObject NormalMouth;
	public GameObject SmilerMouth;


	public void Start ()
	{
		NormalMouth.SetActive (false);
		SmilerMouth.SetActive (true);
	}

	/// <summary>
	/// This runs on every re-enable, so the smile comes back each time the pet becomes happy again.
	/// </summary>
	public void OnEnable ()
	{
		NormalMouth.SetActive (false);
		SmilerMouth.SetActive (true);
	}

	public void OnDisable ()
	{
		NormalMouth.SetActive (true);
		SmilerMouth.SetActive (false);
	}
}
