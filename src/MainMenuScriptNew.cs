/*
 * Runs the main menu scene. Start resets the time scale, spawns the environment prefab, and reads
 * the stored "main" flag to choose between the logo and the menu buttons. It then starts Unity Ads
 * and counts launches so that a rating prompt appears every third start until the player rates. It
 * also sets the background competitor horse galloping. The button handlers swap which panel is
 * active: menu buttons, level selection, rate, exit or sound dialog. Most handlers first play the
 * AudioSource on the object named "buttonclick".
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MainMenuScriptNew : MonoBehaviour
{
    public GameObject MainMenuButtons;
    public GameObject RateUsDialog;
    public GameObject ExitDialog;
    public GameObject SoundDialog;
	public GameObject LevelSelection;
    public GameObject[] tick;
    public GameObject mainmenuesound;
	/// <summary>
	/// Public and static, so code outside this class can read the sound choice without a reference
	/// to the menu.
	/// </summary>
	public static bool isSoundOff;
	int main;
	public GameObject logo;
	public GameObject CompetitorHorse;
	
	
	// Use this for initialization
	void Start ()
	{
		
		
		// Time.timeScale is global and outlives scene loads, so the menu sets it back to normal
		// speed in case the last scene left it at 0.
		Time.timeScale = 1;
		
		GameObject env;
		
		// Resources.Load returns null when no asset named Env sits in a Resources folder, and
		// Instantiate then throws, so the prefab must exist under that exact name.
		env = Instantiate(Resources.Load("Env") as GameObject);
		
		
		
		// GetInt returns 0 when the key is missing, so a first launch takes the logo branch.
		// PauseMenuScript.HomeButtonClicked stores 1, so coming back from gameplay skips the logo.
		main = PlayerPrefs.GetInt("main");
		
		   print(main);
		if(main == 1)
		{
			MainMenuButtons.SetActive(true);
			logo.SetActive(false);
			
		}
		
		else
		{
		   // On the logo path the logo stays active, and LogoDisabled or mainbtnenabled shows the
		   // buttons later.
		   RateUsDialog.SetActive(false);
           ExitDialog.SetActive(false);

       
		MainMenuButtons.SetActive(false);
		}
		
         Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		
		
		
		
		
		// The launch counter defaults to 1. On launches 1 and 2 it reads 1 and 2, so nothing
		// shows. On launch 3 it reads 3, and 3 % 3 == 0 shows the prompt. That repeats on launches
		// 6, 9 and so on while AlreadyRated stays 0.
		int rateNumber = PlayerPrefs.GetInt("ShowRateDialog", 1);
		
		int alreadyRated = PlayerPrefs.GetInt("AlreadyRated");
		
		if (alreadyRated == 0) {
			
			if (rateNumber % 3 == 0)
			{
				ShowRateDialog();
			}

		}
		
		
		// The counter goes up on every launch, whether or not the player has already rated.
		rateNumber++;
		
		PlayerPrefs.SetInt("ShowRateDialog", rateNumber);
		
		
		// The menu buttons show only when the logo is skipped and the rate dialog is closed.
		MainMenuButtons.gameObject.active = main == 1 && !RateUsDialog.activeSelf;
		
		
		// These fields make the menu horse gallop forward at speed 3. The lines below copy the
		// same values into the Animator parameters named by the HashIDs hashes, so the animation
		// matches the controller state.
		CompetitorHorse.GetComponent<HorseController> ().gallop = true;
		CompetitorHorse.GetComponent<HorseController> ().fowardPressed = true;
		CompetitorHorse.GetComponent<HorseController> ().stand = false;
		CompetitorHorse.GetComponent<HorseController> ().maxSpeed = 3;
		
		CompetitorHorse.GetComponent<Animator>().SetBool(HashIDs.galopingHash, CompetitorHorse.GetComponent<HorseController> ().gallop);
	    CompetitorHorse.GetComponent<Animator>().SetBool(HashIDs.fowardHash, CompetitorHorse.GetComponent<HorseController> ().fowardPressed);
   
		CompetitorHorse.GetComponent<Animator>().SetBool(HashIDs.standHash, CompetitorHorse.GetComponent<HorseController> ().stand);
	    CompetitorHorse.GetComponent<Animator>().SetFloat(HashIDs.sspeedHash, CompetitorHorse.GetComponent<HorseController> ().maxSpeed);
		
	}
	
	
	
	public void PlayButtonClicked()
	{
		// GameObject.Find returns null when no active object has this exact name, which makes this
		// call throw.
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		MainMenuButtons.SetActive(false);
		LevelSelection.SetActive(true);
	}
	
	
	//Back Button Pressed
	//-------------------
	void Update()
	{
		// On Android, Unity maps the back key to KeyCode.Escape. Every press reopens the exit
		// dialog and tries to show an ad.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			
			ShowExitDialog();
		}
	}
	
	
     
	
   public void ShowRateDialog()
   {
	   RateUsDialog.SetActive(true);
	   MainMenuButtons.SetActive(false);
   }
   
  
  
  public void LikeButtonClicked()
  {
	  // Once this is 1, Start never shows the rate prompt again.
	  PlayerPrefs.SetInt("AlreadyRated", 1);
	  GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
      RateUsDialog.SetActive(false);

      MainMenuButtons.SetActive(true);
	  

      Application.OpenURL("market://details?id=com.examplestudio.game");
  }
  
 
  
   /// <summary>
   /// AlreadyRated stays 0, so the prompt comes back on the next launch count divisible by 3.
   /// </summary>
   public void LaterButtonClicked()
   {
	   GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
	   RateUsDialog.SetActive(false);
	   MainMenuButtons.SetActive(true);
   }
   
   
   
   public void ShowExitDialog()
   {
	  
	   GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
	   MainMenuButtons.SetActive(false);
	   ExitDialog.SetActive(true);
	   
	   
	   
	    // A Unity Ads video plays if one is ready. Otherwise it falls back to an interstitial from
	    // the GoogleMobileAdsDemoScript in the scene, and FindObjectOfType returns null if there
	    // is none.
	    if (Advertisement.IsReady())
         {

            Advertisement.Show();

         }
		 
		 
		 else{
		 
		 FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		 
		 }
		 
	   
	   
   }
   
  
  
  public void YesButtonClicked()
  {
	  GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
      // Application.Quit has no effect in the editor.
      Application.Quit(); 
  }
  
  
  
  public void NoButtonClicked()
  {
	 GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
  
     MainMenuButtons.SetActive(true);
     ExitDialog.SetActive(false);
  }
  
  
  
  public void QuitButtonClicked()
  {
    GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
    // The quit button takes the same path as the back key, including the ad attempt.
    ShowExitDialog();
  }
  
   
   public void MoreAppsButtonClicked()
   {
	      GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		  Application.OpenURL("market://search?q=pub:Example Studio");
   }

   /// <summary>
   /// Opening the dialog sets isSoundOff before an option is chosen; ON clears it and OFF sets it
   /// again.
   /// </summary>
   public void SettingButtonClicked()
   {
      SoundDialog.SetActive(true);
	  isSoundOff=true;
   }
   
   /// <summary>
   /// tick[0] marks ON and tick[1] marks OFF, so the array needs at least two entries. The
   /// mainmenuesound object is switched along with the flag.
   /// </summary>
   public void ONButtonClicked()
   {
      isSoundOff =false;
      mainmenuesound.SetActive(true);
      SoundDialog.SetActive(false);
      tick[0].SetActive(true);
      tick[1].SetActive(false);
   }

   public void OFFButtonClicked()
   {
      isSoundOff = true;
      mainmenuesound.SetActive(false);
      SoundDialog.SetActive(false);
      tick[0].SetActive(false);
      tick[1].SetActive(true);
   }
	
	/// <summary>
	/// Has the same effect as mainbtnenabled: hides the logo and shows the menu buttons.
	/// </summary>
	public void LogoDisabled()
	{
		
		logo.SetActive(false);
		MainMenuButtons.SetActive(true);
	}
	
	/// <summary>
	/// Returns from level selection to the menu buttons.
	/// </summary>
	public  void BackButtonClicked()
	{
		LevelSelection.SetActive(false);
		MainMenuButtons.SetActive(true);
	}
	
	public void mainbtnenabled()
	{
		logo.SetActive(false);
		MainMenuButtons.SetActive(true);
	}
  
   public void Icon1ButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.app1");
	}
	
	   public void Icon2ButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.app2");
	}
	
	   public void Icon3ButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.app3");
	}

   }
