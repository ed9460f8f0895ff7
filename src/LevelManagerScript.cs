using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Finds the level parent and reads the saved level but keeps neither beyond Start.
/// </summary>
public class LevelManagerScript : MonoBehaviour {
	GameObject LevelParent;
	public Text LevelText;
	// Use this for initialization
	void Start () {
		LevelParent = GameObject.Find ("Levels");
		int CurrentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
