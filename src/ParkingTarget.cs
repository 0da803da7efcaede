using UnityEngine;
using System.Collections;

/// <summary>
/// Parking target.
/// turns the guide arrow to the parking zone that is active now
/// </summary>
public class ParkingTarget : MonoBehaviour {

	public Transform arrow;								/* reference to the guide arrow          */

	/// <summary>
	/// points the arrow at the active zone once the frame's zone changes have settled
	/// </summary>
	public void SetTarget () {
		StartCoroutine (Target ());
	}

	IEnumerator Target () {
		// The reached zone goes at the end of the frame, so the look-up waits for it.
		yield return new WaitForEndOfFrame ();
		arrow.LookAt (FindObjectOfType<Parking> ().transform);
	}
}
