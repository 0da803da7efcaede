using UnityEngine;

/// <summary>
/// Data storage.
/// It size always with game respective to its state of game like pause & quit.
/// </summary>
public class DataStorage : MonoBehaviour 
{
	
	/// <summary>
	/// The instance.
	/// </summary>
	public static DataStorage instance = null;		/* holds the static instance of the DataStorage */

	public int current_level;						/* variable holds current level to play         */
	public int current_task;						/* variable holds the current task to be done    */
	public int current_vehicle;						/* variable holds the current vehicle index      */
	public int current_mode;						/* variable holds the current level mode         */
	public bool is_plough;							/* boolean to detect whether the plough attached */
	public bool is_planter;							/* boolean to detect whether the planter attached*/
	public bool is_spray; 							/* boolean to detect whether the spray attached  */
	public bool is_harvesting;						/* boolean to detect whether the harvest attached*/
	public bool level_complete;						/* boolean for level completion                  */



	void Awake () 
	{
		Debug.Log ("Data Storage");
		// Keeps only one instance across scene loads; a second copy destroys itself before it can
		// set volumes again.
		if (instance != null && instance != this) 
		{
			Debug.Log("Destroy duplicate instance");
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	

		// Runs on every launch, so saved volumes are kept and 0.5 is given only when none is
		// saved.
		SoundVolume (PlayerPrefs.GetFloat ("Sound", 0.5f));		/* setting saved or default sound volume */
		MusicVolume (PlayerPrefs.GetFloat ("Music", 0.5f));		/* setting saved or default music volume */

		// The flag is set before the grant, so the starting cash is given only once per install.
		if (PlayerPrefs.GetInt("InitialCash") != 1) {
			PlayerPrefs.SetInt("InitialCash",1);
			// Cash is stored in thousands; the screen shows 0.5 as 500.
			Cash (0.5f);										/* initial Cash allocation             */
		}
	}

	/// <summary>
	/// Level to the specified level.
	/// </summary>
	/// <param name="level">Level.</param>
	public void Level(int level){
		PlayerPrefs.SetInt ("Level", level);
	}

	/// <summary>
	/// Level this instance.
	/// </summary>
	public int Level(){
		// Holds the highest unlocked level index across both modes, from 0 to 19; it is 0 when
		// unset.
		return PlayerPrefs.GetInt ("Level");
	}


	/// <summary>
	/// Handles the Sound of the game
	/// </summary>
	public void SoundVolume(float volume){
		PlayerPrefs.SetFloat ("Sound", volume);
	}

	public float SoundVolume(){
		return PlayerPrefs.GetFloat("Sound");
	}


	/// <summary>
	/// Handles the music of the game
	/// </summary>
	public void MusicVolume(float volume){
		PlayerPrefs.SetFloat ("Music", volume);
	}

	public float MusicVolume(){
		return PlayerPrefs.GetFloat ("Music");
	}



	/// <summary>
	/// Handles the rating.
	/// </summary>
	/// <param name="value">Value.</param>
	public void Rating(int value){
		PlayerPrefs.SetInt ("Rate_Us", value);
	}
	public int Rating(){
		return PlayerPrefs.GetInt ("Rate_Us");
	}

	/// <summary>
	/// Handles the steering input choice.
	/// </summary>
	/// <param name="value">Value.</param>
	public void SteeringSelection(int value){
		PlayerPrefs.SetInt ("SteeringInput", value);
	}

	public int SteeringSelection(){
		return PlayerPrefs.GetInt ("SteeringInput");
	}

	/// <summary>
	/// store cash value
	/// </summary>
	/// <param name="value">Value.</param>
	public void Cash(float value){
		PlayerPrefs.SetFloat ("Cash", value);
	}

	public float Cash(){
		return PlayerPrefs.GetFloat ("Cash");
	}

	/// <summary>
	/// animals quantity handle
	/// </summary>
	/// <param name="value">Value.</param>
	public void AnimalRanch(int value){
		PlayerPrefs.SetInt ("AnimalRanch", value);
	}

	public int AnimalRanch(){
		return PlayerPrefs.GetInt("AnimalRanch");
	}

	/// <summary>
	/// Seeds the quantity storage
	/// </summary>
	/// <param name="value">Value.</param>
	public void WheatSeed(int value){
		PlayerPrefs.SetInt ("WheatSeed", value);
	}

	public int WheatSeed(){
		return PlayerPrefs.GetInt("WheatSeed");
	}

	/// <summary>
	/// Seedses the quantity storage.
	/// </summary>
	/// <param name="value">Value.</param>
	public void RiceSeed(int value){
		PlayerPrefs.SetInt ("RiceSeed", value);
	}

	public int RiceSeed(){
		return PlayerPrefs.GetInt("RiceSeed");
	}
}
