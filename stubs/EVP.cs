// Stand-in for the EVP vehicle asset: a vehicle that keeps a speed from its pedals, and a camera that
// sits on or follows a target. No more physics than that.
using UnityEngine;

namespace EVP {

/// <summary>The vehicle: speed grows with the throttle and falls with the brake, never below 0.</summary>
public class VehicleController : MonoBehaviour {
	public float speed;
	public float steerInput, throttleInput, brakeInput;

	void Update () {
		speed = Mathf.Max (0, speed + (throttleInput * 10 - brakeInput * 20) * Time.deltaTime);
	}
}

/// <summary>The vehicle camera: mode 1 sits on the target, mode 2 follows it from above and behind.</summary>
public class VehicleCameraController : MonoBehaviour {
	public Transform target;
	public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings ();
	int mode;

	public void ViewChange (int mode) { this.mode = mode; }

	void LateUpdate () {
		if (target == null) return;
		if (mode == 1) {
			transform.position = target.position;
			transform.rotation = target.rotation;
			return;
		}
		transform.position = target.position + new Vector3 (0, smoothFollowSettings.height, -smoothFollowSettings.distance);
		transform.LookAt (target);
	}

	[System.Serializable]
	public class SmoothFollowSettings {
		public float height, distance;
	}
}
}
