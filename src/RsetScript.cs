/*
 * Freezes the player and opens the reset dialog through reset(). resetBIKEPOS moves the player
 * back to the checkpoint pose held in the static chkPointP and chkPointR, which this class reads
 * but does not write.
 */
using UnityEngine;

public class RsetScript : MonoBehaviour
{
	public static Vector3 chkPointP;
	public static  Quaternion chkPointR;
	public GameObject maincamera;
public GameObject ResetDialog;
 public static bool video;
 public ResetDialogScript resdia;
 private bool renreliaBool = true;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		}
	
		/// <summary>
		/// The body stays kinematic for 0.1 seconds so physics does not act during the teleport;
		/// then isk makes it dynamic again.
		/// </summary>
		public void resetBIKEPOS()
		{
			transform.position = chkPointP;
			transform.rotation = chkPointR;
			GetComponent<Rigidbody>().isKinematic = true;
			Invoke("isk", 0.1f);
		}
	public void isk(){
		GetComponent<Rigidbody>().isKinematic = false;
	}
		
		public void reset()
		{
		
			  ResetDialog.SetActive(true);


		GetComponent<Rigidbody>().isKinematic = true;
		
		}

}
