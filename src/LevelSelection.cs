using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level selection.
/// Handles the selection of levels based on level progress
/// </summary>
public class LevelSelection : MonoBehaviour {

	public GameObject levels;							/* reference the levels gameobject       */
	public Sprite[] pressed_level, unpressed_level;		/* level sprites for press and normal    */
	public GameObject panel;							/* panel to where the scroll view move   */
														/* audio source                          */
	public AudioSource[] audio_source;
	public AudioClip button_press_clip;

	GameObject[] level;									/* level gameobject array 				 */
	int level_range;									/* variable to store the level progress  */
	int current_level;									/* variable to store the current level   */

	void Awake()
	{
		if (PluginsInitialization.isPluginInitialized) {
			ConsoliAds.Instance.LoadRewarded(2);
		}
	}

	void Start () 
	{
		level = new GameObject[levels.transform.childCount];
		// current_level is still 0 here, so every child is filled in.
		for (int i = current_level; i < level.Length; i++) {
			level[i] = levels.transform.GetChild(i).gameObject;
		}
		level_range = DataStorage.instance.Level();
		current_level = level_range;
		LevelUpdate ();
	
		// Each level tile is 300 units wide; level 0 puts the panel at 2670 and level 3 at 1770.
		panel.transform.localPosition = new Vector3(2670 - current_level * 300,-45,0);		/* moving scrolls to current level */



		audio_source [0].volume = DataStorage.instance.MusicVolume ();
		audio_source [1].volume = DataStorage.instance.SoundVolume ();
	}


	public void LevelUpdate(){
		for (int i = current_level; i < level.Length; i++) {
			
			// Only the highest unlocked tile is highlighted; the next one up shows a video-unlock
			// mark (child 0), and the ones beyond show a lock (child 1).
			if(i == level_range)							/* it changes the sprite accordingly */
			{
				level[i].transform.GetComponent<Image>().sprite = pressed_level[current_level];
			}
			else if( i == level_range + 1)
			{
				level[i].transform.GetChild(0).gameObject.SetActive(true);
			}
			else if(i > level_range + 1)
			{
				level[i].transform.GetChild(1).gameObject.SetActive(true);
			}
			if(i != level_range)
			{
				level[i].transform.GetComponent<Image>().sprite = unpressed_level[i];
			}
		}
	}

	/// <summary>
	/// Selects the passed level.
	/// </summary>
	/// <param name="value">Value.</param>
	public void LevelSelect(int value)
	{
		audio_source [1].PlayOneShot (button_press_clip);			/* make sound */
		// -1 means no level is selected, so there is nothing to un-highlight.
		if (current_level != -1) {
			level[current_level].transform.GetComponent<Image>().sprite =
																unpressed_level[current_level];

		}
		// Only unlocked levels can be selected; the next one up offers a rewarded video instead.
		if (value <= level_range ) {			
			current_level = value;
			level[current_level].transform.GetComponent<Image>().sprite =
															pressed_level[current_level];
		}
		else if(value == level_range + 1)
		{
			current_level = -1;
			if (PluginsInitialization.isPluginInitialized) {
				ConsoliAds.Instance.ShowRewardedVideo (2);
				PluginsInitialization.isRewarded = false; 
			}
		}
		else if(value > level_range + 1)
		{
			current_level = -1;


		}
	}


		public void VideoComplete() {							/* manages the rewarded video ad completion */
			DataStorage.instance.Level (DataStorage.instance.Level () + 1);
			level_range = level_range + 1;

			// 20 is the level count; the last level has no next tile to mark.
			level [level_range].transform.GetChild (0).gameObject.SetActive (false);
			if (level_range + 1 != 20) {
				level [level_range + 1].transform.GetChild (0).gameObject.SetActive (true);
				level [level_range + 1].transform.GetChild (1).gameObject.SetActive (false);
			}
			LevelSelect (level_range);


		}


	/// <summary>
	/// Controlses the handling.
	/// </summary>
	/// <param name="name">Name.</param>
	public void ControlsHandling(string name)
	{
		audio_source [1].PlayOneShot (button_press_clip);
		if (name == "Select" && current_level != -1) 
		{
			// Levels 10-19 are mode 1, so 13 becomes level 3 in mode 1.
			if(current_level < 10){
				DataStorage.instance.current_level = current_level;	/* updation of current levels */
				DataStorage.instance.current_mode = 0;
			}
			else {
				DataStorage.instance.current_level = current_level - 10;	/* updation of current levels */
				DataStorage.instance.current_mode = 1;
			}

			// The scene after this one is expected to be the loading scene that leads into
			// gameplay.
			Application.LoadLevel(Application.loadedLevel + 1);	/* loading selected level */
		}

		else if (name == "Back") 
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
		else if (name == "Ok") 
		{
			Application.LoadLevel(Application.loadedLevel + 1);
		}
	}
	void OnEnable() {
		ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;
	}

	void OnDisable() {
		ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
	}

	void onRewardedVideoCompleted() {
		if (!PluginsInitialization.isRewarded) {
			VideoComplete ();
			PluginsInitialization.isRewarded = true;
		}
	}
	
	}
