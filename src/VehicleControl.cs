using UnityEngine;

/// <summary>
/// Vehicle control.
/// passes the player's steering and pedal input to the vehicle
/// </summary>
public class VehicleControl : MonoBehaviour {

	EVP.VehicleController vehicle;						/* reference to the player's vehicle     */
	int steering_choice;								/* 0 buttons, 1 tilt, 2 wheel            */
	bool stop_input;									/* true while the input is cut           */

	void Awake () {
		vehicle = GameObject.FindGameObjectWithTag ("Player").GetComponent<EVP.VehicleController> ();
	}

	void Update () {
		if (stop_input) {
			return;
		}
		vehicle.steerInput = steering_choice == 1 ? Input.acceleration.x : Input.GetAxis ("Horizontal");
		float pedal = Input.GetAxis ("Vertical");		/* up is throttle, down is brake         */
		vehicle.throttleInput = Mathf.Max (pedal, 0);
		vehicle.brakeInput = Mathf.Max (-pedal, 0);
	}

	/// <summary>
	/// keeps the steering input choice
	/// </summary>
	/// <param name="value">0 buttons, 1 tilt, 2 wheel.</param>
	public void SteeringInputChoice (int value) {
		steering_choice = value;
	}

	/// <summary>
	/// 1 cuts the player input and holds the brake, 0 gives it back
	/// </summary>
	/// <param name="value">Value.</param>
	public void StopInput (int value) {
		stop_input = value == 1;
		if (stop_input) {
			vehicle.steerInput = 0;
			vehicle.throttleInput = 0;
			vehicle.brakeInput = 1;
		}
	}
}
