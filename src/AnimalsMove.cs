using UnityEngine;

/// <summary>
/// Animals move.
/// walks a bought animal to its place and lets it ride with the player
/// </summary>
public class AnimalsMove : MonoBehaviour {

	public Transform destination;						/* where the animal walks to             */
	public float speed;									/* walking pace, units a second          */

	bool walking;										/* true while the animal walks           */

	void Update () {
		if (!walking) {
			return;
		}
		transform.position = Vector3.MoveTowards (transform.position, destination.position, speed * Time.deltaTime);
		if (Vector3.Distance (transform.position, destination.position) == 0) {
			walking = false;
			GameObject.Find ("EventHandling").GetComponent<JeepFunctionality> ().Count ();
		}
	}

	/// <summary>
	/// walks the animal to its destination
	/// </summary>
	public void MoveAnimal () {
		walking = true;
	}

	/// <summary>
	/// puts the animal under the player, so it rides along
	/// </summary>
	public void ParentChange () {
		transform.parent = GameObject.FindGameObjectWithTag ("Player").transform;
	}
}
