// The host's scenes, built in code as the editor would have saved them: the objects that the
// scripts find by name or are handed in their fields (names as in shared/DESIGN.md).
using System.Linq;
using CnControls;
using EVP;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

/// <summary>
/// Each method builds one scene while Engine is building, so no script wakes until the host calls
/// Engine.Loaded; fields are wired by hand where scripts expect references.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order fixes level indices: 0 is MainMenu 1, 1 MainMenu, 2 Gameplay.
	/// </summary>
	public static readonly string[] Names = { "MainMenu 1", "MainMenu", "Gameplay" };

	static GameObject Obj(string name, bool active = true, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var o = new GameObject(name);
		// Parent is set before position, so the given coordinates are world ones; with unrotated
		// parents the local offset is just the difference.
		o.transform.parent = parent?.transform;
		o.transform.position = new Vector3(x, y, z);
		// Activating here calls Engine.Wake, which does nothing while a scene is being built.
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Every call makes a new object holding just that one component.
	/// </summary>
	static T Add<T>(string name, bool active = true, GameObject parent = null) where T : Component, new()
	{
		return Obj(name, active, parent).AddComponent<T>();
	}

	static GameObject Sound(string name, bool playing = false)
	{
		var source = Add<AudioSource>(name);
		if (playing) source.Play();
		return source.gameObject;
	}

	static T Off<T>(T part) where T : Behaviour
	{
		part.enabled = false;
		return part;
	}

	static Text Label(string name, string text = "", bool enabled = true)
	{
		var label = Add<Text>(name);
		label.text = text;
		label.enabled = enabled;
		return label;
	}

	/// <summary>
	/// A controller carries nothing but its name, which Show prints so animation changes can be
	/// seen.
	/// </summary>
	static RuntimeAnimatorController Controller(string name) { return new RuntimeAnimatorController { name = name }; }

	public static void Menu()
	{
		var menu = Obj("MainMenu");
		// Both menu scripts sit on one object, so a send to MainMenu reaches either.
		var script = menu.AddComponent<MainMenuScriptNew>();
		var slides = menu.AddComponent<MainMenuAnimationScript>();
		// Only the first slide starts visible.
		slides.img1 = Obj("Slide1", true, menu);
		slides.img2 = Obj("Slide2", false, menu);
		slides.img3 = Obj("Slide3", false, menu);
		slides.img4 = Obj("Slide4", false, menu);
		script.MainMenuButtons = Obj("MainMenuButtons");
		script.logo = Obj("Logo");
		script.RateUsDialog = Obj("RateUsDialog", false);
		script.ExitDialog = Obj("ExitDialog", false);
		script.SoundDialog = Obj("SoundDialog", false);
		// Index 0 is the on tick and starts shown; index 1 is the off tick.
		script.tick = new[] { Obj("TickOn"), Obj("TickOff", false) };
		script.mainmenuesound = Sound("MenuMusic", true);
		script.CompetitorHorse = Obj("CompetitorHorse");
		script.CompetitorHorse.AddComponent<HorseController>();
		script.CompetitorHorse.AddComponent<Animator>().runtimeAnimatorController = Controller("Horse");
		script.LevelSelection = Obj("LevelSelection", false);
		var levels = script.LevelSelection.AddComponent<LevelSelectionScript>();
		levels.Stars = new GameObject[0];
		levels.Locks = Obj("Locks", true, script.LevelSelection);
		for (int i = 1; i <= 10; i++) Obj("Lock" + i, true, levels.Locks);
		// Three objects share the name buttondisabled, so looking one up by name yields the first.
		levels.buttondisabled = Enumerable.Range(0, 3).Select(i => Obj("buttondisabled", true, script.LevelSelection)).ToArray();
		levels.sound = Sound("LevelSelectionSound", true);
		// Moved under LevelSelection after creation; both sit at the origin, so its position
		// stays, and it is inactive in the hierarchy until LevelSelection is shown.
		levels.sound.transform.parent = script.LevelSelection.transform;
		levels.loadingscreenscript = Add<LoadingScreen>("LoadingScreen", true, script.LevelSelection);
		// The image starts hidden; LoadingScreen.loadingscreen shows it before asking for
		// Gameplay.
		levels.loadingscreenscript.LoadingImage = Obj("LoadingImage", false, levels.loadingscreenscript.gameObject);
		levels.logo = script.logo;
		levels.mainbtn = script.MainMenuButtons;
		Add<LevelSelectionScriptScroll>("LevelSelectionScroll");
		Off(Add<Image>("Loading"));
		Sound("buttonclick");
		Add<GoogleMobileAdsDemoScript>("Ads");
	}

	public static void Gameplay()
	{
		var gameplay = Obj("Gameplay");
		// Five scripts share the Gameplay object, so a send to Gameplay calls the named method on
		// each one that has it.
		var game = gameplay.AddComponent<GameplayScript>();
		var pause = gameplay.AddComponent<PauseMenuScript>();
		var objective = gameplay.AddComponent<ObjectiveDialogScript>();
		var handler = gameplay.AddComponent<PlayerHandler>();
		gameplay.AddComponent<ScreenShotScript>();

		objective.ObjectiveDialog = Obj("ObjectiveDialog");
		objective.ok = Obj("OkButton");
		game.leveltext = Label("LevelText");
		game.objectivetext = Label("ObjectiveText");
		game.TimeText = Label("TimeText");
		var joystick = Obj("Joystick");
		// SimpleJoystick's Awake reads this RectTransform; since Awake waits for Engine.Loaded,
		// the knob's start position of (120, 120) is there in time.
		joystick.AddComponent<RectTransform>().anchoredPosition = new Vector2(120, 120);
		joystick.AddComponent<SimpleJoystick>();
		game.GameButtons = new[] { Obj("PauseButton"), joystick };
		game.pausedialouge = pause.PauseDialog = Obj("PauseDialog", false);
		pause.buttonsTick = Obj("ButtonsTick");
		pause.steeringTick = Obj("SteeringTick");
		pause.TiltTick = Obj("TiltTick");
		pause.LeftButton = Obj("LeftButton");
		pause.RightButton = Obj("RightButton");
		pause.Steering = Obj("Steering");
		game.GameCompleteDialog = Obj("GameCompleteDialog", false);
		game.GameFailDialog = Obj("GameFailDialog", false);
		game.RewardText = Label("RewardText");
		game.GPsound = Sound("GPSound", true);
		game.discoSound = Sound("DiscoSound");
		game.discoSound.GetComponent<AudioSource>().enabled = false;
		Sound("LevelFailsound");
		Sound("LevelCompleteSound");
		Sound("buttonclick");
		Label("LevelFailed", "Level Failed", false);
		Label("LevelEnd", "Level Complete", false);
		// The spinner is an inactive child of please wait, whose Image starts disabled.
		Obj("Spinner", false, Off(Add<Image>("please wait")).gameObject);

		var levels = Obj("Levels");
		// Level1 to Level10, all inactive under Levels, each with two points placed by number:
		// Level3 has Point1 at (300, 2, 10) and Point2 at (320, 2, 60).
		game.Levels = Enumerable.Range(1, 10).Select(i =>
		{
			var level = Obj("Level" + i, false, levels);
			Obj("Level" + i + "Point1", true, level, 100 * i, 2, 10);
			Obj("Level" + i + "Point2", true, level, 100 * i + 20, 2, 60);
			return level;
		}).ToArray();

		// Car1 to Car5 stand at x = -10 to -50, each kinematic, with seven parts and an inactive
		// arrow 3 units up; one array serves three scripts.
		game.vehicles = handler.vehicle = Enumerable.Range(1, 5).Select(n =>
		{
			var car = Obj("Car" + n, true, null, -10 * n, 0, 0);
			car.AddComponent<Rigidbody>().isKinematic = true;
			car.AddComponent<VehicleController>();
			for (int i = 1; i <= 7; i++) Obj("Car" + n + "Part" + i, true, car, -10 * n, 0, 0);
			Obj("Car" + n + "Arrow", false, car, -10 * n, 3, 0).AddComponent<lookatScript>();
			return car;
		}).ToArray();
		// Only Car1 has the reset script; dialog and script refer to each other and to Car1.
		var reset = game.vehicles[0].AddComponent<RsetScript>();
		reset.ResetDialog = Obj("ResetDialog", false);
		reset.resdia = reset.ResetDialog.AddComponent<ResetDialogScript>();
		reset.resdia.resetdialog = reset.ResetDialog;
		reset.resdia.player = game.vehicles[0];
		reset.resdia.resetScript = reset;

		// The player is its own object with a Rigidbody, placed at (5, 0, 5) after creation.
		var pick = Add<Rigidbody>("Player1").gameObject.AddComponent<PickCarAndHorseScript>();
		var player = pick.gameObject;
		player.transform.position = new Vector3(5, 0, 5);
		pick.vehicle = game.vehicles;
		pick.Joystick = joystick;
		pick.CarCam = Add<VehicleCameraController>("CarCam", false).gameObject;
		pick.CarBtns = Obj("CarButtons", false);
		Add<VehicleStandardInput>("CarInput");
		reset.maincamera = handler.MainCam = Add<FreeLookCam>("MainCam").gameObject;
		game.sleepingCam = handler.SleepingCam = Obj("SleepingCam", false);
		game.Dancingcam = Obj("DancingCam", false);
		game.house = handler.house = Obj("House", false);
		game.Hotel = Obj("Hotel", false);
		game.disco = Obj("Disco", false);
		game.wakeupbtn = handler.WakeUpBtn = Obj("WakeUpButton", false);
		handler.BlackImage = Add<Image>("BlackImage", false);
		handler.Player1 = player;
		handler.Player2 = Obj("SleepingGirl", true, null, 2, 1, 2);
		game.princess = Obj("Princess", true, null, 3, 0, 3);
		pick.Jaguar = Obj("Jaguar", true, null, 20, 0, 20);
		pick.Jaguar.AddComponent<Animator>().runtimeAnimatorController = Controller("Jaguar");
		pick.Jaguar.AddComponent<splineMove>();
		// Obj takes world coordinates, so the head sits one unit above and ahead of the jaguar at
		// (20, 1, 21).
		Obj("JaguarHead", true, pick.Jaguar, 20, 1, 21);
		pick.JaguarCage = Obj("JaguarCage", true, null, 20, 0, 20);
		pick.PrincessDialog = Obj("PrincessDialog", false);
		pick.DealerDialog = Obj("DealerDialog", false);
		pick.Ptext = Label("PrincessText", "I want a pet.");
		pick.Dtext = Label("DealerText", "Welcome to the pet shop!");
		pick.princessFood = Obj("PrincessFood", false, null, 4, 1, 4);
		pick.FoodPlate = Obj("FoodPlate", false);
		game.tiger = Controller("Tiger");

		// Two HorseRaceScripts get the same fields: one on the player, one on the counter text,
		// which starts inactive and so wakes only when shown.
		var race = player.AddComponent<HorseRaceScript>();
		var counter = Label("CounterText").gameObject;
		counter.SetActive(false);
		Off(counter.AddComponent<Animator>()).runtimeAnimatorController = Controller("Counter");
		var countdown = counter.AddComponent<HorseRaceScript>();
		race.countertext = countdown.countertext = counter;
		race.CompetitorHorse = countdown.CompetitorHorse = Obj("CompetitorHorse", true, null, 50, 0, 200);
		race.CompetitorHorse.tag = "CompetitorHorse";
		race.CompetitorHorse.AddComponent<splineMove>().enabled = false;
		race.CompetitorHorse.AddComponent<HorseController>();
		race.CompetitorHorse.AddComponent<Animator>().runtimeAnimatorController = Controller("Horse");
		race.BlackImage = countdown.BlackImage = handler.BlackImage;

		// One trigger object per tag, each named as its tag; only RaceComplete starts inactive.
		foreach (var tag in new[] { "1", "2", "3", "4", "5", "Gate", "PickTiger", "Food", "HorseRace", "RaceComplete", "PushUp", "FrontRaise", "SitUp", "HighPull", "BicepsCurl", "Squats", "WarmUp", "Treadmil", "PunchingBag", "JumpingJack", "BicycleCrunches", "Clean & Jerk", "OverHead Squats" })
		{
			var trigger = Add<Collider>(tag, tag != "RaceComplete").gameObject;
			trigger.tag = tag;
		}
		// Gate is active, so GameObject.Find reaches it; its Animator starts disabled.
		Off(GameObject.Find("Gate").AddComponent<Animator>()).runtimeAnimatorController = Controller("Gate");
		// RaceComplete is inactive, which GameObject.Find skips, so FindAny is needed.
		race.RaceComplete = countdown.RaceComplete = Engine.FindAny("RaceComplete");

		var moves = player.AddComponent<PlayerAnimationsHandler>();
		// Each public RuntimeAnimatorController field gets a controller named after it without
		// IdleTo and Anim, so a field IdleToPushUpAnim would get PushUp.
		foreach (var field in typeof(PlayerAnimationsHandler).GetFields().Where(f => f.FieldType == typeof(RuntimeAnimatorController)))
			field.SetValue(moves, Controller(field.Name.Replace("IdleTo", "").Replace("Anim", "")));
		// The exerciser and treadmill runner start hidden, each with its own Animator.
		moves.Player2 = Add<Animator>("Exerciser", false).gameObject;
		moves.PlayerTreadmil = Add<Animator>("TreadmillRunner", false).gameObject;
		moves.PlayerPunchingBag = Obj("Boxer", false, null, 8, 1, 8);
		moves.PlayerPunchingBag.AddComponent<Animator>();
		moves.joystick = joystick;
		var speed = Add<AnimationSlowAndFast>("ExerciseButtons", false);
		speed.Player2 = moves.Player2;
		speed.btn1 = Obj("SpeedButton1", true, speed.gameObject);
		// Of the two speed buttons only the first starts shown, and their parent panel starts
		// inactive.
		speed.btn2 = Obj("SpeedButton2", false, speed.gameObject);
		moves.btns = speed.gameObject;
		moves.timeBar = Obj("TimeBar", false);
		moves.ScoreText = Label("ScoreText", "", false);
		moves.dumbul1 = Obj("Dumbbell1", false);
		moves.dumbul2 = Obj("Dumbbell2", false);
		moves.Rod = Obj("Rod", false);
		moves.DumbellRod = Obj("DumbbellRod", false);
		moves.OverHeadRod = Obj("OverHeadRod", false);
		// The belt script starts disabled, so the texture does not scroll until a script enables
		// it; its Update reads the Renderer added next.
		moves.treadmill = Off(Add<ExampleClass>("Treadmill")).gameObject;
		moves.treadmill.AddComponent<Renderer>();

		var ball = Add<Rigidbody>("Ball");
		var ballButtons = Add<BallMoveScript>("BallButtons");
		ballButtons.ball = ball;
		ballButtons.speed = 10;
		Add<BusRotation>("Bus").speed = 0.5f;
		var panel = Add<RotatingPanel>("RotatingPanel");
		panel.direction = 1;
		panel.angle = 60;
		var police = Add<LensFlayerHandlerScript>("PoliceCar");
		// Both lights are children of the police car and start disabled.
		police.car1BL = Off(Add<LensFlare>("BlueLight", true, police.gameObject));
		police.car1RL = Off(Add<LensFlare>("RedLight", true, police.gameObject));
		Add<GoogleMobileAdsDemoScript>("Ads");
	}
}
