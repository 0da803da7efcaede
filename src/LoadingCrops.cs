using UnityEngine;

/// <summary>
/// Loading crops.
/// Activate the OK button , when the player reaches the load crop zone
/// </summary>
public class LoadingCrops : MonoBehaviour {

	public GameObject loading_crops_btn;		/* reference the loading crop button */

	void Start () 
	{
	
	}


	void OnTriggerEnter(Collider other) 
	{
		// Logs the parent's tag only where there is one, so the tag check always runs.
		if (other.transform.parent != null) Debug.Log (other.transform.parent.tag);
		if (other.tag == "LoadCrops") {			
			loading_crops_btn.SetActive(true);
		}
	}

	void OnTriggerExit(Collider other) 
	{
		if (other.tag == "LoadCrops") {		
			loading_crops_btn.SetActive(false);
		}
	}
}
