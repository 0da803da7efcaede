using UnityEngine;

/// <summary>
/// Parking.
/// handles the parking and tasks to be done 
/// </summary>
public class Parking : MonoBehaviour {

	public ParkingType parking;                 /* reference the current parking           */    
	public GameObject next_parking;				/* reference to the next parking locatiom  */


	TaskHandling task_handling;					/* task handling reference container       */
	EVP.VehicleController vc;					/* reference to the EVP VehicleController  */

	void Start () 
	{
		task_handling = GameObject.Find ("EventHandling").GetComponent<TaskHandling>();
		vc = GameObject.FindGameObjectWithTag ("Player").GetComponent<EVP.VehicleController> ();
	}



	void OnTriggerStay(Collider other) 
	{
		Debug.Log(other.tag);
		// The vehicle counts as parked only when its speed is under 5 either way.
		if (enabled && vc.speed < 5 && vc.speed > -5) {
			if (other.tag == "Seeds" || other.tag == "PlayerBody") {
				Debug.Log(other.tag + "    ");
					// The zone is disabled in the same call and goes at the end of the frame, so
					// the task runs only once, even though OnTriggerStay repeats before then.
					task_handling.TaskExecute(parking);	/* if the player or task vehicle reaches
															 *  the parking location earns some coins */
				if (next_parking != null) {
					GameObject.Find("EventHandling").GetComponent<ParkingTarget>().SetTarget();
						next_parking.SetActive (true);      /* make the next parking path visible     */
				} 
				else DataStorage.instance.level_complete = true;		/* if next parking location 
																		 * is null it means that task
																		 * is completed               */
				enabled = false;							/* runs no task again before it goes       */
				Destroy(gameObject);						/* destroys the current parking           */
			}
		}
	}
}
