using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Time system.
/// the level clock; at time up it offers a rewarded video to play on
/// </summary>
public class TimeSystem : MonoBehaviour {

	public float level_time;							/* seconds the clock holds               */
	public Text time_text;								/* reference to the time left text       */

	float time_left;									/* seconds left                          */
	bool running;										/* true while the clock runs             */
	bool game_over;										/* true once the level has ended         */

	void Start () {
		time_left = level_time;
		ShowTime ();
	}

	void Update () {
		if (!running) {
			return;
		}
		time_left -= Time.deltaTime;
		if (time_left <= 0) {
			time_left = level_time;						/* refill, so a watched video plays on   */
			GetComponent<GameManager> ().RewardedPanel (1);	/* stops the clock and offers the video */
		}
		ShowTime ();
	}

	void ShowTime () {
		int seconds = (int)time_left;
		time_text.text = seconds / 60 + ":" + (seconds % 60).ToString ("00");
	}

	/// <summary>
	/// runs the clock on true, stops it on false
	/// </summary>
	/// <param name="value">If set to <c>true</c> value.</param>
	public void TimeStopResume (bool value) {
		running = value && !game_over;
	}

	/// <summary>
	/// stops the clock for good
	/// </summary>
	public void GameOverTime () {
		game_over = true;
		running = false;
	}
}
