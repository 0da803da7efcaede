using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu.
/// Handles all main menu events like play,more apps,rate, etc
/// </summary>
public class MainMenu : MonoBehaviour 
{

	public GameObject data_storage;							/* referance to the data storage gameobject */
	public GameObject[] dialogues;							/* referance to the dialogues               */
	public GameObject[] setting_btns;						/* referance to the setting buttons         */
	public Sprite[] setting_btn_unpressed;					/* referance to the un pressed sprite       */
	public Sprite[] setting_btn_pressed;					/* referance to the pressed sprite          */
	public AudioSource[] audio_source;						/* referance to the audio source            */
	public AudioClip button_clip;							/* referance to the audio clip              */
	public GameObject remove_ad_btn;						/* referance to the remove ad button        */
	public Slider music_slider,sound_slider;				/* referance to the music and sound sldier  */
	int index;											
	void Start () 
	{
		// Creates the persistent storage only on the first visit; later menu loads reuse it.
		if (DataStorage.instance == null)						/* instantiate a data storage           */
		{
			Debug.Log ("instantiate ");				
			Instantiate (data_storage);
		}

		// Setting the slider value may fire its change event, which would write the same value
		// back.
		music_slider.value = DataStorage.instance.MusicVolume();	/* getting background music volume       */
		sound_slider.value = DataStorage.instance.SoundVolume();	/* getting sound volume                  */

		audio_source [0].volume = DataStorage.instance.MusicVolume ();	/* setting music value             */
		audio_source [1].volume = DataStorage.instance.SoundVolume ();	/* setting sound voluem            */

		ControlsSwitching(DataStorage.instance.SteeringSelection());	/* setting the control options     */
	}
	

	/// <summary>
	/// Controlses the handling.
	/// </summary>
	/// <param name="name">Name.</param>
	public void ControlsHandling(string name)				/* handles the button events               */
	{
		audio_source [1].PlayOneShot (button_clip);                                         /* control sound  */

		if (name == "Play") {
			Application.LoadLevel(Application.loadedLevel + 1);
		}
		else if (name == "MoreApp") {
			Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
		}
		else if(name == "Rate"){
			Application.OpenURL(ConsoliAds.Instance.RateUsURL());
		}
		else if (name == "Setting") {
			dialogues [0].SetActive (true);
		}
		else if (name == "Exit") {
			dialogues[1].SetActive(true);
		}
		else if (name == "0" || name == "1" || name == "2") {
			DataStorage.instance.SteeringSelection(int.Parse(name));
			ControlsSwitching(int.Parse(name));
		}
		else if(name == "Quit")
		{
			Application.Quit();
		}
		else if( name == "Cancel")
		{
			DeactivePanel();
		}
	}

	/// <summary>
	/// Musics the volume.
	/// </summary>
	public void MusicVolume(){
		DataStorage.instance.MusicVolume (music_slider.value);
		audio_source [0].volume = DataStorage.instance.MusicVolume ();
	}

	/// <summary>
	/// Soundvolume this instance.
	/// </summary>
	public void Soundvolume(){
		DataStorage.instance.SoundVolume (sound_slider.value);
		audio_source [1].volume = DataStorage.instance.SoundVolume ();
	}


	/// <summary>
	/// deactive all dialog panels
	/// </summary>
	void DeactivePanel()
	{
		for (int i = 0; i < dialogues.Length; i++) {
			dialogues[i].SetActive(false);
		}
	}



	/// <summary>
	/// Controlses the switching.
	/// </summary>
	/// <param name="value">Value.</param>
	void ControlsSwitching(int value){
		for (int i = 0; i < 3; i++) {
			if(i == value)
			{
				setting_btns[i].GetComponent<Image>().sprite = setting_btn_pressed[i];
			}
			else setting_btns[i].GetComponent<Image>().sprite = setting_btn_unpressed[i];
		}
	}
}
