using UnityEngine;
using System.Collections;

/// <summary>
/// Collision detection.
/// Handles the collision detection and particle effect activation
/// </summary>
public class CollisionDetection : MonoBehaviour {

	public GameObject[] fields;		/* holds the field of rice and wheat */

	ProgressBar progress_bar;		/* variable to store ProgressBar component */
	int count;						/* variable to store arms collision count */
	float total;					/* variable to store total arms */
	GameObject particles;			/* variable to store the current particle system reference */
	bool particles_active;			/* true while the particle system is active */

	void Start () 
	{
		// The field's first 20 children are not counted as crops, so total is the number of
		// harvestable crops. Example: 120 children give total 100.
		total = fields[DataStorage.instance.current_mode].transform.childCount - 20f;
		   progress_bar = GameObject.Find("EventHandling").GetComponent<ProgressBar>();
		// Particle systems sit under the parent's first child, one per mode, in mode order.
		particles = transform.parent.GetChild (0).GetChild
			                               (DataStorage.instance.current_mode).gameObject;
	}



	/// <summary>
	/// Raises the trigger enter event.
	/// 
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other) 
	{
		if (other.tag == "Wheat" || other.tag == "Rice") 
		{
			if(DataStorage.instance.is_harvesting){

				// Each crop is destroyed on contact, so it is counted only once.
				Destroy(other.gameObject);
				count++;			/* increment count variable */
				// total is a float, so this is a real ratio; 25 of 100 gives 0.25.
				float num = count/total;		/* computing current progressbar ratio */
				Debug.Log(num);
				progress_bar.UpdateProgress(num);	/* calling ProgressBar component 	
																				 * to update progress */
				particles.SetActive(true);			/* setting the respective crops
				 							     * particle system active               */
				StartCoroutine(wait());				/* calling coroutine to set the
				 									 * particle system inactive            */
			}
		}

		// Runs on any trigger, but it only passes once every crop is counted.
		if(total == count){			/* checks the level complete condition          */
			progress_bar.LevelComplete();		/* calling progress bar for level complete */
		}
		
	}

	/// <summary>
	/// Wait to the particle system to Play.
	/// </summary>
	IEnumerator wait(){
		// While one timer is running, new calls return at once, so particles hide 2 s after the
		// first hit of a burst.
		if (!particles_active) {
			particles_active = true;
			yield return new WaitForSeconds (2.0f);
			particles.SetActive (false);
			particles_active = false;
		}
	}

}
