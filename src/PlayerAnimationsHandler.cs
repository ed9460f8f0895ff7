/*
 * Sits on the walking player. When its trigger meets an exercise station with a known tag, it
 * hides the station and itself. It then shows the exercising player (Player2, or a separate
 * treadmill or punching-bag player), assigns that station's animator controller, and for most
 * stations shows the score, buttons and time bar. Every branch hides the joystick, zeroes the
 * CnControls axes and recenters the stick, so later reads of those axes return zero. The static
 * IsTimeStarted flag goes true for the timed stations.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAnimationsHandler : MonoBehaviour {

    
    public GameObject Player2;
	public GameObject PlayerTreadmil;
	public GameObject PlayerPunchingBag;

    /// <summary>
    /// One animator controller per station, assigned to Player2's Animator when that station is
    /// entered.
    /// </summary>
    public RuntimeAnimatorController IdleToPushUpAnim;
    public RuntimeAnimatorController IdleToSitupsAnim;
    public RuntimeAnimatorController WarmUpAnim;
    public RuntimeAnimatorController TreadmilAnim;
    public RuntimeAnimatorController JumpingJackAnim;
    public RuntimeAnimatorController FrontRaiseAnim;
    public RuntimeAnimatorController SquatsAnim;
    public RuntimeAnimatorController HighPullAnim;
    public RuntimeAnimatorController BicepCurlAnim;


    public RuntimeAnimatorController IdleToBicycleAnim;
    public RuntimeAnimatorController CleanJerkAnim;
    public RuntimeAnimatorController OverHeadSquatsAnim;



    public GameObject btns;
    public GameObject timeBar;
    public Text ScoreText;
    /// <summary>
    /// Starts true, so Update copies this object's position to Player2 every frame while this
    /// object is active.
    /// </summary>
    bool iscollide = true;

    /// <summary>
    /// Public and static, so other scripts can see that a timed exercise has begun without a
    /// reference to this component.
    /// </summary>
    public static bool IsTimeStarted = false;
    bool isFast;
    public GameObject joystick;
	
	/// <summary>
	/// Props shown only for certain stations: dumbbells for front raise and biceps curl, Rod for
	/// high pull, DumbellRod for clean and jerk, OverHeadRod for overhead squats.
	/// </summary>
	public GameObject dumbul1;
	public GameObject dumbul2;
	public GameObject Rod;
	public GameObject DumbellRod;
	public GameObject OverHeadRod;
	
	public GameObject treadmill;
 
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	 // Update stops once OnTriggerEnter deactivates this object, so Player2 stays at the last
	 // position copied here.
	 if(iscollide)
	  {
         Player2.transform.position = gameObject.transform.position;
	  }
		if (isFast)
		{
			print("isfast");
			Player2.GetComponent<Animator>().speed = 1;
		}
   }
	
	/// <summary>
	/// Tags must match exactly, including the spaces and the ampersand in "Clean &amp; Jerk" and
	/// "OverHead Squats". A collider has one tag, so at most one branch runs per call.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
	    
		
		//PushUp animation
        //----------------
		
        if (other.gameObject.tag.Equals("PushUp"))
        {
            // Hiding the station removes its collider, so the same station cannot trigger again.
            other.gameObject.SetActive(false);
           ScoreText.GetComponent<Text>().enabled = true;
		   Player2.SetActive(true);
		   // Deactivating this object does not stop the current method; the remaining lines still
		   // run. Player2 is activated first so the swap happens in one frame.
		   gameObject.SetActive(false);
             Player2.GetComponent<Animator>().runtimeAnimatorController = IdleToPushUpAnim;
		     btns.SetActive(true);
		    // IsTimeStarted and the visible time bar together mark the exercise timer as running.
		    IsTimeStarted = true;
             timeBar.SetActive(true);
			 joystick.SetActive(false);
			 // Zeroes both joystick axes and moves the stick back to its starting position, so the
			 // hidden joystick reports no input.
			 CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
		      CnControls.SimpleJoystick.VerticalAxis.Value = 0;
		  CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;	 
			   
        }
		
		
		//Front Raise animation
        //---------------------
		
		if (other.gameObject.tag.Equals("FrontRaise"))
        {
            other.gameObject.SetActive(false);
           ScoreText.GetComponent<Text>().enabled = true;
		   Player2.SetActive(true);
		   gameObject.SetActive(false);
            Player2.GetComponent<Animator>().runtimeAnimatorController = FrontRaiseAnim;
			// Speed 0.2 plays the clip at a fifth of normal speed. The PushUp, SitUp, WarmUp and
			// BicycleCrunches branches leave the Animator speed as it was.
			Player2.GetComponent<Animator>().speed =0.2f;
			
			dumbul1.SetActive(true);
			dumbul2.SetActive(true);
		     btns.SetActive(true);
		    IsTimeStarted = true;
             timeBar.SetActive(true);
			     joystick.SetActive(false);
				  CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
   CnControls.SimpleJoystick.VerticalAxis.Value = 0;
		  CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;	   
        }
		
		
		//SitUp animation
        //----------------
		
        if (other.gameObject.tag.Equals("SitUp"))
        {
            other.gameObject.SetActive(false);
           ScoreText.GetComponent<Text>().enabled = true;
		   Player2.SetActive(true);
		   gameObject.SetActive(false);
             Player2.GetComponent<Animator>().runtimeAnimatorController = IdleToSitupsAnim;
		     btns.SetActive(true);
		    IsTimeStarted = true;
             timeBar.SetActive(true);
			 joystick.SetActive(false);
			    CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
   CnControls.SimpleJoystick.VerticalAxis.Value = 0;
		  CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;	 
        }
		
		
		//HighPull animation
        //------------------
		
		if (other.gameObject.tag.Equals("HighPull"))
        {
            other.gameObject.SetActive(false);
            ScoreText.GetComponent<Text>().enabled = true;
			Player2.SetActive(true);
			gameObject.SetActive(false);
		    // The barbell prop is shown only for the high pull.
		    Rod.SetActive(true);
            Player2.GetComponent<Animator>().runtimeAnimatorController = HighPullAnim;
			Player2.GetComponent<Animator>().speed = 0.2f;
			
		     btns.SetActive(true);
		    IsTimeStarted = true;
             timeBar.SetActive(true);
			     joystick.SetActive(false);	 
				 CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
   CnControls.SimpleJoystick.VerticalAxis.Value = 0;
		  CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;	 
        }
		
		
		//Bicep Curl animation
        //--------------------
		
        if (other.gameObject.tag.Equals("BicepsCurl"))
        {
            other.gameObject.SetActive(false);
            ScoreText.GetComponent<Text>().enabled = true;
			Player2.SetActive(true);
			gameObject.SetActive(false);
            Player2.GetComponent<Animator>().runtimeAnimatorController = BicepCurlAnim;
			Player2.GetComponent<Animator>().speed = 0.2f;
		     btns.SetActive(true);
		    dumbul1.SetActive(true);
			dumbul2.SetActive(true);
			IsTimeStarted = true;
             timeBar.SetActive(true);
			     joystick.SetActive(false);	 
				  CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
   CnControls.SimpleJoystick.VerticalAxis.Value = 0;
		  CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;	 
        }
		
		
		//Squats animation
        //----------------
		
        if (other.gameObject.tag.Equals("Squats"))
        {
            other.gameObject.SetActive(false);
          ScoreText.GetComponent<Text>().enabled = true;
		   Player2.SetActive(true);
		   gameObject.SetActive(false);
             Player2.GetComponent<Animator>().runtimeAnimatorController = SquatsAnim;
			  Player2.GetComponent<Animator>().speed = 0.2f;
		     btns.SetActive(true);
		    IsTimeStarted = true;
             timeBar.SetActive(true);
			     joystick.SetActive(false);
				  CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
   CnControls.SimpleJoystick.VerticalAxis.Value = 0;
		  CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;	 
        }
		
		
		//WarmUp animation
        //----------------
		
        if (other.gameObject.tag.Equals("WarmUp"))
        {
            other.gameObject.SetActive(false);
			// Warm-up freezes this body's physics and shows no score, buttons or time bar, so no
			// timer is started.
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
           Player2.SetActive(true);
		   gameObject.SetActive(false);
            Player2.GetComponent<Animator>().runtimeAnimatorController = WarmUpAnim;
			
			     joystick.SetActive(false);
				  CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
   CnControls.SimpleJoystick.VerticalAxis.Value = 0;
		  CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;	 
        }
		
		
		//Treadmil animation
        //------------------
		
        if (other.gameObject.tag.Equals("Treadmil"))
        {
		    other.gameObject.SetActive(false);
		    gameObject.SetActive(false);
            // The treadmill uses its own player object; Player2 is not activated here.
            PlayerTreadmil.SetActive(true);
			 joystick.SetActive(false);
				  CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
   CnControls.SimpleJoystick.VerticalAxis.Value = 0;
		  CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;
				  
				 // Enables the ExampleClass component on the treadmill object, which must have one
				 // or this line throws.
				 treadmill.GetComponent<ExampleClass>().enabled = true;
		 
		
		}
		
		
		//PunchingBag animation
        //---------------------
		
        if (other.gameObject.tag.Equals("PunchingBag"))
        {
           other.gameObject.SetActive(false);
		  
		   gameObject.SetActive(false);
            PlayerPunchingBag.SetActive(true);
			
			
			 // Lowers the punching-bag player by 0.7 units on y each time this branch runs.
			 PlayerPunchingBag.transform.position = new Vector3(PlayerPunchingBag.transform.position.x, PlayerPunchingBag.transform.position.y-0.7f,  PlayerPunchingBag.transform.position.z);
              joystick.SetActive(false);
				  CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
   CnControls.SimpleJoystick.VerticalAxis.Value = 0;
		  CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;	 
        }
		
		
		//Jumping Jacks animation
        //-----------------------
		
		if (other.gameObject.tag.Equals("JumpingJack"))
        {
		    other.gameObject.SetActive(false);
		   ScoreText.GetComponent<Text>().enabled = true;
		  
		     btns.SetActive(true);
		     gameObject.SetActive(false);
             Player2.SetActive(true);
		     // Jumping jacks set GameplayScript.currentTime to 60 before the timer starts; the
		     // other stations leave currentTime unchanged.
		     FindObjectOfType<GameplayScript>().currentTime = 60;
             Player2.GetComponent<Animator>().runtimeAnimatorController = JumpingJackAnim;
			 Player2.GetComponent<Animator>().speed = 0.2f;
             IsTimeStarted = true;
             timeBar.SetActive(true);
				joystick.SetActive(false);
				CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
   CnControls.SimpleJoystick.VerticalAxis.Value = 0;
		  CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;
		   
        }
		
		
		//BicycleCrunches animation
        //-------------------------
		
		if(other.gameObject.tag.Equals("BicycleCrunches"))
		{
		  other.gameObject.SetActive(false);
		   ScoreText.GetComponent<Text>().enabled = true;
		   Player2.SetActive(true);
		   gameObject.SetActive(false);
		   // Bicycle crunches set no Animator speed, unlike most other timed stations.
		   Player2.GetComponent<Animator>().runtimeAnimatorController = IdleToBicycleAnim;
		   btns.SetActive(true);
		    IsTimeStarted = true;
             timeBar.SetActive(true);
			     joystick.SetActive(false);
				  CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
   CnControls.SimpleJoystick.VerticalAxis.Value = 0;
		  CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;	    
		}
		
		
		//CleanAndJerks animation
        //-----------------------
		
		 if (other.gameObject.tag.Equals("Clean & Jerk"))
        {
            // Clean & jerk never sets IsTimeStarted or shows the score, buttons or time bar.
            other.gameObject.SetActive(false);
		    Player2.SetActive(true);
			
			// Shows the bar prop used by the clean and jerk animation.
			DumbellRod.SetActive(true);
			gameObject.SetActive(false);
            Player2.GetComponent<Animator>().runtimeAnimatorController = CleanJerkAnim;
			Player2.GetComponent<Animator>().speed = 0.2f;
			
			     joystick.SetActive(false);
				  CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
   CnControls.SimpleJoystick.VerticalAxis.Value = 0;
		  CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;	 
        }
		
		
		//OverHeadSquats animation
        //------------------------
		
        if (other.gameObject.tag.Equals("OverHead Squats"))
        {
            other.gameObject.SetActive(false);
            ScoreText.GetComponent<Text>().enabled = true;
			Player2.SetActive(true);
			// The overhead bar prop is shown before this object deactivates.
			OverHeadRod.SetActive(true);
			gameObject.SetActive(false);
            Player2.GetComponent<Animator>().runtimeAnimatorController = OverHeadSquatsAnim;
			Player2.GetComponent<Animator>().speed = 0.2f;
			     btns.SetActive(true);
		    IsTimeStarted = true;
             timeBar.SetActive(true);
			     joystick.SetActive(false);
				  CnControls.SimpleJoystick.HorizintalAxis.Value = 0;
   CnControls.SimpleJoystick.VerticalAxis.Value = 0;
		  CnControls.SimpleJoystick._stickTransform.anchoredPosition = CnControls.SimpleJoystick._initialStickPosition;	 
        }

	}
}
