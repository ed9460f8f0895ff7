/*
 * Handles waking the player. Start disables every vehicle's EVP.VehicleController. The wake button
 * shows a black image and schedules two calls. After 1 second, CharacterEnable swaps the sleeping
 * Player2 for Player1, hides the house and sleeping camera, shows the joystick and retargets the
 * free-look camera. After 2 seconds, the black image hides, so the swap happens while the screen
 * is covered.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

public class PlayerHandler : MonoBehaviour
{

    public Image BlackImage;
    public GameObject Player1;
    public GameObject Player2;
    public GameObject WakeUpBtn;
    public GameObject MainCam;
	public GameObject SleepingCam;
	public GameObject[] vehicle;
	public  GameObject house;

	// Use this for initialization
	void Start () 
    {
	
		for(int i=0;i< vehicle.Length;i++){
		vehicle[i].GetComponent<EVP.VehicleController>().enabled=false;
		}
	}

    public void WakeUpBtnClicked()
    {
        BlackImage.gameObject.SetActive(true);
        // Invoke delays use scaled time, so with the time scale at 0 neither call fires.
        Invoke("DisabledBlackImg", 2);
        Invoke("CharacterEnable", 1);

    }

    void DisabledBlackImg()
    {
        BlackImage.gameObject.SetActive(false);
    }

    public void CharacterEnable()
	{
		house.SetActive(false);
        WakeUpBtn.SetActive(false);
        Player2.SetActive(false);
        Player1.SetActive(true);
		SleepingCam.SetActive(false);
		// Expects a PickCarAndHorseScript in the scene; FindObjectOfType returns null otherwise.
		FindObjectOfType<PickCarAndHorseScript>().Joystick.SetActive(true);
		MainCam.GetComponent<FreeLookCam>().FindAndTargetPlayer1();

	}
}
