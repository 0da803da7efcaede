// The scenes of the build order, made with the game's real scripts and placeholder art:
// 0 main menu, 1 level selection, 2 loading, 3 gameplay.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 0 builds the main menu, 1 the level selection, 2 the loading scene, and any other number,
/// negative ones included, builds gameplay. Engine runs Build while it is loading, so nothing
/// prints. Awake runs only after the whole scene exists, so every Find and tag look-up in an Awake
/// sees all objects.
/// </summary>
public static class Scenes {
	/// <summary>Builds scene N into the world.</summary>
	public static void Build (int scene) {
		if (scene == 0) MainMenuScene ();
		else if (scene == 1) LevelSelectionScene ();
		else if (scene == 2) Make ("Loading").AddComponent<LoadingScene> ();
		else GameplayScene ();
	}

	/// <summary>
	/// Coordinates are local to the parent. The parent is set first, and because the parent setter
	/// keeps world position, the origin is kept until localPosition overwrites it. For example,
	/// View1 at y 4, z 6 under CameraView under Player ends up at world (0, 4, 6).
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float y = 0, float z = 0) {
		var go = new GameObject (name) { tag = tag };
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3 (x, y, z);
		// Objects start active, so active = true returns early. During loading, a hidden object is
		// only marked: it prints nothing and gets no OnDisable.
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Each component gets its own new object, named and active, at its parent's origin.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null) where T : Component, new() {
		return Make (name, parent).AddComponent<T> ();
	}

	/// <summary>
	/// Sprites are named by the format and the index 0 to count-1. For example,
	/// "steering{0}_pressed" with 3 gives steering0_pressed, steering1_pressed and
	/// steering2_pressed.
	/// </summary>
	static Sprite[] Art (string format, int count) {
		return Enumerable.Range (0, count).Select (i => new Sprite { name = string.Format (format, i) }).ToArray ();
	}

	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Makes three Image objects named name0, name1 and name2, in the same order as the matching
	/// Art arrays.
	/// </summary>
	static GameObject[] Buttons (string name, GameObject parent) {
		return Enumerable.Range (0, 3).Select (i => Add<Image> (name + i, parent).gameObject).ToArray ();
	}

	static void MainMenuScene () {
		var menu = Make ("MainMenu").AddComponent<MainMenu> ();
		menu.data_storage = Make ("DataStorage");
		menu.data_storage.AddComponent<DataStorage> ();
		// As a prefab, DataStorage stays out of the scene and is never woken here; only an
		// Instantiate copy comes into play.
		menu.data_storage.MakePrefab ();
		// Settings is hidden, so its sliders are not active. Program's "set" finds them only once
		// Settings is shown.
		var settings = Make ("Settings", null, false);
		menu.dialogues = new[] { settings, Make ("ExitDialog", null, false) };
		menu.setting_btns = Buttons ("Steering", settings);
		menu.setting_btn_unpressed = Art ("steering{0}", 3);
		menu.setting_btn_pressed = Art ("steering{0}_pressed", 3);
		menu.audio_source = new[] { Add<AudioSource> ("MenuMusic"), Add<AudioSource> ("MenuSounds") };
		menu.button_clip = Clip ("button");
		menu.music_slider = Add<Slider> ("MusicSlider", settings);
		menu.sound_slider = Add<Slider> ("SoundSlider", settings);
		menu.music_slider.onValueChanged += value => menu.MusicVolume ();
		menu.sound_slider.onValueChanged += value => menu.Soundvolume ();
		Make ("Plugins").AddComponent<PluginsInitialization> ();
	}

	static void LevelSelectionScene () {
		var selection = Make ("LevelSelection").AddComponent<LevelSelection> ();
		selection.panel = Make ("Panel");
		selection.levels = Make ("Levels", selection.panel);
		for (int i = 0; i < 20; i++) {
			var tile = Add<Image> ("Level" + i, selection.levels).gameObject;
			// Each of the 20 tiles gets a hidden Video child and a hidden Lock child. The pressed
			// and unpressed art below has the same 20 entries, one per tile index.
			Make ("Level" + i + "Video", tile, false);
			Make ("Level" + i + "Lock", tile, false);
		}
		selection.pressed_level = Art ("level{0}_pressed", 20);
		selection.unpressed_level = Art ("level{0}", 20);
		selection.audio_source = new[] { Add<AudioSource> ("SelectionMusic"), Add<AudioSource> ("SelectionSounds") };
		selection.button_press_clip = Clip ("button");
	}

	static void GameplayScene () {
		// All gameplay scripts share this one object. TaskHandling, ProgressBar and TimeSystem
		// reach GameManager through GetComponent, and AnimalsMove looks this object up by its
		// name.
		var events = Make ("EventHandling");
		var manager = events.AddComponent<GameManager> ();
		var control = events.AddComponent<VehicleControl> ();
		var sound = events.AddComponent<SoundManager> ();
		var clock = events.AddComponent<TimeSystem> ();
		var view = events.AddComponent<CameraControl> ();
		var bar = events.AddComponent<ProgressBar> ();
		events.AddComponent<TaskHandling> ();
		var target = events.AddComponent<ParkingTarget> ();
		var jeep = events.AddComponent<JeepFunctionality> ();

		// The MainCamera tag is what Camera.main searches for.
		var camera = Make ("MainCamera", tag: "MainCamera", y: 5, z: -10);
		camera.AddComponent<Camera> ();
		camera.AddComponent<EVP.VehicleCameraController> ();

		// VehicleControl's Awake finds the vehicle through the Player tag, and AnimalsMove's
		// ParentChange reparents animals to this object.
		var player = Make ("Player", tag: "Player");
		player.AddComponent<EVP.VehicleController> ();
		var crops = player.AddComponent<LoadingCrops> ();
		var views = Make ("CameraView", player);
		Make ("View0", views, z: 1);
		Make ("View1", views, y: 4, z: 6);
		Make ("View2", views, y: 2, z: -3);
		Add<Collider> ("PlayerBody", player).gameObject.tag = "PlayerBody";
		var harvester = Make ("Harvester", player, z: 3);
		var particles = Make ("Particles", harvester);
		Make ("WheatParticles", particles, false);
		Make ("RiceParticles", particles, false);
		var arms = Make ("Arms", harvester);
		var detection = arms.AddComponent<CollisionDetection> ();
		arms.AddComponent<HarvestingRoller> ();
		jeep.back_door = Make ("BackDoor", player, z: -2);
		jeep.slider = Make ("Ramp", player, false, z: -3);
		jeep.box_collider = Add<Collider> ("RampCollider", player).gameObject;
		jeep.box_collider.SetActive (false);
		jeep.mesh_collider = player.AddComponent<MeshCollider> ();

		var ui = Make ("Canvas");
		manager.generic_controls = Make ("GenericControls", ui);
		manager.vehicle_controls = Make ("VehicleControls", ui);
		foreach (var name in new[] { "ViewButton", "Pedals", "LeftButton", "RightButton", "TiltPedals", "Wheel" })
			Make (name, manager.vehicle_controls);
		manager.vehicle_control = control;
		manager.dialogues = Make ("Dialogues", ui);
		var dialogues = new[] { "PauseDialog", "RewardedDialog", "NoticeDialog", "FailureDialog", "SuccessDialog", "RatingDialog", "LastLevelDialog", "ObjectiveDialog" }
			.Select (name => Make (name, manager.dialogues, false)).ToArray ();
		var messages = Make ("FailureMessages", dialogues[3]);
		Make ("OtherFailure", messages, false);
		Make ("TimeUp", messages, false);
		manager.pause_btns = Buttons ("PauseSteering", dialogues[0]);
		manager.pause_btn_unpressed = Art ("steering{0}", 3);
		manager.pause_btn_pressed = Art ("steering{0}_pressed", 3);
		manager.objective_text = Enumerable.Range (0, 20)
			.Select (id => new Objective { text = new[] { "Objective " + id + ": first task", "Objective " + id + ": second task" } }).ToArray ();
		manager.text_area = Add<Text> ("ObjectiveText", dialogues[7]);
		manager.game_cash = new[] { Add<Text> ("CashText", ui), Add<Text> ("SuccessCash", dialogues[4]) };
		manager.fade_in = Make ("FadeIn", ui, false);
		manager.fuel_bar = Make ("FuelBar", ui, false);
		crops.loading_crops_btn = Make ("LoadCropsButton", ui, false);
		// With 60 seconds, the timer shows "1:00" at Start.
		clock.level_time = 60;
		clock.time_text = Add<Text> ("Timer", ui);
		bar.progress_bar = Add<Image> ("HarvestBar", ui);
		target.arrow = Make ("Arrow", ui, y: 3).transform;
		// The order must be 0 music, 1 game sounds, then 2 jingles and buttons, because
		// SoundManager indexes the sources that way.
		sound.audio_source = new[] { Add<AudioSource> ("GameMusic"), Add<AudioSource> ("GameSounds"), Add<AudioSource> ("Jingles") };
		sound.button_clip = Clip ("button");
		sound.fail_clip = Clip ("level_fail");
		sound.complete_clip = Clip ("level_complete");
		view.player_angle = new[] { new PlayerCameraView { height = 3, distance = 6 } };

		// Level prefabs by level within the mode; the others are empty.
		var levels = Make ("Levels");
		// Only slots 0, 1 and 8 are filled; the other seven entries stay null.
		manager.levels = new GameObject[10];
		var level0 = manager.levels[0] = Make ("LevelPrefab0", levels, false);
		// The Plough zone starts shown at z 20. The Delivery zone it leads to is hidden at z 40.
		var plough = Zone ("Plough", level0, ParkingType.Plough, null, 20, true);
		plough.GetComponent<Parking> ().next_parking = Zone ("Delivery", level0, ParkingType.Delivery, null, 40);

		var level1 = manager.levels[1] = Make ("LevelPrefab1", levels, false);
		Zone ("HarvesterZone", level1, ParkingType.Harvester, null, 10, true);
		detection.fields = new[] { Field ("WheatField", "Wheat", level1), Field ("RiceField", "Rice", level1) };
		// The LoadCrops collider is a child of the Silo, so it sits at x -10.
		Add<Collider> ("LoadCrops", Make ("Silo", level1, x: -10)).gameObject.tag = "LoadCrops";

		var level8 = manager.levels[8] = Make ("LevelPrefab8", levels, false);
		var shop = Make ("CattleShop", level8, z: 30);
		shop.AddComponent<CattleShop> ().anim = new[] { Add<Animation> ("LeftDoor", shop), Add<Animation> ("RightDoor", shop) };
		// Both zones are hidden at z 25 and wait for the level to show them.
		jeep.current_parking = new[] { Zone ("CattleZone", level8, ParkingType.Cattle, null, 25), Zone ("StockedDelivery", level8, ParkingType.Delivery, null, 25) };
		jeep.cattles = new[] { Herd ("Cattle0", "Cow", level8), Herd ("Cattle1", "Buffalo", level8) };
		jeep.next_parking = Zone ("RanchZone", level8, ParkingType.Ranch, null, 50);

		Make ("Label", x: 5, y: 2).AddComponent<LookAt> ();
	}

	/// <summary>A parking zone; a hidden one waits for the level to show it.</summary>
	static GameObject Zone (string name, GameObject level, ParkingType type, GameObject next, float z, bool active = false) {
		// Zones built with the default are hidden. Because next is passed as null, callers set
		// next_parking afterwards.
		var zone = Make (name, level, active, z: z);
		var parking = zone.AddComponent<Parking> ();
		parking.parking = type;
		parking.next_parking = next;
		return zone;
	}

	/// <summary>A field: 20 plain children, then 5 crops tagged by their kind.</summary>
	static GameObject Field (string name, string crop, GameObject level) {
		var field = Make (name, level, z: 60);
		for (int i = 0; i < 20; i++) Make (name + "Edge" + i, field);
		// The 20 edges come first, so the five crops are children 20 to 24.
		for (int i = 0; i < 5; i++) Add<Collider> (crop + i, field).gameObject.tag = crop;
		return field;
	}

	/// <summary>Two animals of one mode, each with the place it walks to; the second walks farther.</summary>
	static GameObject Herd (string name, string animal, GameObject level) {
		// The herd is hidden at z 12. Its animals sit at local z 0 and 7, which is world z 12 and
		// 19, because the level and its parent are at the origin.
		var herd = Make (name, level, false, z: 12);
		for (int i = 0; i < 2; i++) {
			var walk = Make (animal + i, herd, z: i * 7).AddComponent<AnimalsMove> ();
			// Places are children of the level rather than the herd, so they stay active while the
			// herd is hidden. At speed 7, animal 0 covers 14 units in 2 s, and animal 1 covers
			// about 21 units to (1, 0, -2) in about 3 s.
			walk.destination = Make (animal + i + "Place", level, x: i, z: -2).transform;
			walk.speed = 7;
		}
		return herd;
	}
}
