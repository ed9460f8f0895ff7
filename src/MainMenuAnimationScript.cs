/*
 * Cycles through four menu images, showing one at a time every 6 s from the first frame on.
 */
using UnityEngine;

public class MainMenuAnimationScript : MonoBehaviour {
	public GameObject img1;
	public GameObject img2;
	public GameObject img3;
	public GameObject img4;
	int currentImg;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		currentImg = 1;
		InvokeRepeating ("playAnimation", 0f, 6f);
	}
	void playAnimation()
	{
		HideAll ();
		if (currentImg == 1) {
			img1.SetActive (true);
		} else if (currentImg == 2) {
			img2.SetActive (true);
		} else if (currentImg == 3) {
			img3.SetActive (true);

		} else if (currentImg == 4) {
			img4.SetActive (true);
		}
		// currentImg wraps from 4 back to 1, giving img1, img2, img3, img4, img1 and so on.
		currentImg++;
		if (currentImg > 4) {
			currentImg = 1;
		}

	}
	void HideAll()
	{
		img1.SetActive (false);
		img2.SetActive (false);
		img3.SetActive (false);
		img4.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
