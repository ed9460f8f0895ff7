/*
 * Scrolling level menu: a button saves its index plus one as "CurrentLevel", shows the "Loading"
 * image and loads the environment selection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;
public class LevelSelectionScriptScroll : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		Time.timeScale = 1f;
		int no = PlayerPrefs.GetInt ("totalLevels",1);

	} 
	public void LevelButtonClicked(int level)
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// Button 0 stores 1, and button 4 stores 5.
		PlayerPrefs.SetInt ("CurrentLevel", level+1);
		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
		Application.LoadLevel("Environment Selection");
	}
	// Update is called once per frame
	void Update () {
		
	}
	public void BackButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel("MainMenu");
	}
}
