/*
 * Runs the in-game pause menu and the control-scheme picker. The scheme is stored under
 * "Controls": 1 is steering, 2 is buttons (the default), 3 is tilt. Start only updates the tick
 * marks. The option handlers also swap the steering wheel and the left/right buttons and save the
 * choice. Pausing sets the time scale to 0 and the static isGamePaused flag; resume, restart and
 * home clear both.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour
{
   public GameObject PauseDialog;
   public static bool isGamePaused;
   
   public GameObject buttonsTick;
   public GameObject steeringTick;
   public GameObject TiltTick;
   public GameObject LeftButton;
   public GameObject RightButton;
   
   public GameObject buttonopotionimage;
   public GameObject steeringoptionimage;
   public GameObject Tiltoptionimage;
   
   
   public GameObject Steering;
	
	bool isplayeractive;
   // Use this for initialization
	void Start ()
	{
	   isGamePaused=false;
	  // A stored value other than 1, 2 or 3 leaves all three ticks as they are in the scene.
	  int controls = PlayerPrefs.GetInt("Controls",2);
	  
	  
	  if(controls == 1)
	  {
	      steeringTick.SetActive(true);
		  buttonsTick.SetActive(false);
		  TiltTick.SetActive(false);
	  }

	  
	   if(controls == 2)
	   {
	      steeringTick.SetActive(false);
		  buttonsTick.SetActive(true);
		  TiltTick.SetActive(false);
	   }
	   
	   
	     if(controls == 3)
		 {
		    steeringTick.SetActive(false);
		    buttonsTick.SetActive(false);
	        TiltTick.SetActive(true);
		  }
	
	}
	

	public void ButtonsOptionClicked()
	{ GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
	         steeringTick.SetActive(false);
		      buttonsTick.SetActive(true);
			  TiltTick.SetActive(false);
			   Steering.SetActive(false);
			   LeftButton.SetActive(true);
			   RightButton.SetActive(true);
			   
			  // Saved at once, so the next Start of this script, for example after a restart,
			  // shows the same tick.
			  PlayerPrefs.SetInt("Controls",2);
			  
	}
	
	public void SteeringOptionClicked()
	{  GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
	                steeringTick.SetActive(true);
		              buttonsTick.SetActive(false);
					    TiltTick.SetActive(false);
			            Steering.SetActive(true);
						LeftButton.SetActive(false);
			   RightButton.SetActive(false);
			  
			 
			   
			   PlayerPrefs.SetInt("Controls",1);
		             
	}

    public void TiltOptionClicked()
	{  GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
	         steeringTick.SetActive(false);
		      buttonsTick.SetActive(false);
			  TiltTick.SetActive(true);
		       Steering.SetActive(false);
		       LeftButton.SetActive(false);
			   RightButton.SetActive(false);
			   
			   PlayerPrefs.SetInt("Controls",3);
			   
	}
	
   
   /// <summary>
   /// A time scale of 0 stops scaled-time motion and physics while the dialog shows.
   /// HidePauseDialog puts it back to 1.
   /// </summary>
   public void ShowPauseDailog()
   {
       PauseDialog.SetActive(true);
       Time.timeScale =0;
   }
   
   
   public void HidePauseDialog()
   {
       PauseDialog.SetActive(false);
	   Time.timeScale =1;
   }
   
   
   
   public void PauseButtonClicked()
   {
	       GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		   isGamePaused=true;
	       ShowPauseDailog();
   }
   
   public void ResumeButtonClicked()
   {
	   // HidePauseDialog also sets the time scale to 1.
	   Time.timeScale =1;
	    GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
	   isGamePaused=false;
	 HidePauseDialog();
   }
   
   
  
  
   public void RestartButtonClicked()
   {
	    GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		isGamePaused=false;
		// The time scale is reset before the load because it carries over into the reloaded scene.
		Time.timeScale =1;
	  // Reloads the current scene by index, so all scene objects restart from their saved state.
	  Application.LoadLevel(Application.loadedLevel);
   }

  
   public void HomeButtonClicked()
   {
	   GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
	   isGamePaused=false;
	   Time.timeScale =1;
	   // MainMenuScriptNew.Start reads this and shows the menu buttons instead of the logo.
	   PlayerPrefs.SetInt("main",1);
	  // The scene name must match a scene in the build settings exactly, including the space.
	  Application.LoadLevel("MainMenu 1");
   }
   
   
   public void playerisactive()
   {

   }
	
   }
