using UnityEngine;

/// <summary>
/// Task handling.
/// runs the task of each parking zone the player reaches
/// </summary>
public class TaskHandling : MonoBehaviour {

	GameManager game_manager;							/* reference to the game manager         */

	void Awake () {
		// DataStorage outlives the scenes, so each level starts with its flags cleared.
		DataStorage.instance.level_complete = false;
		DataStorage.instance.is_plough = false;
		DataStorage.instance.is_planter = false;
		DataStorage.instance.is_spray = false;
		DataStorage.instance.is_harvesting = false;
		game_manager = GetComponent<GameManager> ();
	}

	/// <summary>
	/// earns the zone's cash and runs its task
	/// </summary>
	/// <param name="type">Type.</param>
	public void TaskExecute (ParkingType type) {
		// Each zone earns 0.1 (shown 100), rounded to tenths so the shown cash stays whole.
		DataStorage.instance.Cash ((float)System.Math.Round (DataStorage.instance.Cash () + 0.1f, 1));
		game_manager.CashUpdate (0);
		switch (type) {
		case ParkingType.Plough:
			DataStorage.instance.is_plough = true;
			game_manager.FadeIn ();						/* hitch behind the fade                 */
			break;
		case ParkingType.Planter:
			DataStorage.instance.is_planter = true;
			game_manager.FadeIn ();
			break;
		case ParkingType.Spray:
			DataStorage.instance.is_spray = true;
			game_manager.FadeIn ();
			break;
		case ParkingType.Harvester:
			DataStorage.instance.is_harvesting = true;
			game_manager.FadeIn ();
			break;
		case ParkingType.Cattle:
			GetComponent<JeepFunctionality> ().OpenDoor ();	/* the jeep shows its own next zone */
			break;
		case ParkingType.Ranch:
			DataStorage.instance.AnimalRanch (1);
			game_manager.FuelBar ();
			break;
		case ParkingType.Delivery:
			game_manager.FuelBar ();						/* after the last zone, the success panel */
			break;
		}
	}
}
