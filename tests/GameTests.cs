/*
 * Drives the game end to end through text commands and checks scene objects, stored progress and
 * the console log. The constructor redirects Console into a private writer, restarts the engine
 * with the scene builder, and every command then goes through Program.Run. Play returns only the
 * text logged during its own commands, so each assertion sees just that slice. Name-based helpers
 * read components, activity, sprites and positions from Engine.objects. Tests share static state
 * such as DataStorage.instance, Time.timeScale and Console, which is why parallel test runs are
 * disabled for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays the game as the start joins it: its scenes and its commands. Output is what the player saw and heard.</summary>
public class GameTests {
	/// <summary>
	/// Holds everything the game writes to Console; its length before a Play call marks where that
	/// call's output begins.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// xUnit creates a new instance for each test, so this runs before every test. Output is
	/// redirected before Engine.Begin so startup messages are captured, and a 0.02 s wait advances
	/// time once before the test's own commands.
	/// </summary>
	public GameTests () {
		Console.SetOut (output);
		Engine.Begin (Scenes.Build);
		Play ("wait 0.02");
	}

	/// <summary>
	/// Runs the commands in order and returns only the text written after the call began. For
	/// example, if the buffer held 120 characters, the result starts at index 120.
	/// </summary>
	string Play (params string[] commands) {
		int from = output.GetStringBuilder ().Length;
		foreach (var command in commands) Program.Run (command);
		return output.ToString ().Substring (from);
	}

	/// <summary>
	/// Returns the first object in Engine.objects with that name; First throws when nothing
	/// matches, so a missing object fails the test at lookup.
	/// </summary>
	static GameObject O (string name) { return Engine.objects.First (o => o.name == name); }
	static T C<T> (string name) { return O (name).GetComponent<T> (); }
	/// <summary>
	/// activeSelf is the object's own flag, so an object under a hidden parent still counts as
	/// shown.
	/// </summary>
	static bool Shown (string name) { return O (name).activeSelf; }
	static string Sprite (string name) { return C<Image> (name).sprite.name; }
	/// <summary>
	/// Positions are compared as formatted text, like the "(0.00, 3.00, -5.00)" the camera tests
	/// expect.
	/// </summary>
	static string Where (string name) { return O (name).transform.position.ToString (); }
	static DataStorage Data { get { return DataStorage.instance; } }

	/// <summary>
	/// Passes when the object's rotation matches a look rotation from its position toward the
	/// target's; both sides are compared as strings at the printed precision.
	/// </summary>
	static void AssertFaces (string name, string target) {
		var turned = O (name).transform;
		Assert.Equal (Quaternion.LookRotation (O (target).transform.position - turned.position).ToString (), turned.rotation.ToString ());
	}

	/// <summary>From the menu into gameplay at the tile (10-19 are mode 1), with progress up to it.</summary>
	string Enter (int tile) {
		// Progress is raised to the tile only when it is lower, so the tile is playable while
		// higher saved progress survives. Progress 5 with tile 2 stays 5; progress 0 with tile 9
		// becomes 9.
		Data.Level (Math.Max (tile, Data.Level ()));
		// The final wait lets the loading scene hand over to gameplay.
		return Play ("MainMenu ControlsHandling Play", "LevelSelection LevelSelect " + tile, "LevelSelection ControlsHandling Select", "wait 0.1");
	}

	[Fact]
	public void MainMenuOpensDialogsSavesChoicesAndLeaves () {
		Play ("MainMenu ControlsHandling Setting");
		Assert.True (Shown ("Settings"));
		Play ("MainMenu ControlsHandling Exit", "MainMenu ControlsHandling Cancel");
		Assert.False (Shown ("Settings") || Shown ("ExitDialog"));
		// Steering 2 is chosen before settings reopen; both slider values are expected in storage
		// and on the menu's audio sources.
		Play ("MainMenu ControlsHandling 2", "MainMenu ControlsHandling Setting", "set MusicSlider 0.2", "set SoundSlider 0.3");
		Assert.Equal ((2, "steering2_pressed", "steering0"), (Data.SteeringSelection (), Sprite ("Steering2"), Sprite ("Steering0")));
		Assert.Equal ((0.2f, 0.3f), (Data.MusicVolume (), Data.SoundVolume ()));
		Assert.Equal ((0.2f, 0.3f), (C<AudioSource> ("MenuMusic").volume, C<AudioSource> ("MenuSounds").volume));
		// The expected URLs are read from the ad service, so the check does not depend on their
		// text.
		Assert.Contains ("OpenURL " + ConsoliAds.Instance.MoreFunURL (), Play ("MainMenu ControlsHandling MoreApp"));
		Assert.Contains ("OpenURL " + ConsoliAds.Instance.RateUsURL (), Play ("MainMenu ControlsHandling Rate"));
		Assert.Contains ("Application.Quit", Play ("MainMenu ControlsHandling Quit"));
		Play ("MainMenu ControlsHandling Play");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void GameDataIsOneStoreKeptAcrossLoads () {
		var store = Data;
		// 0.5 is the expected starting value for cash and both volumes.
		Assert.Equal ((0.5f, 0.5f, 0.5f), (Data.Cash (), Data.MusicVolume (), Data.SoundVolume ()));
		Data.Cash (2);
		// Going to level selection and back reloads scene 0; the same instance and a single active
		// DataStorage show the reload adds no second store.
		Play ("MainMenu ControlsHandling Play", "LevelSelection ControlsHandling Back", "wait 0.02");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Same (store, Data);
		Assert.Single (Engine.objects, o => o.activeInHierarchy && o.GetComponent<DataStorage> () != null);
		Assert.Equal (2f, Data.Cash ());
	}

	[Fact]
	public void TilesShowTheProgressEachWithItsOwnSprite () {
		Data.Level (2);
		Play ("MainMenu ControlsHandling Play", "wait 0.02");
		Assert.Equal ("level2_pressed", Sprite ("Level2"));
		// Range(3, 17) covers tiles 3 through 19, all above progress, each keeping its plain
		// sprite.
		Assert.All (Enumerable.Range (3, 17), i => Assert.Equal ("level" + i, Sprite ("Level" + i)));
		// With progress 2, tile 3 offers a video while tile 4 stays locked.
		Assert.True (Shown ("Level3Video") && !Shown ("Level3Lock") && Shown ("Level4Lock") && !Shown ("Level4Video"));
	}

	[Fact]
	public void SelectPlaysUnlockedLevelsOnlyAndBackReturns () {
		Data.Level (12);
		// Tile 14 is above progress 12, so even after 1.5 s the game stays on scene 1 and progress
		// is unchanged.
		Play ("MainMenu ControlsHandling Play", "LevelSelection LevelSelect 14", "LevelSelection ControlsHandling Select", "wait 1.5");
		Assert.Equal ((1, 12), (Application.loadedLevel, Data.Level ()));
		Play ("LevelSelection ControlsHandling Back");
		Assert.Equal (0, Application.loadedLevel);
		Enter (12);
		// Tile 12 gives level 2 of mode 1: tiles 10-19 drop 10 into mode 1.
		Assert.Equal ((3, 2, 1), (Application.loadedLevel, Data.current_level, Data.current_mode));
	}

	[Fact]
	public void TheTileAboveTheProgressIsUnlockedByAVideo () {
		// Picking the next tile unlocks nothing at once; after the 1.5 s wait progress becomes 1
		// and the video offer moves to tile 2.
		Play ("MainMenu ControlsHandling Play", "LevelSelection LevelSelect 1");
		Assert.Equal (0, Data.Level ());
		Play ("wait 1.5");
		Assert.Equal (1, Data.Level ());
		Assert.True (Shown ("Level2Video") && !Shown ("Level2Lock") && !Shown ("Level1Video"));
		Assert.Equal ("level1_pressed", Sprite ("Level1"));
		Play ("LevelSelection ControlsHandling Select", "wait 0.1");
		Assert.Equal ((3, 1), (Application.loadedLevel, Data.current_level));
	}

	[Fact]
	public void TheLoadingSceneHidesTheBannerAndLoadsGameplay () {
		var seen = Enter (0);
		// The (.|\n)* groups span lines, so the order LoadLevel 2, banner hidden, LoadLevel 3 is
		// checked across the whole log.
		Assert.Matches ("LoadLevel 2(.|\n)*banner hidden(.|\n)*LoadLevel 3", seen);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void LevelStartsWithItsPrefabControlsAndObjective () {
		Play ("MainMenu ControlsHandling 2");
		Enter (1);
		Assert.True (Shown ("LevelPrefab1") && !Shown ("LevelPrefab0") && !Shown ("LevelPrefab8"));
		// Steering 2 shows Pedals and Wheel and hides the button and tilt controls.
		Assert.Equal (new[] { true, false, false, false, true }, new[] { "Pedals", "LeftButton", "RightButton", "TiltPedals", "Wheel" }.Select (Shown));
		Assert.True (Shown ("ObjectiveDialog"));
		Assert.Equal ("Objective 1: first task", C<Text> ("ObjectiveText").text);
		Play ("EventHandling ControlsHandling ObjectiveOk", "wait 1.1");
		Assert.False (Shown ("ObjectiveDialog"));
		// 1.1 s after the dismissal, the 60 s timer holds 58.9 s and reads 0:58, in whole seconds.
		Assert.Equal (("500", "0:58"), (C<Text> ("CashText").text, C<Text> ("Timer").text));
	}

	[Fact]
	public void AStockedRanchSkipsTheFirstObjectiveLineAndUsesTheSecondZone () {
		// A stocked ranch makes tile 18 take the second objective line and the StockedDelivery
		// zone instead of CattleZone.
		Data.AnimalRanch (1);
		Enter (18);
		Assert.Equal ("Objective 18: second task", C<Text> ("ObjectiveText").text);
		Assert.True (Shown ("StockedDelivery") && !Shown ("CattleZone"));
	}

	[Fact]
	public void PauseFreezesTheGameUntilResumeAndOffersSteeringRestartAndHome () {
		Enter (0);
		Play ("EventHandling ControlsHandling ObjectiveOk", "EventHandling ControlsHandling Pause", "wait 3", "EventHandling ControlsHandling 1");
		Assert.True (Shown ("PauseDialog") && Shown ("TiltPedals") && !Shown ("Pedals"));
		// A timeScale of 0 while paused is why the timer still reads 0:59 after the 3 s wait.
		Assert.Equal ((1, "steering1_pressed", 0f), (Data.SteeringSelection (), Sprite ("PauseSteering1"), Time.timeScale));
		Assert.Equal ("0:59", C<Text> ("Timer").text);
		Play ("EventHandling ControlsHandling Resume", "wait 1");
		Assert.Equal ("0:58", C<Text> ("Timer").text);
		Play ("EventHandling ControlsHandling Restart", "wait 0.1");
		Assert.True (Application.loadedLevel == 3 && Shown ("ObjectiveDialog"));
		Play ("EventHandling ControlsHandling Pause", "EventHandling ControlsHandling Home");
		// Home from pause reaches the menu with timeScale back at 1.
		Assert.Equal ((0, 1f), (Application.loadedLevel, Time.timeScale));
	}

	[Fact]
	public void ReplayingALowerLevelUnlocksNothingAndTheRatingPromptShowsOnLevelTwoUntilRated () {
		Data.Level (5);
		Enter (2);
		// ActivePanel 4 is the success path in these tests and ActivePanel 3 the failure path.
		Play ("EventHandling ActivePanel 4");
		// Progress stays 5 because level 2 is below it.
		Assert.Equal ((5, "1500"), (Data.Level (), C<Text> ("SuccessCash").text));
		Assert.True (Shown ("SuccessDialog") && Shown ("RatingDialog"));
		Play ("EventHandling ControlsHandling Ok", "wait 2");
		Assert.Equal ("1:00", C<Text> ("Timer").text);
		// After Rate, a failure on the restarted level shows OtherFailure without the rating
		// prompt, and Rating is stored as 1.
		Play ("EventHandling ControlsHandling Rate", "EventHandling ControlsHandling Restart", "wait 0.1", "EventHandling ActivePanel 3");
		Assert.Equal (1, Data.Rating ());
		Assert.True (Shown ("FailureDialog") && Shown ("OtherFailure") && !Shown ("TimeUp") && !Shown ("RatingDialog"));
	}

	[Fact]
	public void NextStepsIntoModeOneAndTheLastLevelShowsTheLastPanel () {
		Enter (9);
		// Next from tile 9 steps to tile 10, which is level 0 of mode 1, and raises progress to
		// 10.
		Play ("EventHandling ActivePanel 4", "EventHandling ControlsHandling Next", "wait 0.1");
		Assert.Equal ((10, 0, 1), (Data.Level (), Data.current_level, Data.current_mode));
		Assert.Equal ("Objective 10: first task", C<Text> ("ObjectiveText").text);
		Play ("EventHandling ControlsHandling Home", "wait 0.02");
		Enter (19);
		Play ("EventHandling ActivePanel 4");
		// Tile 19 is the last tile; its success shows LastLevelDialog and progress stays 19.
		Assert.True (Shown ("LastLevelDialog") && !Shown ("SuccessDialog"));
		Assert.Equal (19, Data.Level ());
	}

	[Fact]
	public void TimeUpOffersAVideoThatPlaysOnOnceThenFailsWithTheTimeUpMessage () {
		Enter (0);
		// After 60.1 s the timer has run out, and the rewarded offer appears with the timer reset
		// to 1:00.
		Play ("EventHandling ControlsHandling ObjectiveOk", "wait 60.1");
		Assert.True (Shown ("RewardedDialog"));
		Assert.Equal ("1:00", C<Text> ("Timer").text);
		Play ("EventHandling ControlsHandling WatchVideo");
		Assert.True (Shown ("RewardedDialog"));
		Play ("wait 2.1");
		// After the video, the dialog closes and the countdown has resumed, reading 0:58.
		Assert.False (Shown ("RewardedDialog"));
		Assert.Equal ("0:58", C<Text> ("Timer").text);
		Play ("wait 59");
		Assert.True (Shown ("RewardedDialog"));
		// A video started directly on the ad service does not close this second offer, so only one
		// video continues play, and CancelVideo then fails with the TimeUp message.
		ConsoliAds.Instance.ShowRewardedVideo (5);
		Play ("wait 1.5");
		Assert.True (Shown ("RewardedDialog"));
		Play ("EventHandling ControlsHandling CancelVideo");
		Assert.True (Shown ("FailureDialog") && Shown ("TimeUp") && !Shown ("OtherFailure"));
	}

	[Fact]
	public void CameraFollowsCyclesItsViewsAndGlidesToTheTaskView () {
		Enter (0);
		// (0, 3, -5) is the follow camera's starting place, which it returns to after cycling past
		// View2.
		Assert.Equal ("(0.00, 3.00, -5.00)", Where ("MainCamera"));
		Play ("EventHandling ChangeView", "wait 0.1");
		Assert.Equal (Where ("View1"), Where ("MainCamera"));
		// ResetCamera between view changes does not undo the step, so two changes still land on
		// View2.
		Play ("EventHandling ChangeView", "EventHandling ResetCamera", "wait 0.1");
		Assert.Equal (Where ("View2"), Where ("MainCamera"));
		Play ("EventHandling ChangeView", "wait 0.1");
		Assert.Equal ("(0.00, 3.00, -5.00)", Where ("MainCamera"));
		// TaskView 1 disables the follow controller and glides toward View1: it is not there after
		// 2 s but is after 10 s, when follow control returns.
		Play ("EventHandling TaskView 1", "wait 2");
		Assert.NotEqual (Where ("View1"), Where ("MainCamera"));
		Assert.False (C<EVP.VehicleCameraController> ("MainCamera").enabled);
		Play ("wait 8");
		Assert.Equal (Where ("View1"), Where ("MainCamera"));
		Assert.True (C<EVP.VehicleCameraController> ("MainCamera").enabled);
	}

	[Fact]
	public void ParkingUnderSpeedFiveRunsTheTaskShowsTheNextZoneAndEndsInSuccess () {
		Enter (0);
		// After 1 s of full throttle, staying in the Plough zone does not start the task;
		// reversing for 1 s follows before the stay that counts.
		Play ("EventHandling ControlsHandling ObjectiveOk", "input Vertical 1", "wait 1", "Plough OnTriggerStay PlayerBody");
		Assert.True (Shown ("Plough") && !Shown ("Delivery") && !Data.is_plough);
		Play ("input Vertical -1", "wait 1");
		// Two physics steps in one frame, before the zone's destroy: the task runs once.
		Engine.Frame (() => { for (int i = 0; i < 2; i++) O ("Plough").SendMessage ("OnTriggerStay", C<Collider> ("PlayerBody")); });
		Play ("wait 0.1");
		Assert.True (Data.is_plough && Shown ("FadeIn") && Shown ("Delivery"));
		// Cash goes from 500 to 600 for the plough, and the camera sits at View1.
		Assert.Equal ((Where ("View1"), "600"), (Where ("MainCamera"), C<Text> ("CashText").text));
		AssertFaces ("Arrow", "Delivery");
		Play ("input Vertical 1", "wait 2.5");
		// Under throttle the speed stays 0 while FadeIn shows, and it rises once the fade is gone
		// at 3 s.
		Assert.Equal (0, C<EVP.VehicleController> ("Player").speed);
		Play ("wait 0.5");
		Assert.True (!Shown ("FadeIn") && C<EVP.VehicleController> ("Player").speed > 0);
		Play ("Delivery OnTriggerStay PlayerBody", "wait 2.9");
		// The fuel bar shows during delivery, and success appears between 2.9 s and 3.1 s.
		Assert.True (Shown ("FuelBar") && !Shown ("SuccessDialog"));
		Play ("wait 0.2");
		Assert.True (Shown ("SuccessDialog"));
		Assert.Equal ((1, "1700"), (Data.Level (), C<Text> ("SuccessCash").text));
		Play ("EventHandling ControlsHandling Restart", "wait 0.1");
		// Restart clears both the is_plough and the level_complete flags.
		Assert.False (Data.is_plough || Data.level_complete);
	}

	[Theory]
	[InlineData (1, "Wheat")]
	[InlineData (11, "Rice")]
	public void HarvestingTakesTheModesCropsFillsTheBarAndEndsOnce (int tile, string crop) {
		Enter (tile);
		// A crop taken before the harvester zone is entered leaves the bar at 0.
		Play ("EventHandling ControlsHandling ObjectiveOk", "Arms OnTriggerEnter " + crop + "0");
		Assert.Equal (0, C<Image> ("HarvestBar").fillAmount);
		Play ("HarvesterZone OnTriggerStay PlayerBody", "wait 3.5", "Arms OnTriggerEnter " + crop + "0");
		// Each crop adds 0.2 to the bar: crop 0 here, then crops 1-4 fill it to 1.
		Assert.Equal (0.2f, C<Image> ("HarvestBar").fillAmount);
		Assert.DoesNotContain (Engine.objects, o => o.name == crop + "0");
		var turned = O ("Arms").transform.rotation.ToString ();
		Play ("wait 0.1");
		// The rotation string captured before the wait shows the arms turning while the particles
		// play.
		Assert.True (Shown (crop + "Particles") && turned != O ("Arms").transform.rotation.ToString ());
		Play ("wait 2");
		Assert.False (Shown (crop + "Particles"));
		var seen = Play (Enumerable.Range (1, 4).Select (i => "Arms OnTriggerEnter " + crop + i).ToArray ());
		Assert.Equal (1f, C<Image> ("HarvestBar").fillAmount);
		Play ("wait 4.9");
		// The bar is full but success is not shown at 4.9 s; the next wait, trigger and 6 s
		// follow.
		Assert.False (Shown ("SuccessDialog"));
		seen += Play ("wait 0.2", "Arms OnTriggerEnter PlayerBody", "wait 6");
		Assert.True (Shown ("SuccessDialog"));
		// Exactly one logged line mentions level_complete, so the level ended once despite the
		// extra trigger and waits.
		Assert.Single (seen.Split ('\n'), line => line.Contains ("level_complete"));
	}

	[Theory]
	[InlineData (8, "Cattle0", "Cow")]
	[InlineData (18, "Cattle1", "Buffalo")]
	public void CattleAreBoughtWalkedAboardAndTakenToTheRanch (int tile, string herd, string animal) {
		Enter (tile);
		var seen = Play ("EventHandling ControlsHandling ObjectiveOk", "CattleShop OnTriggerEnter PlayerBody", "CattleShop OnTriggerExit PlayerBody");
		// Entering opens both doors and leaving closes them, in that order.
		Assert.Matches ("LeftDoor plays Open\nRightDoor plays Open\nLeftDoor plays Close\nRightDoor plays Close", seen);
		Play ("CattleZone OnTriggerStay PlayerBody");
		// The purchase takes cash from 500 to -1400, so the balance can go below zero.
		Assert.Equal ("-1400", C<Text> ("CashText").text);
		Assert.True (Shown (herd) && !Shown ("VehicleControls"));
		Play ("wait 2");
		// While the ramp is down the follow camera is off; the first animal is in place by 5.1 s
		// and the second by 7 s.
		Assert.True (Shown ("Ramp") && !Shown ("BackDoor"));
		Assert.False (C<EVP.VehicleCameraController> ("MainCamera").enabled);
		Play ("wait 3.1");
		Assert.Equal (Where (animal + "0Place"), Where (animal + "0"));
		Assert.NotEqual (Where (animal + "1Place"), Where (animal + "1"));
		Play ("wait 1.9");
		Assert.Equal (Where (animal + "1Place"), Where (animal + "1"));
		Assert.True (Shown ("Ramp"));
		Play ("wait 1.7");
		Assert.True (Shown ("BackDoor") && !Shown ("Ramp") && Shown ("RanchZone") && Shown ("VehicleControls"));
		// Loaded animals become children of Player, so they travel with the vehicle.
		Assert.Equal ("Player", O (animal + "0").transform.parent.gameObject.name);
		Assert.Equal ("(0.00, 3.00, -5.00)", Where ("MainCamera"));
		AssertFaces ("Arrow", "RanchZone");
		Play ("RanchZone OnTriggerStay PlayerBody", "wait 3.1");
		// Reaching the ranch stores AnimalRanch 1, the value the stocked-ranch test sets by hand.
		Assert.Equal (1, Data.AnimalRanch ());
		Assert.True (Shown ("SuccessDialog"));
	}

	[Fact]
	public void TheLoadCropsZoneShowsItsButton () {
		Enter (1);
		// Here Player itself receives the trigger, with the LoadCrops collider as the argument.
		Play ("Player OnTriggerEnter LoadCrops");
		Assert.True (Shown ("LoadCropsButton"));
		Play ("Player OnTriggerExit LoadCrops");
		Assert.False (Shown ("LoadCropsButton"));
	}

	[Fact]
	public void TheLabelFacesTheCamera () {
		Enter (0);
		AssertFaces ("Label", "MainCamera");
	}

	[Fact]
	public void SoundsPlayAtTheSetVolumeAndJinglesOutlastPausedGameSounds () {
		Play ("MainMenu ControlsHandling Setting", "set SoundSlider 0.4", "set MusicSlider 0.3");
		// Game sounds are paused while the objective shows and resume on ObjectiveOk.
		Assert.Contains ("GameSounds paused", Enter (0));
		Assert.Equal (0.3f, C<AudioSource> ("GameMusic").volume);
		Assert.Contains ("GameSounds resumed", Play ("EventHandling ControlsHandling ObjectiveOk"));
		// Jingles use the sound slider's 0.4, not the music's 0.3.
		Assert.Contains ("Jingles plays button at volume 0.4", Play ("EventHandling ControlsHandling Pause"));
		var seen = Play ("EventHandling ActivePanel 3");
		Assert.Contains ("GameMusic paused", seen);
		Assert.Contains ("Jingles plays level_fail at volume 0.4", seen);
		Assert.Contains ("Jingles plays level_complete at volume 0.4", Play ("EventHandling ActivePanel 4"));
	}

	[Fact]
	public void SteeringFollowsTheChosenInputAndStopInputHoldsTheBrake () {
		Enter (0);
		var vehicle = C<EVP.VehicleController> ("Player");
		Play ("input Vertical 1", "input Horizontal 0.5", "input Tilt -0.3", "wait 0.5");
		// Before the objective is dismissed, input moves and steers nothing.
		Assert.Equal ((0f, 0f), (vehicle.speed, vehicle.steerInput));
		Play ("EventHandling ControlsHandling ObjectiveOk", "wait 0.5");
		Assert.Equal (0.5f, vehicle.steerInput);
		Assert.True (vehicle.speed > 0);
		Play ("EventHandling ControlsHandling 1");
		float speed = vehicle.speed;
		Play ("wait 0.5");
		// With steering 1 the Tilt axis steers, and the paused game's speed does not change.
		Assert.Equal ((speed, -0.3f), (vehicle.speed, vehicle.steerInput));
		Play ("EventHandling ControlsHandling Resume", "EventHandling StopInput 1", "wait 0.5");
		// StopInput 1 holds throttle at 0 and brake at 1 until the vehicle stops; StopInput 0 lets
		// the held Vertical 1 throttle again.
		Assert.Equal ((0f, 0f, 1f), (vehicle.speed, vehicle.throttleInput, vehicle.brakeInput));
		Play ("EventHandling StopInput 0", "wait 0.1");
		Assert.Equal ((1f, 0f), (vehicle.throttleInput, vehicle.brakeInput));
	}
}
