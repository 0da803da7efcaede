using UnityEngine;

/// <summary>
/// Sound manager.
/// plays the game's music, sounds and jingles
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioSource[] audio_source;					/* 0 music, 1 game sounds, 2 buttons and jingles */
	public AudioClip button_clip;						/* button press clip                     */
	public AudioClip fail_clip;							/* level fail jingle                     */
	public AudioClip complete_clip;						/* level complete jingle                 */

	void Start () {
		audio_source [0].volume = DataStorage.instance.MusicVolume ();
		audio_source [1].volume = DataStorage.instance.SoundVolume ();
		audio_source [2].volume = DataStorage.instance.SoundVolume ();
	}

	/// <summary>
	/// resumes or pauses the game sounds
	/// </summary>
	/// <param name="value">If set to <c>true</c> value.</param>
	public void SoundHandling (bool value) {
		if (value) audio_source [1].UnPause ();
		else audio_source [1].Pause ();
	}

	/// <summary>
	/// resumes or pauses the music
	/// </summary>
	/// <param name="value">If set to <c>true</c> value.</param>
	public void MusicHandling (bool value) {
		if (value) audio_source [0].UnPause ();
		else audio_source [0].Pause ();
	}

	/// <summary>
	/// plays the button sound
	/// </summary>
	public void ButtonPress () {
		audio_source [2].PlayOneShot (button_clip);
	}

	/// <summary>
	/// plays the level fail jingle
	/// </summary>
	public void LevelFail () {
		audio_source [2].PlayOneShot (fail_clip);
	}

	/// <summary>
	/// plays the level complete jingle
	/// </summary>
	public void LevelComplete () {
		audio_source [2].PlayOneShot (complete_clip);
	}
}
