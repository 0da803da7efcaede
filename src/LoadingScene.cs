using UnityEngine;
using System.Collections;

/// <summary>
/// Loading scene.
/// hides the banner ad and loads the next scene asynchronously
/// </summary>
public class LoadingScene : MonoBehaviour {


	IEnumerator Start () 
	{
		ConsoliAds.Instance.HideBanner ();
		// Loads whichever scene comes next in build order.
		AsyncOperation async = Application.LoadLevelAsync (Application.loadedLevel + 1);
		yield return async;
	}


}
