// Stand-in for the ConsoliAds ad SDK: no ads are served. A rewarded video "plays" for a second and then
// reports its completion; the store addresses are placeholders of its own.
using System;
using UnityEngine;

public class ConsoliAds : MonoBehaviour {
	static ConsoliAds instance;
	public static event Action onRewardedVideoAdCompletedEvent;

	/// <summary>Made on first use and kept across level loads.</summary>
	public static ConsoliAds Instance {
		get {
			if (instance == null) {
				var go = new GameObject ("ConsoliAds");
				instance = go.AddComponent<ConsoliAds> ();
				DontDestroyOnLoad (go);
			}
			return instance;
		}
	}

	public void LoadRewarded (int scene_index) { Debug.Log ("rewarded video loaded for scene " + scene_index); }

	/// <summary>Completion is reported about a second later, never within this call.</summary>
	public void ShowRewardedVideo (int scene_index) {
		Debug.Log ("rewarded video playing");
		Invoke ("Completed", 1.0f);
	}

	void Completed () { onRewardedVideoAdCompletedEvent?.Invoke (); }

	public void HideBanner () { Debug.Log ("banner hidden"); }
	public string RateUsURL () { return "https://ads.invalid/rate"; }
	public string MoreFunURL () { return "https://ads.invalid/more"; }
}
