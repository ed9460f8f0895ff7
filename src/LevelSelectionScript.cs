/*
 * Runs the level-selection screen. Start hides one lock for each level counted in the saved
 * "totalLevels" and sets the music to match the menu's sound setting. A level button stores the
 * chosen index as "CurrentLevel", then shows an interstitial and starts the loading screen.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;
public class LevelSelectionScript : MonoBehaviour {
	GameObject[] locks;
	public GameObject[] Stars;
	int  selectedLevel;
	public GameObject[] buttondisabled;
	public LoadingScreen loadingscreenscript;
	public GameObject sound;
	public GameObject Locks;
	public GameObject logo;
	public GameObject mainbtn;
	public GameObject LevelParent;
	public GameObject level;
	void Start () {
		int currentlevel=PlayerPrefs.GetInt("CurrentLevel");
		print("currentlevel"+currentlevel);
		Time.timeScale = 1f;
		// The lock array is fixed at ten entries, so the Locks object needs at least ten children.
		locks = new GameObject[10];
		int no = PlayerPrefs.GetInt ("totalLevels",1);
		print ("totallevels" + no);
		selectedLevel = no - 1;
		print ("selected level = " + selectedLevel);
		for(int i=0;i<locks.Length;i++)
		{
			locks[i] = Locks.transform.GetChild (i).gameObject;
		}
		// For example, totalLevels 3 hides locks 0–2; the locks.Length bound stops the loop at
		// ten.
		for (int i = 0; i < no && i < locks.Length; i++) {
			print (locks [i]);
			locks [i].SetActive (false);
		}
		if(MainMenuScriptNew.isSoundOff)
		{
			sound.SetActive (false);
		}
		else
		{
			sound.SetActive (true);
		}
	}
	public void LevelButtonClicked(int level)
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		// The button's value is stored without any offset.
		PlayerPrefs.SetInt ("CurrentLevel", level);
		// buttondisabled must hold at least three entries.
		for(int i=0;i<3;i++)
		{
			buttondisabled [i].SetActive (false);
		}
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		loadingscreenscript.loadingscreen();
	}
	public void SelectButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
	}
	public void BackButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel("MainMenu 1");
		logo.SetActive (false);
		mainbtn.SetActive (true);
	}
}
