using UnityEngine;

/// <summary>
/// Harvesting roller.
/// rotates the arms of harvester
/// </summary>
public class HarvestingRoller : MonoBehaviour {

	void Start () 
	{
	
	}

	void Update () 
	{
		if (DataStorage.instance.is_harvesting) {
			// Turns a fixed 10 degrees per frame, so the spin speed depends on frame rate.
			transform.Rotate(Vector3.right * 10.0f);
		}

	}
}
