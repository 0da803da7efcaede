using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Progress bar.
/// shows the harvest progress and ends the harvest level
/// </summary>
public class ProgressBar : MonoBehaviour {

	public Image progress_bar;							/* reference to the harvest bar          */

	/// <summary>
	/// fills the bar to the harvested ratio
	/// </summary>
	/// <param name="value">Value.</param>
	public void UpdateProgress (float value) {
		progress_bar.fillAmount = value;
	}

	/// <summary>
	/// ends the harvest once; the success panel follows 5 s later
	/// </summary>
	public void LevelComplete () {
		if (!DataStorage.instance.is_harvesting) {
			return;
		}
		DataStorage.instance.is_harvesting = false;		/* stops the roller                      */
		GetComponent<GameManager> ().StartCoroutine ("wait");
	}
}
