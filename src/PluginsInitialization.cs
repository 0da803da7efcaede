using UnityEngine;

/// <summary>
/// Plugins initialization.
/// brings up the ad plugin on the main menu and keeps the rewarded video state
/// </summary>
public class PluginsInitialization : MonoBehaviour {

	/// <summary>
	/// true once the ad plugin is up
	/// </summary>
	public static bool isPluginInitialized;			/* ad plugin ready                       */

	/// <summary>
	/// true once the shown rewarded video has paid out
	/// </summary>
	public static bool isRewarded;					/* rewarded video paid out               */

	void Start () {
		isPluginInitialized = ConsoliAds.Instance != null;
	}
}
