using UnityEngine;

/// <summary>
/// Look at.
/// Make the script attached gameobject look at the main camera
/// </summary>
public class LookAt : MonoBehaviour {

	void Start () 
	{
	
	}
	

	void Update () 
	{
		// Turns to face the camera every frame, so labels stay readable.
		transform.LookAt(Camera.main.transform);
	}
}
