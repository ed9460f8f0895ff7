/*
 * Shows the loading image, then asks for the Gameplay scene.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {
	public GameObject LoadingImage;

	public void loadingscreen()
	{
		LoadingImage.SetActive (true);
		Application.LoadLevel ("Gameplay");
	}
}
