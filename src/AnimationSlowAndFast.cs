/*
 * Button handlers set Player2's animator to full speed for one frame, swap which of two buttons is
 * shown, and after 0.2 seconds switch to slow mode, where Update keeps the speed at 0.2 every
 * frame.
 */
using UnityEngine;

public class AnimationSlowAndFast : MonoBehaviour 
{
	bool isFast =  false;
	bool isslow = false;
	bool isbtn = false;

	public GameObject Player2;
	public GameObject btn1;
	public GameObject btn2;

	float limit = 1.0f;

	// Use this for initialization
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		if(isFast)
		{
			print("isfast" + Player2.GetComponent<Animator>().speed);
			Player2.GetComponent<Animator>().speed = limit;
			isFast = false;
		}

		if(isslow)
		{
			print ("isslow");
			Player2.GetComponent<Animator>().speed = 0.2f;
		}

	}

	public void FastAndSlowAnimBtnDown()
	{
		isFast =  true;
		isslow = false;
		btn1.SetActive (false);
		btn2.SetActive (true);
		// Drops any pending switch to slow mode, so repeated presses restart the 0.2 second
		// window.
		CancelInvoke ();
		Invoke ("slow", 0.2f);
	}

	public void FastAndSlowAnimBtnDown1()
	{
		isFast =  true;
		isslow = false;
		btn1.SetActive (true);
		btn2.SetActive (false);
		CancelInvoke ();
		Invoke ("slow", 0.2f);
	}

	void slow()
	{
         isslow = true;
		 isFast = false;
	}
}
