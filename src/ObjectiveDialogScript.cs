/*
 * Shows the level objective dialog. Its OK button resumes time, shows the game buttons and sets
 * the static start flags that GameplayScript reads. isdisco is reset to false on each Start.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {

	public GameObject ObjectiveDialog;
	public GameObject ok;
	public static bool isdisco;

	// Use this for initialization
	void Start () {
	
	isdisco=false;
	
	}

	public void ShowObjectiveDialog()
	{
	    ObjectiveDialog.SetActive(true);
	}
	
	public void HideObjectiveDialog()
	{
	    ObjectiveDialog.SetActive(false);
	}

	public void OkButtonClicked()
       {
		Time.timeScale = 1;
		 GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		 // Expects a GameplayScript in the scene; FindObjectOfType returns null otherwise.
		 FindObjectOfType<GameplayScript>().ShowGameButtons();
		 isdisco=true;
		 GameplayScript.isGameStarted = true;
		 GameplayScript.istiger = true;
		 ok.SetActive(false);
		 HideObjectiveDialog();
	   
      }

}
