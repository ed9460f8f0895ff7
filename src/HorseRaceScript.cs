/*
 * Runs a two-horse race from the player's side. A HorseRace trigger covers the screen with a black
 * image, places this object behind the competitor and starts the countdown text's Animator. Go
 * then sets the competitor running along its spline. After that, reaching a RaceComplete trigger
 * ends the level as a win and touching CompetitorHorse ends it as a failure, each through
 * GameplayScript after the game buttons are hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;
using DG.Tweening;
using EVP;
using CnControls;
using UnityStandardAssets.Cameras;

public class HorseRaceScript : MonoBehaviour
{
	public GameObject CompetitorHorse;
	public GameObject countertext;
	public GameObject RaceComplete;
	public Image BlackImage;

	// Use this for initialization
	void Start ()
	{	
	
	}
	
	void OnTriggerEnter(Collider other) 
	{	
		if (other.gameObject.tag.Equals ("HorseRace")) {
			print ("Horse Race");
			BlackImage.gameObject.SetActive (true);
			other.gameObject.SetActive (false);
			// RaceCounterStart runs at 1 s while the black image is still up (it is hidden at 2
			// s), so the jump to the start line happens behind it.
			Invoke ("DisabledBlackImg", 2f);
			Invoke ("RaceCounterStart", 1f);
		}

		if (other.gameObject.tag.Equals ("RaceComplete")) { 
			other.gameObject.SetActive(false);
			FindObjectOfType<GameplayScript>().HideGameButtons();
			FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
		}
		if (other.gameObject.tag.Equals ("CompetitorHorse")) { 
			other.gameObject.SetActive(false);
			FindObjectOfType<GameplayScript>().HideGameButtons();
			FindObjectOfType<GameplayScript>().GameFailForAdsCalling();
		}
	}

	public void RaceCounterStart ()
	{
		// Example: a competitor at (10, 0, 20) puts this object at (10, 0, 15.5), and its yaw is
		// then fixed at -90 degrees.
		gameObject.transform.position = new Vector3 (CompetitorHorse.transform.position.x, CompetitorHorse.transform.position.y, CompetitorHorse.transform.position.z - 4.5f);
		gameObject.transform.rotation =  Quaternion.Euler (0f, -90f, 0f);
		countertext.SetActive (true);
		countertext.GetComponent<Animator> ().enabled = true;
	}

	void RaceStart ()
	{
		countertext.SetActive (false);
		RaceComplete.SetActive (true);
		CompetitorHorse.GetComponent<splineMove> ().enabled = true;
		CompetitorHorse.GetComponent<HorseController> ().gallop = true;
		CompetitorHorse.GetComponent<HorseController> ().fowardPressed = true;
		CompetitorHorse.GetComponent<HorseController> ().stand = false;
		CompetitorHorse.GetComponent<HorseController> ().maxSpeed = 3f;

		// The HorseController values are set first and then copied into the Animator parameters,
		// so the competitor's animation matches the state its controller was given.
		CompetitorHorse.GetComponent<Animator> ().SetBool (HashIDs.galopingHash, CompetitorHorse.GetComponent<HorseController> ().gallop);
		CompetitorHorse.GetComponent<Animator> ().SetBool (HashIDs.fowardHash, CompetitorHorse.GetComponent<HorseController> ().fowardPressed);
		CompetitorHorse.GetComponent<Animator> ().SetBool (HashIDs.standHash, CompetitorHorse.GetComponent<HorseController> ().stand);
		CompetitorHorse.GetComponent<Animator> ().SetFloat (HashIDs.sspeedHash, CompetitorHorse.GetComponent<HorseController> ().maxSpeed);
	}

	public void Two ()
	{
		gameObject.GetComponent<Text> ().text = "2";
	}
	public void One ()
	{
		gameObject.GetComponent<Text> ().text = "1";
	}
	public void Go ()
	{
		gameObject.GetComponent<Text> ().text = "Go...";
		RaceStart ();
	}

	void DisabledBlackImg ()
	{
		BlackImage.gameObject.SetActive (false);
	}
}
