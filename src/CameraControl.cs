using UnityEngine;

/// <summary>
/// Camera control.
/// Handles view from/to camera
/// </summary>
public class CameraControl : MonoBehaviour 
{
	
	/// <summary>
	/// array of heights and distances for various vehicles
	/// </summary>
	public PlayerCameraView[] player_angle;


	EVP.VehicleCameraController camera_view;		/* reference to the EVP vehicle camera controls */
	GameObject camera;								/* gameobject of the camera */
	Transform target;								/* transform of the target where camera is viewing */
	GameObject player_view_angle,task_view_angle;	/* gameobjects of player and other tasks view holder */
	int index;										/* variable to handle player view children */
	float h,d;										/* variables of height and distance of player camera */


	void Start () 								
	{
		// Start assumes a tagged "Player" with a "CameraView" child whose first child is the
		// default follow target.
		camera_view = Camera.main.GetComponent<EVP.VehicleCameraController>();
		camera = Camera.main.gameObject;
		player_view_angle = GameObject.FindGameObjectWithTag("Player").
										 transform.FindChild("CameraView").gameObject;
		SetHeightDistance ();
		SetCamera ();
	}


	/// <summary>
	/// Sets the camera to initial view.
	/// </summary>
	public void SetCamera(){
		// Cancels any task-view glide first, or UpdateView would keep moving the camera against
		// the follow controller.
		CancelInvoke("UpdateView");
		camera_view.enabled = true;
		camera_view.ViewChange (2);
		camera_view.smoothFollowSettings.height = h;
		camera_view.smoothFollowSettings.distance = d;
		camera_view.target = player_view_angle.transform.GetChild(0);
	}


	/// <summary>
	/// Sets the height and distance of the player camera view
	/// </summary>
	public void SetHeightDistance(){
		// current_vehicle must be a valid index into player_angle, or this throws on scene start.
		h = player_angle[DataStorage.instance.current_vehicle].height;
		d = player_angle[DataStorage.instance.current_vehicle].distance;
	}


	/// <summary>
	/// changes the camera view.
	/// </summary>
	public void ChangeView(){
		// Cycles through the CameraView children; with 3 children the index runs 1, 2, 0, 1 and so
		// on.
		index++;
		if (index == player_view_angle.transform.childCount) {
			index = 0;
		}
		// Index 0 is the default follow view, so it reapplies the stored height and distance
		// instead of only switching target.
		if (index != 0) {
			camera_view.ViewChange (1);
			camera_view.target = player_view_angle.transform.GetChild(index);
		} else {
			SetCamera();
		}
	}

	/// <summary>
	/// Fixeds the task view.
	/// </summary>
	/// <param name="value">Value.</param>
	public void FixedtaskView(int value){
		// The value argument is ignored; the view is always fixed on child 1.
		camera_view.ViewChange (1);
		camera_view.target = player_view_angle.transform.GetChild(1);
	}

	/// <summary>
	/// Tasks the view.
	/// </summary>
	/// <param name="value">Value.</param>
	public void TaskView(int value){
		// The follow controller is turned off so it does not fight the manual glide in UpdateView.
		camera_view.enabled = false;
		target = player_view_angle.transform.GetChild(value);
		// Runs every 0.01 s until the camera is within 0.005 units of the target.
		InvokeRepeating("UpdateView",0f,0.01f);
	}


	/// <summary>
	/// Reapplies the current camera view.
	/// </summary>
	public void ResetCamera(){
		// Stepping back one before ChangeView makes it land on the same index, so the current view
		// is reapplied.
		index--;
		ChangeView ();
	}

	void UpdateView(){
		// Each tick moves 1% of the remaining gap, so the approach slows down the nearer it gets.
		camera.transform.position = new Vector3(Mathf.Lerp(camera.transform.position.x,target.position.x,0.01f),
		                                        Mathf.Lerp(camera.transform.position.y,target.position.y,0.01f),
		                                        Mathf.Lerp(camera.transform.position.z,target.position.z,0.01f));
		camera.transform.rotation = Quaternion.Lerp(camera.transform.rotation,target.rotation,0.01f);
		float dist = Vector3.Distance(camera.transform.position, target.position);
		if(dist < 0.005){
			CancelInvoke("UpdateView");
			// Control goes back to the follow controller, now aimed at the task target.
			FixedView();
		}
	}

	void FixedView(){
		camera_view.enabled = true;
		camera_view.ViewChange (1);
		camera_view.target = target;
	}
}


/// <summary>
/// The attribute lets the Inspector edit the views.
/// </summary>
[System.Serializable]
/// <summary>
/// Height and distance of the follow camera for one vehicle
/// </summary>
public class PlayerCameraView
{
	public float height;							/* camera height above the vehicle */
	public float distance;							/* camera distance behind the vehicle */
}
