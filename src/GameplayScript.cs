/*
 * Runs one level of the gameplay scene. Start reads the saved "CurrentLevel" index (0 to 9),
 * activates the matching Levels entry, places the chosen car, the princess and the Jaguar for it,
 * and sets the countdown. Update counts currentTime down while the player-animation timer has
 * started, a game is running and the pause menu is closed, and it opens the fail dialog at zero.
 * Level endings run through timed Invoke chains that show an ad, then a please-wait overlay, then
 * the fail or complete dialog. Completing a level also advances the saved level and the unlock
 * count. The public static flags isGameStarted, isGameComplete and istiger are reset in Start and
 * gate what Update does.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using ChartboostSDK;
public class GameplayScript : MonoBehaviour {
	public GameObject[] GameButtons;
	/// <summary>
	/// Must be true for the countdown to tick; this class only ever sets it to false.
	/// </summary>
	public static bool isGameStarted;
	/// <summary>
	/// Set by ShowGameOver and ShowGameComplete; once true, the zero-time branch in Update no
	/// longer matches, so the fail dialog opens only once.
	/// </summary>
	public static bool isGameComplete;
	public Text TimeText;
	/// <summary>
	/// Countdown length in seconds; every level branch in Start sets 6000, which ToMinuteSeconds
	/// shows as "100 : 00". An index outside 0–9 keeps the inspector value.
	/// </summary>
	public float LevelTime ;
	public float currentTime;
	public Text leveltext;
	public GameObject GameCompleteDialog;
	public GameObject GameFailDialog;
	public Text RewardText;
	public GameObject GPsound;
	public GameObject discoSound;
	public GameObject[] vehicles;
	public GameObject[] Levels;
	public GameObject pausedialouge;
	public GameObject sleepingCam;
	public GameObject Dancingcam;
	public GameObject house;
	public GameObject Hotel;
	public GameObject disco;
	public GameObject wakeupbtn;
	/// <summary>
	/// Reset to 0 in Start and increased by the coin score in ShowGameComplete.
	/// </summary>
	int cash;
	public GameObject car;
	public GameObject princess;
	public Text objectivetext;
	/// <summary>
	/// One-based car choice from the "Car" pref; vehicles is indexed with carselected - 1, so Car =
	/// 2 picks vehicles[1].
	/// </summary>
	int carselected;
	/// <summary>
	/// When true, Update switches the Jaguar's Animator and spline mover once and then clears it at
	/// the end of the frame, so it acts as a one-frame request.
	/// </summary>
	public static bool istiger;
	public RuntimeAnimatorController tiger;
	/// <summary>
	/// Zero-based level index; the "CurrentLevel" read here defaults to 0, which selects the first
	/// level.
	/// </summary>
	int currentLevel;
	// Use this for initialization
	void Start () {
		// Cleared so the countdown in Update stays idle until the timer is started again.
		PlayerAnimationsHandler.IsTimeStarted = false;
		currentLevel =  PlayerPrefs.GetInt("CurrentLevel");
		print("currentlevel="+currentLevel);
		GameObject env=Instantiate(Resources.Load("Env")as GameObject);
		istiger = false;
		cash = 0;
		isGameStarted = false;
		isGameComplete = false;
		HideGameButtons();
		if(MainMenuScriptNew.isSoundOff)
		{
			GPsound.SetActive (false);
		}
		else
		{
			GPsound.SetActive (true);
		}
		// By convention Levels[n].GetChild(0) is the spawn point and GetChild(1) the target given
		// to the lookatScript on child 7 of every vehicle; level 2 uses child 0 as target, and
		// level 9 uses child 1 as spawn and child 0 as target.
		if(currentLevel==0)
		{
			Levels [0].SetActive (true);
			leveltext.text = "Level 1";
			objectivetext.text = "WakeUp And Go To The Horse Race Track For Race.";
			sleepingCam.SetActive (true);
			wakeupbtn.SetActive (true);
			house.SetActive (true);
			LevelTime = 6000;
			for (int i = 0; i < vehicles.Length; i++) {
				vehicles [i].transform.GetChild (7).GetComponent<lookatScript> ().Target = Levels [0].transform.GetChild (1).gameObject;
			}
		}
		if(currentLevel==1)
		{
			Levels [1].SetActive (true);
			leveltext.text = "Level 2";
			carselected = PlayerPrefs.GetInt ("Car");
			car = vehicles [carselected - 1];
			// The car sits 0.5 below the spawn point and the princess 7 units along +x; the car is
			// made kinematic so physics does not move it while parked.
			car.transform.position=new Vector3(Levels [1].transform.GetChild (0).transform.position.x,Levels[1].transform.GetChild(0).transform.position.y-0.5f,Levels[1].transform.GetChild(0).transform.position.z);	
			car.GetComponent<Rigidbody> ().isKinematic = true;
			car.transform.GetChild (6).gameObject.SetActive (false);
			princess.transform.position=new Vector3(Levels [1].transform.GetChild (0).transform.position.x+7,Levels[1].transform.GetChild(0).transform.position.y,Levels[1].transform.GetChild(0).transform.position.z);
			car.transform.rotation=Quaternion.Euler (new Vector3 (0, 180, 0));
			FindObjectOfType<PickCarAndHorseScript> ().Jaguar.SetActive (true);
			FindObjectOfType<PickCarAndHorseScript> ().JaguarCage.SetActive (false);
			objectivetext.text = "Go to Court For Horse Race.";
			LevelTime = 6000;
			for (int i = 0; i < vehicles.Length; i++) {
				vehicles [i].transform.GetChild (7).GetComponent<lookatScript> ().Target = Levels [1].transform.GetChild (1).gameObject;
			}
		}
		if(currentLevel==2)
		{
			Levels [2].SetActive (true);
			leveltext.text = "Level 3";
			objectivetext.text = "Go To Pet Shop And Buy A Pet.";
			for (int i = 0; i < vehicles.Length; i++) {
				vehicles [i].transform.GetChild (7).GetComponent<lookatScript> ().Target = Levels [2].transform.GetChild (0).gameObject;
			}
			LevelTime = 6000;
		}
		if(currentLevel==3)
		{
			Levels [3].SetActive (true);
			leveltext.text = "Level 4";
			carselected = PlayerPrefs.GetInt ("Car");
			car = vehicles [carselected - 1];
			car.transform.position=new Vector3(Levels [3].transform.GetChild (0).transform.position.x,Levels[3].transform.GetChild(0).transform.position.y-1,Levels[3].transform.GetChild(0).transform.position.z);	
			car.GetComponent<Rigidbody> ().isKinematic = true;
			princess.transform.position=new Vector3(Levels [3].transform.GetChild (0).transform.position.x-7,Levels[3].transform.GetChild(0).transform.position.y,Levels[3].transform.GetChild(0).transform.position.z);
			car.transform.rotation=Quaternion.Euler (new Vector3 (0, 180, 0));
			FindObjectOfType<PickCarAndHorseScript> ().Jaguar.SetActive (true);
			FindObjectOfType<PickCarAndHorseScript> ().JaguarCage.SetActive (false);
			objectivetext.text = "Go To the Mension.";
			LevelTime = 6000;
			for (int i = 0; i < vehicles.Length; i++) {
				vehicles [i].transform.GetChild (7).GetComponent<lookatScript> ().Target = Levels [3].transform.GetChild (1).gameObject;
			}
		}
		if(currentLevel==4)
		{
			Levels [4].SetActive (true);
			leveltext.text = "Level 5";
			carselected = PlayerPrefs.GetInt ("Car");
			car = vehicles [carselected - 1];
			car.transform.position=new Vector3(Levels [4].transform.GetChild (0).transform.position.x,Levels[4].transform.GetChild(0).transform.position.y,Levels[4].transform.GetChild(0).transform.position.z);	
			// Only this level leaves the car non-kinematic; the other levels that place the car
			// freeze it.
			car.GetComponent<Rigidbody> ().isKinematic = false;
			FindObjectOfType<PickCarAndHorseScript> ().Jaguar.SetActive (true);
			// The princess is offset (-20, -1, +50) from the spawn, and the Jaguar sits 2 units
			// beyond her on z. The main FreeLookCam then follows the Jaguar's first child.
			princess.transform.position=new Vector3(Levels [4].transform.GetChild (0).transform.position.x-20,Levels[4].transform.GetChild(0).transform.position.y-1,Levels[4].transform.GetChild(0).transform.position.z+50);
			FindObjectOfType<PickCarAndHorseScript> ().Jaguar.transform.position=new Vector3(princess.transform.position.x,princess.transform.position.y,princess.transform.position.z+2);
			car.transform.rotation=Quaternion.Euler (new Vector3 (0, 90, 0));
			FindObjectOfType<PlayerHandler>().MainCam.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().SetTarget(FindObjectOfType<PickCarAndHorseScript> ().Jaguar.transform.GetChild (0));
			objectivetext.text = "Play with Tiger.";
			LevelTime = 6000;

		}
		if(currentLevel==5)
		{
			Levels [5].SetActive (true);
			princess.transform.position=new Vector3(Levels [5].transform.GetChild (0).transform.position.x,Levels[5].transform.GetChild(0).transform.position.y,Levels[5].transform.GetChild(0).transform.position.z);
			leveltext.text = "Level 6";
			objectivetext.text = "Goto to hotel for lunch.";
			LevelTime = 6000;
			for (int i = 0; i < vehicles.Length; i++) {
				vehicles [i].transform.GetChild (7).GetComponent<lookatScript> ().Target = Levels [5].transform.GetChild (1).gameObject;
			}
		}
		if(currentLevel==6)
		{
			Levels [6].SetActive (true);
			leveltext.text = "Level 7";
			objectivetext.text = "Eat Some Food.";
			princess.transform.position=new Vector3(Levels [6].transform.GetChild (0).transform.position.x,Levels[6].transform.GetChild(0).transform.position.y,Levels[6].transform.GetChild(0).transform.position.z);

			Hotel.SetActive (true);
			LevelTime = 6000;
		}
		if(currentLevel==7)
		{
			Levels [7].SetActive (true);
			leveltext.text = "Level 8";
			objectivetext.text = "plan a night party at your friend's house. ";
			LevelTime = 6000;
			for (int i = 0; i < vehicles.Length; i++) {
				vehicles [i].transform.GetChild (7).GetComponent<lookatScript> ().Target = Levels [7].transform.GetChild (1).gameObject;
			}
		}
		if(currentLevel==8)
		{
			Levels [8].SetActive (true);
			leveltext.text = "Level 9";
			objectivetext.text = "join friends and dance. ";
			// Reassigning GPsound makes the later Stop() calls in ShowGameOver and
			// ShowGameComplete stop the disco audio instead of the regular track.
			GPsound = discoSound;
			GPsound.GetComponent<AudioSource> ().enabled = true;
			disco.SetActive (true);
			Dancingcam.SetActive (true);
			LevelTime = 6000;
		}
		if(currentLevel==9)
		{
			Levels [9].SetActive (true);
			leveltext.text = "Level 10";
			objectivetext.text = "Go to mension after party and get rest.";
			carselected = PlayerPrefs.GetInt ("Car");
			car = vehicles [carselected - 1];
			car.transform.position=new Vector3(Levels [9].transform.GetChild (1).transform.position.x,Levels[9].transform.GetChild(1).transform.position.y-1,Levels[9].transform.GetChild(1).transform.position.z);	
			car.GetComponent<Rigidbody> ().isKinematic = true;
			princess.transform.position=new Vector3(Levels [9].transform.GetChild (1).transform.position.x-3,Levels[9].transform.GetChild(1).transform.position.y,Levels[9].transform.GetChild(1).transform.position.z);
			car.transform.rotation=Quaternion.Euler (new Vector3 (0, 0, 0));
			LevelTime = 6000;

			for (int i = 0; i < vehicles.Length; i++) {
				vehicles [i].transform.GetChild (7).GetComponent<lookatScript> ().Target = Levels [9].transform.GetChild (0).gameObject;
			}
		}
		// The countdown always starts from the level's full time.
		currentTime=LevelTime;
	}
	public void HideGameButtons()
	{
		foreach (GameObject btn in GameButtons) {
			btn.SetActive (false);
		}
	}
	public void ShowGameButtons()
	{
		foreach (GameObject btn in GameButtons) {
			btn.SetActive (true);
		}

	}
	// Update is called once per frame
	void Update () {
		if (PlayerAnimationsHandler.IsTimeStarted) {
			// Time.fixedTime is saved every frame while the timer runs; ShowGameComplete reads
			// this value back.
			PlayerPrefs.SetFloat ("Time",Time.fixedTime);
			if(isGameStarted && currentTime>0 && !PauseMenuScript.isGamePaused)
			{
				currentTime-=Time.deltaTime;
				// The last tick can leave currentTime slightly negative, e.g. -0.01, which
				// truncates to 0 and shows "0 : 00" before the next frame takes the else branch.
				TimeText.text=ToMinuteSeconds(currentTime);
			}
			else if(isGameStarted && !isGameComplete &&currentTime<=0 && !PauseMenuScript.isGamePaused)
			{
				ShowGameOver();
			}
		}
		if (istiger) {
			// On levels 2 and 3 the Jaguar is frozen with its Animator and splineMove off; on
			// other levels it animates and follows its spline.
			if (currentLevel == 3 || currentLevel == 2) {
				FindObjectOfType<PickCarAndHorseScript> ().Jaguar.GetComponent<Animator> ().enabled = false;
				FindObjectOfType<PickCarAndHorseScript> ().Jaguar.GetComponent<SWS.splineMove> ().enabled = false;
			} else {
				FindObjectOfType<PickCarAndHorseScript> ().Jaguar.GetComponent<Animator> ().enabled = true;
				FindObjectOfType<PickCarAndHorseScript> ().Jaguar.GetComponent<SWS.splineMove> ().enabled = true;
			}
		}

		// Hides the joystick on every frame of level 8.
		if (currentLevel == 8) {
			FindObjectOfType<PickCarAndHorseScript> ().Joystick.SetActive (false);
		} else {
			
		}
		istiger = false;
	}
	/// <summary>
	/// Timeline: the "LevelFailed" label appears now, AdsCalling runs at 2 s, the please-wait
	/// overlay at 3 s and ShowGameOver at 4 s. Invoke uses scaled time, so the chain waits while
	/// Time.timeScale is 0.
	/// </summary>
	public void GameFailForAdsCalling()
	{
		GameObject.Find ("LevelFailed").transform.GetComponent<Text> ().enabled = true;
		Invoke ("AdsCalling", 2);
		Invoke ("pleasewaitImage", 3);
		Invoke ("ShowGameOver",4);
	}
	/// <summary>
	/// Same 2/3/4-second timeline as the fail path, ending in ShowGameComplete with the "LevelEnd"
	/// label.
	/// </summary>
	public void GameCompleteForAdsCalling()
	{
		GameObject.Find ("LevelEnd").transform.GetComponent<Text> ().enabled = true;
		Invoke ("AdsCalling", 2);
		Invoke ("pleasewaitImage", 3);
		Invoke ("ShowGameComplete",4);
	}
	public void AdsCalling()
	{
		// GameObject.Find returns only active objects, so the result labels are toggled through
		// Text.enabled and their GameObjects stay findable for these lookups.
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		if (GameObject.Find ("LevelEnd").transform.GetComponent<Text> ().enabled) {
			GameObject.Find ("LevelEnd").transform.GetComponent<Text> ().enabled = false;
		}
		if (GameObject.Find ("LevelFailed").transform.GetComponent<Text> ().enabled) {
			GameObject.Find ("LevelFailed").transform.GetComponent<Text> ().enabled = false;
		}

	}
	public void pleasewaitImage()
	{
		// The overlay is shown with its Image and first child; ShowGameOver and ShowGameComplete
		// hide both again.
		GameObject.Find ("please wait").transform.GetComponent<Image> ().enabled = true;
		GameObject.Find ("please wait").transform.GetChild (0).gameObject.SetActive (true);
	}
	public void ShowGameOver()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		GameObject.Find ("please wait").transform.GetComponent<Image> ().enabled = false;
		GameObject.Find ("please wait").transform.GetChild (0).gameObject.SetActive (false);
		isGameComplete = true;
		HideGameButtons ();
		GPsound.GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("LevelFailsound").GetComponent<AudioSource> ().Play ();
		GameFailDialog.SetActive (true);
	}
	public void ShowGameComplete()
	{
		GameObject.Find ("please wait").transform.GetComponent<Image> ().enabled = false;
		GameObject.Find ("please wait").transform.GetChild (0).gameObject.SetActive (false);
		// These prefs are read into locals, and this currentLevel shadows the field and defaults
		// to 1. Example: totalLevels 3 and CurrentLevel 2 give a new CurrentLevel of 3, which
		// equals totalLevels, so totalLevels becomes 4. Replaying an earlier level, going from 0
		// to 1, leaves totalLevels unchanged.
		int totalLevel = PlayerPrefs.GetInt ("totalLevels", 1);
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		currentLevel++;
		PlayerPrefs.SetInt ("CurrentLevel",currentLevel);

		cash+=playercontroller.coinscore;
		RewardText.text = playercontroller.coinscore+"";
		print ("here Web are total levels" + totalLevel);
		print ("here Web are current level" + currentLevel);
		if (currentLevel == totalLevel) {
			totalLevel++;
			PlayerPrefs.SetInt ("totalLevels", totalLevel);
		}
		isGameComplete = true;
		HideGameButtons ();
		GameCompleteDialog.SetActive (true);
		GPsound.GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource> ().Play ();
		// Reads back the time that Update stored while the countdown ran.
		float timerValue = PlayerPrefs.GetFloat("Time");
		print (timerValue);

	}
	/// <summary>
	/// Truncates to whole seconds before dividing: 65.7 becomes 65, which shows as "1 : 05".
	/// Single-digit seconds get a leading zero.
	/// </summary>
	string ToMinuteSeconds(float time)
	{
		int minutes = (int)time / 60;
		int seconds = (int)time % 60;
		if (seconds < 10) {
			return minutes + " : 0" + seconds;
		} else {
			return minutes + " : " + seconds;
		}
	}
	public void pausebuttonclicked()
	{
		// A persisted counter alternates the ad networks. An even count shows a Unity Ads ad if
		// one is ready, or otherwise a Google Mobile Ads interstitial. An odd count schedules
		// Chartboost after 1 s. A count of 0 shows Unity and saves 1, so the next pause goes to
		// Chartboost.
		int AdCall = PlayerPrefs.GetInt ("AdCallNo", 0);
		if (AdCall % 2 == 0) {
			print ("Call to unity ad");
			if(Advertisement.IsReady())
			{
				Advertisement.Show ();
			}
			else
			{
				FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
			}
		} else {
			print ("Call to chartboost ad");
			Invoke("ShowChartboostAd",1);
		}
		AdCall++;
		PlayerPrefs.SetInt ("AdCallNo", AdCall);
		pausedialouge.SetActive (true);
		// Freezes deltaTime, so the countdown stops; LevelSelectionScript and
		// MainMenuAnimationScript set timeScale back to 1 in their Start.
		Time.timeScale = 0;
	}
	public void ShowChartboostAd()
	{
		Chartboost.showInterstitial ("Default");
	}
	/// <summary>
	/// Swaps the Jaguar's controller to the tiger field, stops its spline movement, hides the
	/// controls and starts the timed completion sequence.
	/// </summary>
	public void tigerdisabled()
	{
		FindObjectOfType<PickCarAndHorseScript> ().Jaguar.GetComponent<Animator> ().runtimeAnimatorController = tiger;
		FindObjectOfType<PickCarAndHorseScript> ().Jaguar.GetComponent<SWS.splineMove> ().enabled = false;
		HideGameButtons ();
		GameCompleteForAdsCalling ();
	}
}
