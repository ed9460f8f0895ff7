/*
 * Plays the game end to end through Host, feeding it command lines (send, touch, key, wait) and
 * then checking object activity, component state, PlayerPrefs values and the text written to the
 * console. The constructor clears saved prefs and the static sound flag, points Console output at
 * a per-test buffer and starts the host, so each test begins at the main menu with an empty log.
 * Count searches that buffer for logged calls. Host state, PlayerPrefs and console redirection are
 * all process-wide statics, so the assembly attribute turns off parallel test runs. Level and
 * Reopen script the menu navigation that most tests repeat.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CnControls;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays through the host as a player types: input lines in, what it shows out.</summary>
public class GameTests
{
	/// <summary>
	/// Holds everything written to the console during one test. xUnit builds a new instance for
	/// each test, so the numbers Count returns cover only the current test's run.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit runs this before every test. Prefs and the sound flag are cleared before Host.Start,
	/// so keys such as totalLevels, AlreadyRated or Car left by an earlier test cannot affect
	/// startup. Console.SetOut also comes before Start, so logs written during startup land in
	/// output.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		// The static field outlives each test instance, so it is set back to sound-on by hand.
		MainMenuScriptNew.isSoundOff = false;
		Console.SetOut(output);
		Host.Start();
	}

	/// <summary>
	/// Runs the lines one at a time, in order. The tests use these forms: send object method
	/// [argument], touch object other, key name, and wait seconds.
	/// </summary>
	void Play(params string[] lines) { foreach (var line in lines) Host.Run(line); }

	/// <summary>Opens the level selection and chooses the level (0-based button), then plays the lines.</summary>
	void Level(int index, params string[] lines)
	{
		// The index is the zero-based button, so Level(2) plays level 3, as
		// ChoosingALevelOpensGameplayOnThatLevel checks.
		Play("send MainMenu PlayButtonClicked", "send LevelSelection LevelButtonClicked " + index);
		Play(lines);
	}

	/// <summary>
	/// Enters level selection and backs out again. This lands on the main menu, which counts as one
	/// more menu opening for the rate dialog.
	/// </summary>
	void Reopen() { Play("send MainMenu PlayButtonClicked", "send LevelSelection BackButtonClicked"); }

	/// <summary>
	/// True only when Host.Show's text begins with the name followed by ': active'. Any other
	/// state, for example inactive, reads as false.
	/// </summary>
	static bool Active(string name) { return Host.Show(name).StartsWith(name + ": active"); }

	/// <summary>
	/// Each part is a plain substring check on the Show text, so parts may be taken from anywhere
	/// in it and given in any order.
	/// </summary>
	static void Shows(string name, params string[] parts)
	{
		var shown = Host.Show(name);
		foreach (var part in parts) Assert.Contains(part, shown);
	}

	/// <summary>
	/// Escaping makes characters such as '?' and '.' in URLs match literally. The result is the
	/// number of non-overlapping matches logged so far in this test.
	/// </summary>
	int Count(string logged) { return Regex.Matches(output.ToString(), Regex.Escape(logged)).Count; }

	/// <summary>
	/// FindAny gives access to the object itself rather than its Show text. eulerAngles come back
	/// in the range 0 to 360, which the angle bounds below rely on.
	/// </summary>
	static Vector3 Angles(string name) { return Engine.FindAny(name).transform.rotation.eulerAngles; }

	[Fact]
	public void ChoosingALevelOpensGameplayOnThatLevel()
	{
		Level(2, "send Gameplay OkButtonClicked");
		Shows("LevelText", "text=\"Level 3\"");
		Assert.True(Active("Level3"));
		// No exception text may appear anywhere in the log of the whole run, not only after the
		// last step.
		Assert.DoesNotContain("Exception", output.ToString());
	}

	[Fact]
	public void MenuOpensWithLogoRatesEveryThirdOpenAndSetsTheHorseGalloping()
	{
		Assert.True(Active("Logo"));
		Assert.False(Active("MainMenuButtons"));
		// Sending mainbtnenabled swaps the logo for the menu buttons and sets the menu horse
		// galloping at speed 3.
		Play("send MainMenu mainbtnenabled");
		Assert.False(Active("Logo"));
		Assert.True(Active("MainMenuButtons"));
		Shows("CompetitorHorse", "Galloping=True, Forward=True, Stand=False, Speed=3.00");
		Assert.False(Active("RateUsDialog"));
		// Startup counts as the first opening, so the second Reopen gives the third opening, and
		// that one shows the rate dialog in place of the buttons.
		Reopen();
		Assert.False(Active("RateUsDialog"));
		Reopen();
		Assert.True(Active("RateUsDialog"));
		Assert.False(Active("MainMenuButtons"));
		// Coming home from a level loads scene 0 again. This time the logo is skipped and the
		// buttons show at once.
		Level(0, "send Gameplay HomeButtonClicked");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Active("Logo"));
		Assert.True(Active("MainMenuButtons"));
		// The trip home was the fourth opening, so two more Reopen calls reach the sixth, and the
		// dialog returns every third opening.
		Reopen();
		Reopen();
		Assert.True(Active("RateUsDialog"));
		Assert.False(Active("MainMenuButtons"));
	}

	[Fact]
	public void SlideshowShowsOneSlideAtATimeEverySixSeconds()
	{
		// Builds a four-character mask with one digit per slide, 1 where the slide is active, for
		// example "0100" for slide 2.
		string slides() { return string.Concat(Enumerable.Range(1, 4).Select(i => Active("Slide" + i) ? 1 : 0)); }
		Assert.Equal("1000", slides());
		// At 5.9 seconds the first slide is still showing. Another 0.2 seconds crosses the
		// six-second mark and moves to slide 2.
		Play("wait 5.9");
		Assert.Equal("1000", slides());
		Play("wait 0.2");
		Assert.Equal("0100", slides());
		// At 18.1 seconds the clock has passed two more boundaries, landing on slide 4. Six more
		// seconds wraps around to slide 1 after the fourth.
		Play("wait 12");
		Assert.Equal("0001", slides());
		Play("wait 6");
		Assert.Equal("1000", slides());
	}

	[Fact]
	public void RateUsLaterOnlyClosesAndLikeStopsTheDialogForGood()
	{
		Reopen();
		Reopen();
		// Later only hides the dialog. Nothing may be logged through OpenURL.
		Play("send MainMenu LaterButtonClicked");
		Assert.False(Active("RateUsDialog"));
		Assert.True(Active("MainMenuButtons"));
		Assert.Equal(0, Count("OpenURL"));
		// Three more openings bring the sixth, so the dialog is back after a Later.
		Reopen();
		Reopen();
		Reopen();
		// Like stores AlreadyRated as 1 and logs one store details URL. After that, the ninth
		// opening shows no dialog.
		Play("send MainMenu LikeButtonClicked");
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
		Assert.Equal(1, Count("OpenURL: market://details?id="));
		Assert.False(Active("RateUsDialog"));
		Assert.True(Active("MainMenuButtons"));
		Reopen();
		Reopen();
		Reopen();
		Assert.False(Active("RateUsDialog"));
	}

	[Fact]
	public void BackButtonOrQuitAsksToExitAndYesQuits()
	{
		// The Escape key opens the same exit dialog as the Quit button, and it also logs one
		// interstitial request.
		Play("key Escape");
		Assert.True(Active("ExitDialog"));
		Assert.False(Active("MainMenuButtons"));
		Assert.Equal(1, Count("GoogleMobileAds: interstitial requested"));
		Play("send MainMenu NoButtonClicked");
		Assert.False(Active("ExitDialog"));
		Assert.True(Active("MainMenuButtons"));
		Play("send MainMenu QuitButtonClicked");
		Assert.True(Active("ExitDialog"));
		Assert.False(Engine.Quitting);
		// Engine.Quitting stays false until Yes is chosen.
		Play("send MainMenu YesButtonClicked");
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void StoreButtonsOpenTheirLinks()
	{
		// Each button must log exactly one link: the publisher search from More Apps, and one
		// details link for each icon.
		Play("send MainMenu MoreAppsButtonClicked", "send MainMenu Icon1ButtonClicked", "send MainMenu Icon2ButtonClicked", "send MainMenu Icon3ButtonClicked");
		Assert.Equal(1, Count("OpenURL: market://search?q=pub:"));
		foreach (var app in new[] { "app1", "app2", "app3" }) Assert.Equal(1, Count("details?id=com.examplestudio." + app));
	}

	[Fact]
	public void SoundOffSilencesMenuLevelSelectionAndGameplayUntilOn()
	{
		// OFF ticks TickOff, stops MenuMusic and closes the settings dialog in one step.
		Play("send MainMenu SettingButtonClicked", "send MainMenu OFFButtonClicked");
		Assert.True(Active("TickOff"));
		Assert.False(Active("TickOn"));
		Assert.False(Active("MenuMusic"));
		Assert.False(Active("SoundDialog"));
		// The off state carries across scene loads: the level selection and gameplay sound objects
		// come up inactive.
		Play("send MainMenu PlayButtonClicked");
		Assert.False(Active("LevelSelectionSound"));
		Play("send LevelSelection LevelButtonClicked 0");
		Assert.False(Active("GPSound"));
		// Touching the rival horse fails level 1. With a 4.1 s wait, the fail sequence, which
		// takes about four seconds, must still reach its dialog with sound off.
		Play("send Gameplay OkButtonClicked", "touch Player1 CompetitorHorse", "wait 4.1");
		Assert.True(Active("GameFailDialog"));
		Play("send Gameplay HomeButtonClicked");
		// tigerdisabled completes level 1. The completion path must run to GameCompleteDialog
		// without logging an exception while sounds are silenced.
		Level(0, "send Gameplay OkButtonClicked", "send Gameplay tigerdisabled", "wait 4.1");
		Assert.False(Active("GameFailDialog"));
		Assert.True(Active("GameCompleteDialog"));
		Assert.DoesNotContain("Exception", output.ToString());
		// ON restores the tick and the menu music, and the next gameplay load plays GPSound again.
		Play("send Gameplay HomeButtonClicked", "send MainMenu SettingButtonClicked", "send MainMenu ONButtonClicked");
		Assert.True(Active("TickOn"));
		Assert.True(Active("MenuMusic"));
		Level(0);
		Assert.True(Active("GPSound"));
	}

	[Fact]
	public void LevelSelectionUnlocksStoresTheLevelAndLoadsGameplay()
	{
		// With three levels unlocked, the mask "0001" shows that only the fourth lock is still
		// active.
		PlayerPrefs.SetInt("totalLevels", 3);
		Play("send MainMenu PlayButtonClicked");
		Assert.Equal("0001", string.Concat(Enumerable.Range(1, 4).Select(i => Active("Lock" + i) ? 1 : 0)));
		// The test keeps this reference to the level selection objects and reads it again after
		// the button press, when gameplay has already loaded.
		var menu = Engine.Objects;
		// Button 1 stores CurrentLevel 1 and loads scene 2. Before that it disables the level
		// buttons, shows the loading image and logs one interstitial.
		Play("send LevelSelection LevelButtonClicked 1");
		Assert.All(menu.Where(o => o.name == "buttondisabled"), o => Assert.False(o.activeSelf));
		Assert.True(menu.First(o => o.name == "LoadingImage").activeSelf);
		Assert.Equal(1, Count("GoogleMobileAds: interstitial requested"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(2, Application.loadedLevel);
		Shows("LevelText", "text=\"Level 2\"");
		// Back from level selection loads scene 0 and shows the main menu.
		Play("send Gameplay HomeButtonClicked", "send MainMenu PlayButtonClicked", "send LevelSelection BackButtonClicked");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Active("MainMenu"));
	}

	[Fact]
	public void ScrollLevelSelectionStoresTheNextLevelAndAsksForItsScenes()
	{
		// Back from the scrolling selection loads scene 1, while the plain selection's Back loads
		// scene 0.
		Play("send LevelSelectionScroll BackButtonClicked");
		Assert.Equal(1, Application.loadedLevel);
		var menu = Engine.Objects;
		// Here button 4 stores CurrentLevel 5, one more than the index, whereas LevelSelection
		// stored the index as it is. It then enables the Loading image and asks for the
		// Environment Selection scene, which the host logs as empty.
		Play("send LevelSelectionScroll LevelButtonClicked 4");
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.True(menu.First(o => o.name == "Loading").GetComponent<UnityEngine.UI.Image>().enabled);
		Assert.Equal(1, Count("Scene 'Environment Selection' is empty here"));
	}

	[Fact]
	public void EachLevelStartsWithItsTextObjectiveAndObjects()
	{
		// Car is set to 1 before each load, because the saved car choice changes what levels
		// place. This way every level starts from the same choice.
		for (int i = 0; i < 10; i++)
		{
			PlayerPrefs.SetInt("Car", 1);
			Level(i);
			Shows("LevelText", "text=\"Level " + (i + 1) + "\"");
			// The pattern requires the objective text to begin with a word character, so an empty
			// objective fails.
			Assert.Matches("text=\"\\w", Host.Show("ObjectiveText"));
			// Exactly one of the ten Level roots is active, and it is the one numbered i + 1.
			Assert.Equal(Enumerable.Range(1, 10).Select(n => n == i + 1), Enumerable.Range(1, 10).Select(n => Active("Level" + n)));
			Play("send Gameplay HomeButtonClicked");
		}
		Assert.DoesNotContain("Exception", output.ToString());
	}

	[Fact]
	public void FirstLevelWakesInTheHouseAndNinthDancesInTheDisco()
	{
		Level(0);
		foreach (var name in new[] { "SleepingCam", "WakeUpButton", "House" }) Assert.True(Active(name));
		Assert.False(Active("Disco"));
		Play("send Gameplay HomeButtonClicked");
		// Index 8 is level 9, which swaps the house for the disco and its camera and enables the
		// disco sound.
		Level(8);
		Shows("DiscoSound", "enabled=True");
		Assert.True(Active("Disco"));
		Assert.True(Active("DancingCam"));
		Assert.False(Active("House"));
	}

	[Fact]
	public void SavedCarLevelsPlaceTheCarPrincessAndJaguar()
	{
		// With Car 2 saved, the expected placement changes per level. Levels 2 and 4 put the car
		// near x 200 and x 400, facing 180 and kinematic. Level 5 puts it at x 500, facing 90 and
		// free, with the camera on the jaguar's head. Level 10 puts it at x 1020, facing 0.
		PlayerPrefs.SetInt("Car", 2);
		Level(1);
		Shows("Car2", "position (200.00, 1.50, 10.00), rotation (0.00, 180.00, 0.00)", "isKinematic=True");
		Assert.False(Active("Car2Part7"));
		Shows("Princess", "position (207.00, 2.00, 10.00)");
		Assert.True(Active("Jaguar"));
		Assert.False(Active("JaguarCage"));
		Play("send Gameplay HomeButtonClicked");
		Level(3);
		Shows("Car2", "position (400.00, 1.00, 10.00), rotation (0.00, 180.00, 0.00)", "isKinematic=True");
		Shows("Princess", "position (393.00, 2.00, 10.00)");
		Play("send Gameplay HomeButtonClicked");
		Level(4);
		Shows("Car2", "position (500.00, 2.00, 10.00), rotation (0.00, 90.00, 0.00)", "isKinematic=False");
		Shows("Princess", "position (480.00, 1.00, 60.00)");
		Shows("Jaguar", "position (480.00, 1.00, 62.00)");
		Shows("MainCam", "target=JaguarHead");
		Play("send Gameplay HomeButtonClicked");
		Level(9);
		Shows("Car2", "position (1020.00, 1.00, 60.00), rotation (0.00, 0.00, 0.00)", "isKinematic=True");
		Shows("Princess", "position (1017.00, 2.00, 60.00)");
	}

	[Fact]
	public void ArrowsPointAtTheTargetOfTheLevelBeingPlayed()
	{
		PlayerPrefs.SetInt("Car", 1);
		// The array is indexed by level minus one. A null entry means the arrows have no target in
		// levels 5, 7 and 9, and the ?. in the check turns that into a null name.
		var targets = new[] { "Level1Point2", "Level2Point2", "Level3Point1", "Level4Point2", null, "Level6Point2", null, "Level8Point2", null, "Level10Point1" };
		for (int i = 0; i < 10; i++)
		{
			Level(i);
			// All five car arrows of a level must share the same target.
			Assert.All(Enumerable.Range(1, 5), n => Assert.Equal(targets[i], Engine.FindAny("Car" + n + "Arrow").GetComponent<lookatScript>().Target?.name));
			Play("send Gameplay HomeButtonClicked");
		}
	}

	[Fact]
	public void ObjectiveOkStartsTheGameAndStopsTheCagedJaguarOnlyInLevels3And4()
	{
		// Ok hides the objective dialog, shows the pause button and joystick, and sets the static
		// isGameStarted. In level 3 it also leaves the jaguar's Animator and splineMove disabled,
		// while level 1 has both enabled.
		Level(2, "send Gameplay OkButtonClicked");
		Assert.False(Active("ObjectiveDialog"));
		Assert.False(Active("OkButton"));
		Assert.True(Active("PauseButton"));
		Assert.True(Active("Joystick"));
		Assert.True(GameplayScript.isGameStarted);
		Shows("Jaguar", "Animator: enabled=False", "splineMove: enabled=False");
		Play("send Gameplay HomeButtonClicked");
		Level(0, "send Gameplay OkButtonClicked");
		Shows("Jaguar", "Animator: enabled=True", "splineMove: enabled=True");
	}

	[Fact]
	public void WakingUpSwapsTheSleepingGirlForThePlayerBehindTheBlackScreen()
	{
		// Waking up runs on a timer. The black image shows at once. At 0.9 s the sleeping girl is
		// still present. By 1.1 s the sleeping girl, house, button and camera are gone, and
		// Player1 and the joystick are active with the camera following Player1. At 2.1 s the
		// black image clears.
		Level(0, "send Gameplay OkButtonClicked", "send Gameplay WakeUpBtnClicked");
		Assert.True(Active("BlackImage"));
		Play("wait 0.9");
		Assert.True(Active("SleepingGirl"));
		Play("wait 0.2");
		foreach (var name in new[] { "SleepingGirl", "House", "WakeUpButton", "SleepingCam" }) Assert.False(Active(name));
		Assert.True(Active("Player1"));
		Assert.True(Active("Joystick"));
		Shows("MainCam", "target=Player1");
		Assert.True(Active("BlackImage"));
		Play("wait 1");
		Assert.False(Active("BlackImage"));
	}

	[Fact]
	public void TouchingGateFoodAndCarSpots()
	{
		Level(0, "send Gameplay OkButtonClicked", "touch Player1 Gate");
		Shows("Gate", "Animator: enabled=True");
		// Food hands control to the princess's feeding: Player1 is hidden and the camera moves to
		// PrincessFood.
		Play("touch Player1 Food");
		Assert.True(Active("PrincessFood"));
		Assert.True(Active("FoodPlate"));
		Assert.False(Active("Player1"));
		Shows("MainCam", "target=PrincessFood");
		Play("send Gameplay HomeButtonClicked");
		PlayerPrefs.SetInt("Car", 1);
		Level(3, "send Gameplay OkButtonClicked");
		// The stick is pushed off centre first, so the test can see that entering a car zeroes
		// both axes and moves the stick back to (120, 120).
		SimpleJoystick.HorizintalAxis.Value = SimpleJoystick.VerticalAxis.Value = 0.5f;
		SimpleJoystick._stickTransform.anchoredPosition = new Vector2(1, 1);
		// Touching the object named 3 enters Car3. The test expects it to hide Player1, the
		// trigger, the joystick and, in level 4, the jaguar, to switch on the car camera, input,
		// buttons and arrow, and to save Car as 3.
		Play("touch Player1 3");
		Assert.False(Active("Player1"));
		Assert.False(Active("3"));
		Assert.False(Active("Jaguar"));
		Assert.False(Active("Joystick"));
		Assert.True(Active("CarButtons"));
		Assert.True(Active("Car3Arrow"));
		Shows("CarCam", "active", "target=Car3");
		Shows("CarInput", "target=Car3");
		Shows("Car3", "isKinematic=False", "VehicleController: enabled=True");
		Assert.Equal(0, SimpleJoystick.HorizintalAxis.Value + SimpleJoystick.VerticalAxis.Value);
		Assert.Equal("(120.00, 120.00)", SimpleJoystick._stickTransform.anchoredPosition.ToString());
		Assert.Equal(3, PlayerPrefs.GetInt("Car"));
	}

	[Fact]
	public void CarOutsideLevel4LeavesTheJaguar()
	{
		// Entering car 5 in level 1 leaves the jaguar shown, but still saves Car as 5.
		Level(0, "send Gameplay OkButtonClicked", "touch Player1 5");
		Assert.True(Active("Jaguar"));
		Assert.Equal(5, PlayerPrefs.GetInt("Car"));
	}

	[Fact]
	public void ObjectiveArrowTurnsToItsTargetAsTheCarMoves()
	{
		Level(0, "send Gameplay OkButtonClicked", "touch Player1 1");
		// The yaw is compared to one decimal place. Moving the car and running one 0.02 s step
		// must re-aim the arrow, and the reset through the watch-video path must re-aim it again
		// from the checkpoint at the origin.
		Assert.Equal(65.22, Angles("Car1Arrow").y, 1);
		Engine.FindAny("Car1").transform.position = new Vector3(120, 0, 0);
		Play("wait 0.02");
		Assert.Equal(0, Angles("Car1Arrow").y, 1);
		RsetScript.chkPointP = Vector3.zero;
		Play("send Car1 reset", "send ResetDialog watchvideobtn", "wait 0.1");
		Assert.Equal(63.43, Angles("Car1Arrow").y, 1);
	}

	[Fact]
	public void PetShopTalkHandsOverAndTheSecondPrincessOkFreesTheJaguar()
	{
		// The pet shop exchange alternates between the two dialogs: dealer, princess, dealer,
		// princess. The first round sets both lines of text. The second princess Ok closes the
		// talk, swaps the cage for the free jaguar and enables LevelEnd.
		Level(2, "send Gameplay OkButtonClicked", "touch Player1 PickTiger");
		Assert.True(Active("DealerDialog"));
		Assert.False(Active("Joystick"));
		Play("send Player1 DealerOkBtn");
		Assert.True(Active("PrincessDialog"));
		Assert.False(Active("DealerDialog"));
		Shows("DealerText", "Sure! what kind of breed do you like to have?");
		Play("send Player1 PrincessOkBtn");
		Assert.True(Active("DealerDialog"));
		Assert.False(Active("PrincessDialog"));
		Shows("PrincessText", "i like jaguar one. give me one.");
		Play("send Player1 DealerOkBtn", "send Player1 PrincessOkBtn");
		Assert.False(Active("DealerDialog"));
		Assert.True(Active("Jaguar"));
		Assert.False(Active("JaguarCage"));
		Shows("LevelEnd", "enabled=True");
	}

	[Fact]
	public void HorseRaceCountsDownAndTheFinishWinsButTheRivalFails()
	{
		PlayerPrefs.SetInt("Car", 1);
		// Entering the race fades to black. After 1 s the player is placed at (50, 0, 195.5)
		// facing 270, and the counter starts animating. After 2 s the black image is gone.
		Level(1, "send Gameplay OkButtonClicked", "touch Player1 HorseRace");
		Assert.True(Active("BlackImage"));
		Assert.False(Active("HorseRace"));
		Play("wait 1");
		Shows("Player1", "position (50.00, 0.00, 195.50), rotation (0.00, 270.00, 0.00)");
		Shows("CounterText", "active", "Animator: enabled=True");
		Play("wait 1");
		Assert.False(Active("BlackImage"));
		// Each counter event writes its own text. Go also hides the counter, shows the finish
		// trigger and sets the rival horse running along its spline.
		Play("send CounterText Two");
		Shows("CounterText", "text=\"2\"");
		Play("send CounterText One");
		Shows("CounterText", "text=\"1\"");
		Play("send CounterText Go");
		Shows("CounterText", "inactive", "text=\"Go...\"");
		Assert.True(Active("RaceComplete"));
		Shows("CompetitorHorse", "splineMove: enabled=True", "Galloping=True, Forward=True, Stand=False, Speed=3.00");
		// Reaching the finish ends the level and hides the pause button. Touching the rival
		// afterwards still enables LevelFailed.
		Play("touch Player1 RaceComplete");
		Shows("LevelEnd", "enabled=True");
		Assert.False(Active("PauseButton"));
		Play("touch Player1 CompetitorHorse");
		Shows("LevelFailed", "enabled=True");
	}

	[Fact]
	public void TigerGetsItsControllerStopsAndCompletesTheLevel()
	{
		PlayerPrefs.SetInt("Car", 1);
		// In level 5, tigerdisabled gives the jaguar the Tiger controller, stops its spline, and
		// completes the level.
		Level(4, "send Gameplay OkButtonClicked", "send Gameplay tigerdisabled");
		Shows("Jaguar", "controller=Tiger", "splineMove: enabled=False");
		Shows("LevelEnd", "enabled=True");
		Assert.False(Active("PauseButton"));
	}

	[Fact]
	public void LevelCompleteShowsTheRewardAdvancesAndUnlocksTheNextLevel()
	{
		// coinscore is static, so the reward shown at the end can be set before the level starts.
		playercontroller.coinscore = 7;
		Level(0, "send Gameplay OkButtonClicked", "send Gameplay tigerdisabled");
		// Earlier steps already requested ads, so the count is taken first and compared as a
		// difference.
		int ads = Count("interstitial requested");
		// The sequence runs like this: LevelEnd shows until about 2 s, then hides with one more
		// interstitial. At 3 s the please-wait text and spinner appear. At 4 s the dialog opens
		// with reward 7, and the gameplay sound gives way to the complete sound.
		Play("wait 1.9");
		Shows("LevelEnd", "enabled=True");
		Play("wait 0.2");
		Shows("LevelEnd", "enabled=False");
		Assert.Equal(ads + 1, Count("interstitial requested"));
		Play("wait 1");
		Shows("please wait", "enabled=True");
		Assert.True(Active("Spinner"));
		Assert.False(Active("GameCompleteDialog"));
		Play("wait 1");
		Assert.True(Active("GameCompleteDialog"));
		Shows("please wait", "enabled=False");
		Shows("RewardText", "text=\"7\"");
		Shows("GPSound", "isPlaying=False");
		Shows("LevelCompleteSound", "isPlaying=True");
		// Finishing level 1 with the default prefs stores CurrentLevel 1 and raises totalLevels to
		// 2.
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("totalLevels"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothing()
	{
		PlayerPrefs.SetInt("totalLevels", 3);
		// With three levels already unlocked, finishing level 1 leaves totalLevels at 3.
		Level(0, "send Gameplay OkButtonClicked", "send Gameplay tigerdisabled", "wait 4");
		Assert.True(Active("GameCompleteDialog"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(3, PlayerPrefs.GetInt("totalLevels"));
	}

	[Fact]
	public void LevelFailShowsTheFailDialogInSteps()
	{
		// The fail path uses the same steps as completion: LevelFailed until about 2 s,
		// please-wait at 3 s, and at 4 s the fail dialog with its sound, while gameplay music
		// stops.
		Level(0, "send Gameplay OkButtonClicked", "touch Player1 CompetitorHorse");
		Shows("LevelFailed", "enabled=True");
		Play("wait 2.1");
		Shows("LevelFailed", "enabled=False");
		Play("wait 1");
		Shows("please wait", "enabled=True");
		Play("wait 1");
		Assert.True(Active("GameFailDialog"));
		Assert.False(Active("GameCompleteDialog"));
		Shows("LevelFailsound", "isPlaying=True");
		Shows("GPSound", "isPlaying=False");
	}

	[Fact]
	public void TimerRunsOnceExerciseAndGameStartedStopsWhilePausedAndFailsOnceAtZero()
	{
		// Touching JumpingJack before Ok leaves the time text empty. Once the game is started, one
		// second brings the clock to 0 : 58.
		Level(0, "touch Player1 JumpingJack", "wait 1");
		Shows("TimeText", "text=\"\"");
		Play("send Gameplay OkButtonClicked", "wait 1");
		Shows("TimeText", "text=\"0 : 58\"");
		// Pausing holds the clock, since five seconds pass with no change.
		Play("send Gameplay PauseButtonClicked", "wait 5");
		Shows("TimeText", "text=\"0 : 58\"");
		Play("send Gameplay ResumeButtonClicked", "wait 53");
		// After 53 more seconds only the prefix "0 : 0" is checked, which leaves the remaining
		// seconds digit open. The fail has not happened yet.
		Shows("TimeText", "text=\"0 : 0");
		int ads = Count("interstitial requested");
		Assert.False(Active("GameFailDialog"));
		// Running past zero opens the fail dialog and adds exactly one interstitial request.
		Play("wait 6");
		Assert.True(Active("GameFailDialog"));
		Assert.Equal(ads + 1, Count("interstitial requested"));
	}

	[Fact]
	public void PauseAlternatesAdsAndResumeRestartAndHomeLeaveIt()
	{
		// The first pause sets timeScale to 0 and takes the Unity ad branch. The two interstitial
		// requests counted here are the one from level selection and the one from the pause.
		Level(0, "send Gameplay OkButtonClicked", "send Gameplay pausebuttonclicked");
		Assert.True(Active("PauseDialog"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Count("Call to unity ad"));
		Assert.Equal(2, Count("interstitial requested"));
		Play("send Gameplay ResumeButtonClicked");
		Assert.False(Active("PauseDialog"));
		Assert.Equal(1, Time.timeScale);
		// The second pause takes the other ad branch. Its interstitial request is logged only
		// after Resume and about another second of game time, which is why the 2 s wait while
		// paused adds nothing.
		Play("send Gameplay pausebuttonclicked", "wait 2");
		Assert.Equal(1, Count("Call to chartboost ad"));
		Assert.Equal(0, Count("Chartboost: interstitial requested"));
		Play("send Gameplay ResumeButtonClicked", "wait 1.1");
		Assert.Equal(1, Count("Chartboost: interstitial requested"));
		// Restart reloads the level, so "currentlevel=0" is logged for a second time. It also
		// restores timeScale and reopens the objective dialog.
		Play("send Gameplay PauseButtonClicked", "send Gameplay RestartButtonClicked");
		Assert.Equal(2, Count("currentlevel=0"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("ObjectiveDialog"));
		// Home stores main as 1 and loads scene 0.
		Play("send Gameplay HomeButtonClicked");
		Assert.Equal(1, PlayerPrefs.GetInt("main"));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ControlOptionsSetTicksControlsAndTheStoredChoice()
	{
		// Builds a mask of the three ticks followed by the steering wheel and the two buttons, for
		// example "010100" for steering.
		string ticks() { return string.Concat(new[] { "ButtonsTick", "SteeringTick", "TiltTick", "Steering", "LeftButton", "RightButton" }.Select(n => Active(n) ? 1 : 0)); }
		// The stored Controls values are Steering 1, Buttons 2 and Tilt 3.
		Level(0, "send Gameplay SteeringOptionClicked");
		Assert.Equal("010100", ticks());
		Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
		Play("send Gameplay TiltOptionClicked");
		Assert.Equal("001000", ticks());
		Assert.Equal(3, PlayerPrefs.GetInt("Controls"));
		Play("send Gameplay ButtonsOptionClicked");
		Assert.Equal("100011", ticks());
		Assert.Equal(2, PlayerPrefs.GetInt("Controls"));
		// After a restart, the tilt tick is restored from the stored choice.
		Play("send Gameplay TiltOptionClicked", "send Gameplay RestartButtonClicked");
		Assert.Equal("001", ticks().Substring(0, 3));
	}

	[Theory]
	[InlineData("PushUp", "Exerciser", "speed=1.00, controller=PushUp", "", true)]
	[InlineData("FrontRaise", "Exerciser", "speed=0.20, controller=FrontRaise", "Dumbbell1 Dumbbell2", true)]
	[InlineData("SitUp", "Exerciser", "speed=1.00, controller=Situps", "", true)]
	[InlineData("HighPull", "Exerciser", "speed=0.20, controller=HighPull", "Rod", true)]
	[InlineData("BicepsCurl", "Exerciser", "speed=0.20, controller=BicepCurl", "Dumbbell1 Dumbbell2", true)]
	[InlineData("Squats", "Exerciser", "speed=0.20, controller=Squats", "", true)]
	[InlineData("WarmUp", "Exerciser", "speed=1.00, controller=WarmUp", "", false)]
	[InlineData("Treadmil", "TreadmillRunner", "", "", false)]
	[InlineData("PunchingBag", "Boxer", "", "", false)]
	[InlineData("JumpingJack", "Exerciser", "speed=0.20, controller=JumpingJack", "", true)]
	[InlineData("BicycleCrunches", "Exerciser", "speed=1.00, controller=Bicycle", "", true)]
	[InlineData("Clean & Jerk", "Exerciser", "speed=0.20, controller=CleanJerk", "DumbbellRod", false)]
	[InlineData("OverHead Squats", "Exerciser", "speed=0.20, controller=OverHeadSquats", "OverHeadRod", true)]
	public void ExerciseTriggerSwapsThePlayerForItsModel(string tag, string model, string animator, string props, bool timed)
	{
		// Each trigger hides itself, Player1 and the joystick, and activates its model with the
		// animator speed and controller given in the data. An empty animator string matches any
		// Show text.
		Level(0, "send Gameplay OkButtonClicked", "touch Player1 " + tag);
		foreach (var gone in new[] { tag, "Player1", "Joystick" }) Assert.False(Active(gone));
		Shows(model, "active", animator);
		// RemoveEmptyEntries turns an empty props string into no items, so exercises without props
		// check nothing here.
		Assert.All(props.Split(' ', StringSplitOptions.RemoveEmptyEntries), prop => Assert.True(Active(prop)));
		// For timed exercises, the buttons, the time bar and the static IsTimeStarted must all be
		// on. For the others, at least one of the three is off.
		Assert.Equal(timed, Active("ExerciseButtons") && Active("TimeBar") && PlayerAnimationsHandler.IsTimeStarted);
		Shows("ScoreText", "enabled=" + timed);
	}

	[Fact]
	public void TreadmillRunsPunchingBagDropsAndJumpingJacksSetTheClock()
	{
		Level(0, "touch Player1 Treadmil", "wait 1");
		// One second on the treadmill scrolls the belt texture offset to about 0.5.
		Assert.InRange(Engine.FindAny("Treadmill").GetComponent<Renderer>().material.mainTextureOffset.y, 0.4f, 0.6f);
		Play("send Gameplay HomeButtonClicked");
		Level(0, "touch Player1 PunchingBag");
		Shows("Boxer", "position (8.00, 0.30, 8.00)");
		Play("send Gameplay HomeButtonClicked");
		// When the game has started before the touch, JumpingJack sets the clock to 0 : 59 at
		// once.
		Level(0, "send Gameplay OkButtonClicked", "touch Player1 JumpingJack");
		Shows("TimeText", "text=\"0 : 59\"");
		Play("send Gameplay HomeButtonClicked");
		Level(0, "touch Player1 WarmUp");
		// WarmUp makes Player1's Rigidbody kinematic, even though WarmUp is untimed.
		Assert.True(Engine.FindAny("Player1").GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void SpeedButtonsPlayFastForAFifthOfASecond()
	{
		// Squats play at speed 0.2. The fast button raises this to 1.0 and swaps the visible speed
		// button.
		Level(0, "send Gameplay OkButtonClicked", "touch Player1 Squats", "send ExerciseButtons FastAndSlowAnimBtnDown");
		Shows("Exerciser", "speed=1.00");
		Assert.False(Active("SpeedButton1"));
		Assert.True(Active("SpeedButton2"));
		// After 0.3 s the speed is back at 0.2, while the second button stays shown until the
		// other handler runs.
		Play("wait 0.3");
		Shows("Exerciser", "speed=0.20");
		Play("send ExerciseButtons FastAndSlowAnimBtnDown1");
		Shows("Exerciser", "speed=1.00");
		Assert.True(Active("SpeedButton1"));
		Assert.False(Active("SpeedButton2"));
	}

	[Fact]
	public void VehicleResetWatchVideoMovesTheCarToTheCheckpointAndNoFails()
	{
		// The checkpoint is static and is set before the level loads.
		RsetScript.chkPointP = new Vector3(1, 2, 3);
		// Reset opens the dialog and makes the car kinematic.
		Level(0, "send Gameplay OkButtonClicked", "send Car1 reset");
		Assert.True(Active("ResetDialog"));
		Shows("Car1", "isKinematic=True");
		// Watch video logs one Show call, moves the car to the checkpoint, and releases it 0.1 s
		// later.
		Play("send ResetDialog watchvideobtn");
		Assert.Equal(1, Count("Advertisement.Show"));
		Assert.False(Active("ResetDialog"));
		Shows("Car1", "position (1.00, 2.00, 3.00)", "isKinematic=True");
		Play("wait 0.1");
		Shows("Car1", "isKinematic=False");
		// No closes the dialog without freezing the car and fails the level.
		Play("send Car1 reset", "send ResetDialog NoBtnClicked");
		Assert.False(Active("ResetDialog"));
		Shows("Car1", "isKinematic=False");
		Shows("LevelFailed", "enabled=True");
	}

	[Fact]
	public void ScreenshotKeyWritesNumberedImagesAndKeepsTheCount()
	{
		// Each F press writes the next numbered PNG to the working directory. The counter is kept
		// in the ImageName pref, so it survives the restart and reaches 3.
		Level(0, "key F", "key F");
		Assert.True(File.Exists("Image1.png") && File.Exists("Image2.png"));
		Play("send Gameplay RestartButtonClicked", "key F");
		Assert.True(File.Exists("Image3.png"));
		Assert.Equal(3, PlayerPrefs.GetInt("ImageName"));
		// The images are removed so they don't collect across runs.
		foreach (var n in new[] { 1, 2, 3 }) File.Delete("Image" + n + ".png");
	}

	[Fact]
	public void BallButtonsPushAlongZAndTurnAboutXWhileHeld()
	{
		// Holding both buttons for one second gives a velocity of 10.40 along z and 20.40 degrees
		// about x.
		Level(0, "send BallButtons forwardButtonDown", "send BallButtons rightButtonDown", "wait 1");
		Shows("Ball", "velocity=(0.00, 0.00, 10.40)", "rotation (20.40, 0.00, 0.00)");
		// After release, another second leaves the velocity as it was and adds only 0.40 degrees.
		Play("send BallButtons forwardButtonUp", "send BallButtons rightButtonUp", "wait 1");
		Shows("Ball", "velocity=(0.00, 0.00, 10.40)", "rotation (20.80, 0.00, 0.00)");
	}

	[Fact]
	public void BusTurnsPanelSwingsWithinItsAngleAndPoliceLightsTakeTurns()
	{
		Level(0);
		float bus = Angles("Bus").z, lowest = 360, highest = 0;
		Play("wait 0.5");
		// The bus turns 90 degrees about z in half a second.
		Assert.Equal(90, Angles("Bus").z - bus, 1);
		bool blue = false, red = false;
		// Samples 150 steps of 0.02 s, three seconds in all. Because eulerAngles wrap, a panel
		// swinging below zero would read near 360 and break the upper bound of 60.
		for (int i = 0; i < 150; i++)
		{
			Play("wait 0.02");
			float yaw = Angles("RotatingPanel").y;
			lowest = Math.Min(lowest, yaw);
			highest = Math.Max(highest, yaw);
			bool blueOn = Engine.FindAny("BlueLight").GetComponent<LensFlare>().enabled, redOn = Engine.FindAny("RedLight").GetComponent<LensFlare>().enabled;
			// The two lights are never on together, yet each is seen on at least once.
			Assert.False(blueOn && redOn);
			blue |= blueOn;
			red |= redOn;
		}
		Assert.InRange(lowest, 0, 1);
		Assert.InRange(highest, 19, 60);
		Assert.True(blue && red);
	}
}
