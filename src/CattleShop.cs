using UnityEngine;

/// <summary>
/// Cattle shop.
/// open and closes the cattle shop
/// </summary>
public class CattleShop : MonoBehaviour {

	public Animation[] anim;				/* animation of cattle shop */

	void Start () 
	{
	
	}



	/// <summary>
	/// Both doors must be in anim; only the tagged player body opens them.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		if (other.tag == "PlayerBody") {
			anim[0].Play("Open");
			anim[1].Play("Open");
		}
		
	}

	void OnTriggerExit(Collider other) 
	{
		if (other.tag == "PlayerBody") {
			anim[0].Play("Close");
			anim[1].Play("Close");
		}
	}
}
