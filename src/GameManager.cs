using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Game manager.
/// Handles the panel activation of ads, pause, level complete, lose events 
/// and cash storage , etc.
/// </summary>
public class GameManager : MonoBehaviour {

	public GameObject generic_controls;					/* reference to generic controls         */
	public GameObject vehicle_controls;					/* reference to the vehicle controls     */
	public VehicleControl vehicle_control;				/* reference to the vehicle control      */

	public GameObject dialogues;						/* reference to dialogues like pause,ad  */
	public GameObject[] levels;							/* reference to level prefabs            */

	public GameObject[] pause_btns;						/* reference to the pause button         */
	public Sprite[] pause_btn_unpressed;				/* reference to the controls un pressed  */
	public Sprite[] pause_btn_pressed;					/* reference to the controls pressed     */


	public Objective[] objective_text;					/* reference to the objective text's     */
	public Text text_area;								/* reference to the text area            */
	public Text[] game_cash;							/* reference to the total cash area      */

	public GameObject fade_in;							/* reference to the fade in black colour */
	public GameObject fuel_bar;							/* reference to the ferrari fuel bar     */

	VehicleControl vehicle_controller;					/* reference to the VehicleControl       */
	SoundManager sound_manager;							/* reference to the Sound Manager        */
	GameObject[] enemy;									/* reference to the enemy gameobject     */
	GameObject player;									/* reference to the player gameobject    */
	TimeSystem time_system;								/* reference to Time system              */
	int index;											/* variable that holds the index of the text */
	bool time_up;										/* boolean to detect the timer end       */
	bool fuel_bar_shown;								/* boolean to detect the activation of the fuel bar */
	
	void Awake()
	{
		// The ad is preloaded only when the plugin is ready; otherwise rewarded videos do nothing
		// here.
		if (PluginsInitialization.isPluginInitialized) {
			ConsoliAds.Instance.LoadRewarded(5);
		}
	}
	void Start () 
	{
		vehicle_controller = GetComponent<VehicleControl> ();
		sound_manager = GetComponent<SoundManager> ();
		ControlSwitching (DataStorage.instance.SteeringSelection ());	/* initiating the control 
																		 * choice for respective
																		 * players */
		player = GameObject.FindGameObjectWithTag ("Player");			/* Accessing the player tag */
		
		time_system = GetComponent<TimeSystem>();
		for (int i = 0; i < levels.Length; i++) {
			// current_level is 0-9 within the mode, so only the first ten prefabs can ever be
			// chosen.
			if(i == DataStorage.instance.current_level && levels[i] != null)
			{
				levels[i].SetActive (true);							/* activating the respective 
																	 *level based on current_level */
				break;
			}
		}
		
		ObjectiveText ();
	}
	

	#region OBJECTIVE TEXT

	/// <summary>
	/// handles text of each level objective
	/// </summary>
	public void ObjectiveText(){
		sound_manager.SoundHandling (false);						/* stop sound while show objective	*/	
		time_system.TimeStopResume (false);							/* stop game while show objective	*/
		vehicle_control.StopInput (1);								/* disable player inputs			*/
		dialogues.transform.GetChild (7).gameObject.SetActive (true);/* activate the objective dialog    */

		// Mode 1 offsets by 10, so level 3 in mode 1 is objective 13.
		int id = DataStorage.instance.current_level + DataStorage.instance.current_mode * 10; /* use this 
																id value to access objective text
																array in a single array variable*/
		if (DataStorage.instance.AnimalRanch () == 1 && DataStorage.instance.current_level == 8 
		    && index == 0) {
			index++;
		}												/* index handles the text displayed 
														 * in the objetive panel */
		text_area.text = objective_text [id].text [index];
		// Each call moves on to the next objective line; the array must be long enough for every
		// call.
		index++;
	}
	#endregion

	#region FADE IN
	/// <summary>
	/// handles the fade in effect once pull over your vehicle
	/// </summary>
	public void FadeIn(){
		GetComponent<CameraControl> ().FixedtaskView (1);			/* camera fixed to pull over panel       */
		vehicle_control.StopInput (1);								/* disable player inputs                 */
		fade_in.SetActive (true);									/* activate respective panel             */
		Invoke ("FadeOut", 3.0f);									/* activate function which deactive panel*/
	}

	/// <summary>
	/// handles the fade out effect deactivate panel and set camera and player inputs active
	/// and sets camera to default view
	/// </summary>
	public void FadeOut(){
		fade_in.SetActive (false);									/* dectivating the panel                 */
		vehicle_control.StopInput (0);								/* set on playewr input                  */
		GetComponent<CameraControl> ().SetCamera ();				/* set camera view to default            */
	}


	#endregion
	#region FUEL BAR

	/// <summary>
	/// handles the timer for ferrari
	/// </summary>
	public void FuelBar(){
		// Toggles, so it runs in pairs: the first call shows the bar for 3 s, and the Invoked call
		// hides it.
		fuel_bar_shown = !fuel_bar_shown;												
		fuel_bar.SetActive (fuel_bar_shown);						/* deactivate/activate the respective panel*/
		VehicleControls (!fuel_bar_shown);

		if (fuel_bar_shown) {	
			Invoke ("FuelBar", 3.0f);								/* invoke this method again 
			 														 * after 3 seconds to hide the panel */
			vehicle_control.StopInput (1);							/* disable player inputs                  */
		}
		else 
		{
			// A completed level shows its success panel only after the bar closes.
			if(DataStorage.instance.level_complete)					/* is level is complete   */
			{
				ActivePanel(4);
				Debug.Log("Here");
			}
			vehicle_control.StopInput (0);							/* set player input control               */
		}
	}
	#endregion
	#region CONTROL SWITCHING

	/// <summary>
	/// handles the control switching
	/// </summary>
	/// <param name="input_choice">Input choice.</param>
	void ControlSwitching(int input_choice){
		vehicle_controller.SteeringInputChoice (input_choice);		/* inform to the vehichle control      */
		// Children 1-5 of vehicle_controls are input layouts: choice 0 uses 1-3, choice 1 uses 4,
		// and choice 2 uses 1 and 5.
		for (int i = 1; i < 6; i++) {								/* depending upon the choice selects 
																	 * respective input curely */
			if(input_choice == 0 && i < 4)
			{
				vehicle_controls.transform.GetChild(i).gameObject.SetActive(true);
			}
			else if(input_choice == 2 && (i == 5 || i == 1))
			{
				vehicle_controls.transform.GetChild(i).gameObject.SetActive(true);
			}
			else if(input_choice == 1 && i == 4)
			{
				vehicle_controls.transform.GetChild(i).gameObject.SetActive(true);
			}else vehicle_controls.transform.GetChild(i).gameObject.SetActive(false);
		}
		
		for (int i = 0; i < 3; i++) {								/* changing the button sprite */
			if(i == input_choice)
			{
				pause_btns[i].GetComponent<Image>().sprite = pause_btn_pressed[i];
			}
			else 
			{
				pause_btns[i].GetComponent<Image>().sprite = pause_btn_unpressed[i];
			}
		}
	}


	#endregion
	#region CONTROLS HANDLING
	/// <summary>
	/// Controlses the handling.
	/// </summary>
	/// <param name="name">Name.</param>
	public void ControlsHandling(string name)
	{
		sound_manager.ButtonPress ();										/* making button sound */
		// Pause and the steering buttons freeze time while the pause dialog stays open; every
		// other button unfreezes it.
		if (name != "Pause" && name != "0" && name != "1" && name != "2") 
		{
			Time.timeScale = 1;	
			
		}
		else 
		{
			Time.timeScale = 0;	
			
		}

		if (name == "Home") 
		{
			Application.LoadLevel(0);
		}
		else if (name == "Pause") 
		{
			dialogues.transform.GetChild(0).gameObject.SetActive(true);
			time_system.TimeStopResume(false);
			sound_manager.SoundHandling(false);
		}
		else if (name == "0" || name == "1" || name == "2") 
		{
			DataStorage.instance.SteeringSelection(int.Parse(name));
			ControlSwitching(int.Parse(name));
		}
		else if (name == "Restart") 
		{
			// The gameplay scene must directly follow the scene this loads, which goes on to load
			// the level again.
			Application.LoadLevel(Application.loadedLevel - 1);
		}
		else if (name == "Rate") 
		{
			Application.OpenURL(ConsoliAds.Instance.RateUsURL());
			DataStorage.instance.Rating(1);
			dialogues.transform.GetChild(5).gameObject.SetActive(false);
		}
		else if (name == "Dismiss") 
		{
			dialogues.transform.GetChild(5).gameObject.SetActive(false);
		}
		else if (name == "Next") 
		{
			// Steps from mode 0 level 9 to mode 1 level 0; past that, mode 1 just counts up.
			if (DataStorage.instance.current_level < 9 && DataStorage.instance.current_mode == 0) {
				DataStorage.instance.current_level++;
				DataStorage.instance.current_mode = 0;
			} 
			else if (DataStorage.instance.current_level == 9 && DataStorage.instance.current_mode == 0) {
				DataStorage.instance.current_level = 0;
				DataStorage.instance.current_mode = 1;
			} 
			else {
				DataStorage.instance.current_level++;
				DataStorage.instance.current_mode = 1;
			}
			Application.LoadLevel(Application.loadedLevel - 1);
		}
		else if (name == "WatchVideo")
		{
			WatchVideo();
		}
		else if (name == "CancelVideo")
		{
			FailureToShow ();
		}
		else if (name == "Ok")
		{
			DeactivePanel(2);
			GameResumeHandling(true);
		}
		else if (name == "ObjectiveOk")
		{
			vehicle_control.StopInput (0);
			dialogues.transform.GetChild (7).gameObject.SetActive (false);
			CashUpdate (0);
			sound_manager.SoundHandling (true);
			time_system.TimeStopResume (true);
		}
		
		if (name == "Resume")
		{
			dialogues.transform.GetChild(0).gameObject.SetActive(false);
			time_system.TimeStopResume(true);
			sound_manager.SoundHandling(true);
		}
	}
	#endregion
	#region LEVEL MANAGEMENT

	IEnumerator wait(){
		yield return new WaitForSeconds (5.0f);
		ActivePanel (4);
	}

	/// <summary>
	/// play turn vehicle control UI
	/// </summary>
	/// <param name="value">If set to <c>true</c> value.</param>
	public void VehicleControls(bool value)
	{
		vehicle_controls.SetActive(value);
	}

	#endregion
	#region Cash

	/// <summary>
	/// Cashs the update.
	/// </summary>
	public void CashUpdate(int index)
	{
		// Stored cash is in thousands; 1.5 shows as 1500.
		float total_cash = DataStorage.instance.Cash() * 1000 ;		/* obtians cash from data storage * 1000 */
		game_cash[index].text = total_cash.ToString ();			
																	/* displays to the respective panel */
	}
	#endregion
	#region PANEL HANDLING

	/// <summary>
	/// handles the dialogues panel according to the respective event
	/// </summary>
	/// <param name="value">Value.</param>
	public void ActivePanel(int value)
	{

		vehicle_control.StopInput (1);								/* disable the player input           */
		GameResumeHandling (false);									/* disable all sound and pause the game*/

		if (value == 3) 
		{
			int id = 0;
			// Child 1 is the time-up message and child 0 the other failure message.
			if(time_up)
			{
				id = 1;
			}
			dialogues.transform.GetChild(value).GetChild(0).GetChild(id).gameObject.SetActive(true);
			sound_manager.LevelFail();								/* involke the fail scene             */
		}

		if (value == 3 || value == 4) {
			// The rating prompt shows only on level 2 or 6 of either mode, until the player has
			// rated.
			if (DataStorage.instance.current_level == 2
			  || DataStorage.instance.current_level == 6) 
			{
					if(DataStorage.instance.Rating() != 1){
								dialogues.transform.GetChild (5).gameObject.SetActive (true);
								/* if game not rated than
								 * rating dialog is active */
					}
				
			}


		}
		if (value == 4)												/* if level is success */
		{
			sound_manager.LevelComplete();							/* invoke level complete audio   */
			int num = DataStorage.instance.current_level	+ 
						DataStorage.instance.current_mode * 10;
			
			// Progress advances only when the highest unlocked level is replayed, so replaying
			// older levels never moves it back.
			if(num == DataStorage.instance.Level()){
				if(num == 19){
					// Finishing the last level (19) opens panel 6 in place of the success panel.
					value = 6;
				}
				else
				DataStorage.instance.Level(num + 1);				/* increment current level       */
			}

			// Each win adds 1, shown as 1000.
			DataStorage.instance.Cash(DataStorage.instance.Cash() + 1f);	
																	/* updating cash                 */
			CashUpdate(1);
			time_system.GameOverTime();
		}


		dialogues.transform.GetChild(value).gameObject.SetActive(true);	/* activate respective panel     */
	}

	/// <summary>
	/// Deactives the panel.
	/// </summary>
	/// <param name="value">Value.</param>
	public void DeactivePanel(int value)
	{
		dialogues.transform.GetChild(value).gameObject.SetActive(false);

	}
	#endregion
	#region REWARDED VIDEO AD
	public void VideoComplete() {
		DeactivePanel (1);
		vehicle_control.StopInput (0);
		time_system.TimeStopResume (true);
		StartCoroutine (waitForSound ());
	}

	IEnumerator waitForSound(){
		yield return new WaitForSeconds (2.0f);
		sound_manager.MusicHandling (true);
		sound_manager.SoundHandling (true);
	}

	/// <summary>
	/// handles the failure of watching video
	/// </summary>
	public void FailureToShow() {
		DeactivePanel (1);
		ActivePanel (3);

	}

	public void RewardedPanel(int value) {
		
		ActivePanel (1);
		time_up = true;
	}

	public void WatchVideo() {
		if (PluginsInitialization.isPluginInitialized) {
			ConsoliAds.Instance.ShowRewardedVideo (5);
			// The flag is cleared so the completion callback pays out once.
			PluginsInitialization.isRewarded = false; 
		}
	}



	/// <summary>
	/// Games the state of the resume handling.
	/// </summary>
	/// <param name="value">If set to <c>true</c> value.</param>
	void GameResumeHandling(bool value)
	{
		sound_manager.SoundHandling (value);
		sound_manager.MusicHandling (value);
		time_system.TimeStopResume (value);
	}
	#endregion


	/// <summary>
	/// trigger events for events from other scripts
	/// </summary>
	void OnEnable() {
		ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;
	}

	void OnDisable() {
		ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
	}

	#region													onRewardedVideoCompleted

	void onRewardedVideoCompleted() {
		// The flag guards against a duplicate completion event paying twice.
		if (!PluginsInitialization.isRewarded) {
			VideoComplete ();
			PluginsInitialization.isRewarded = true;
		}
	}



	#endregion
}


/// <summary>
/// The attribute lets the Inspector edit the objective lines.
/// </summary>
[System.Serializable]
/// <summary>
/// Objective class to store the text 
/// </summary>
public class Objective
{
	public string[] text;	
}
