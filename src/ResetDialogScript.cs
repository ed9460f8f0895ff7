/*
 * Handles the two choices in the reset dialog. No releases the player's physics, sets
 * RsetScript.video, clears watchvideo, hides the game buttons and runs GameplayScript's fail path.
 * Watch video shows an ad and moves the player to the checkpoint at once, without waiting for the
 * ad to end.
 */
using UnityEngine;
using UnityEngine.Advertisements;



public class ResetDialogScript : MonoBehaviour
{
	
public GameObject resetdialog;
  public static  bool watchvideo ;
  public static Vector3 chkPointP;
   public static  Quaternion chkPointR;
	public GameObject player;
	public RsetScript resetScript;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}

   public void NoBtnClicked()
   {
	    player.GetComponent<Rigidbody>().isKinematic = false;
	   RsetScript.video=true;
	   watchvideo = false;
	   resetdialog.SetActive(false);
	   print("sam");
	FindObjectOfType<GameplayScript>().HideGameButtons();
	    FindObjectOfType<GameplayScript>().GameFailForAdsCalling();
   }
   
    public void watchvideobtn()
   {
	   watchvideo = true;
	  print("asdafsd"); 
       Advertisement.Show();
		resetScript.resetBIKEPOS();
	   resetdialog.SetActive(false);
	   GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
  }

}
