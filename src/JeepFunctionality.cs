using UnityEngine;
using System.Collections;

/// <summary>
/// Jeep functionality.
/// handles the ranch level events and controls the gate
/// </summary>
public class JeepFunctionality : MonoBehaviour {

	public GameObject back_door;								/* referance to the back door            */	
	public GameObject slider;									/* referance to the slider[ramp]         */
	public MeshCollider mesh_collider;							/* referance to the mesh collider        */
	public GameObject box_collider;								/* referance to the boxcollider          */
	public GameObject[] cattles;								/* referance to cattles                  */
	public GameObject[] current_parking;						/* referance to current_parking          */
	public GameObject next_parking;								/* referance to next_parking             */

	int count;													/* cattle quantity count                 */
	bool walk_started;											/* true once the animals set off         */
	CameraControl camera_view;									/* camera view controller                */
	GameObject scripts_handling;								/* common scripts referance container    */
	int mode;													/* holds the current mode                */
	void Start () 
	{
		// The parking pick and mode are set only on level 8; on other levels mode stays 0.
		if (DataStorage.instance.current_level == 8) {
			mode = DataStorage.instance.current_mode;
				 if(DataStorage.instance.AnimalRanch() != 1)
						current_parking[0].SetActive(true);
				 else 
						current_parking[1].SetActive(true);
		}
		camera_view = GetComponent<CameraControl>();
		scripts_handling = GameObject.Find("EventHandling");
	}


	/// <summary>
	/// spawn cattle and deducts the money ,set the camera view to spawn position
	/// and set player inputs not allowed
	/// </summary>
	public void OpenDoor(){

		cattles [mode].SetActive (true);
		// Costs 2 in thousands of stored cash (2000 shown), and nothing checks the balance first.
		DataStorage.instance.Cash (DataStorage.instance.Cash () - 2.0f);
		GetComponent<GameManager> ().CashUpdate (0);
		scripts_handling.GetComponent<GameManager> ().VehicleControls (false);
		camera_view.TaskView (1);
		// The door shuts 1.5 s after opening; the animals start moving at 3 s.
		StartCoroutine (wait (false));
		Invoke ("MoveAnimal", 3.0f);
	}

	/// <summary>
	/// manage the jeep back door
	/// </summary>
	/// <param name="value">If set to <c>true</c> value.</param>
	public void CommonFunctionality(bool value) {	/* handles activation of sider, collider and door */
		back_door.SetActive (value);
		mesh_collider.enabled = value;
		// The ramp and its collider are always in the opposite state to the door.
		slider.SetActive (!value);
		box_collider.SetActive (!value);
	
	}

	/// <summary>
	/// move the spawned animals to parking area outside ranch
	/// </summary>
	public void MoveAnimal() {
		// Count() will tick this down once per animal that arrives.
		count = cattles [mode].transform.childCount;

		// Calls alternate: the first starts the walk, the second re-parents the animals and hands
		// back control.
		if (!walk_started) {
			for (int i = 0; i < cattles [mode].transform.childCount; i++) {
				cattles [mode].transform.GetChild (i).GetComponent<AnimalsMove>().MoveAnimal ();
			}
		}
		if (walk_started) {
			// Goes backwards because ParentChange may remove the child from this list.
			for (int i = cattles [mode].transform.childCount - 1; i >= 0; i--) {
				cattles [mode].transform.GetChild (i).GetComponent<AnimalsMove> ().ParentChange ();
			}
			scripts_handling.GetComponent<VehicleControl>().StopInput (0);
			scripts_handling.GetComponent<GameManager>().VehicleControls(true);
			next_parking.SetActive(true);
			GetComponent<ParkingTarget>().SetTarget();
		}
		walk_started = !walk_started;
	}

	/// <summary>
	/// handles the cattle spawning count
	/// </summary>
	public void Count(){
		count--;
		// When the last animal arrives, the door opens again and the second MoveAnimal pass runs.
		if (count == 0) {
			StartCoroutine (wait(true));
		}
	}

	IEnumerator wait(bool value) {
		yield return new WaitForSeconds (1.5f);
		CommonFunctionality (value);
		if (value) {
			yield return new WaitForSeconds (1.0f);
			camera_view.SetCamera ();
			MoveAnimal ();
		}
	}
}
