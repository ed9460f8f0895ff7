using UnityEngine;


public class ScreenShotScript : MonoBehaviour
{
	private int imageName;
	public int resolutionX = 2;
	// Use this for initialization
	void Start ()
	{

	// The counter is saved so file names keep increasing across sessions rather than overwriting
	// Image1.png.
	imageName = PlayerPrefs.GetInt("ImageName");
	}


	// Update is called once per frame
	void Update ()
	{
	if(Input.GetKeyDown(KeyCode.F))
	{
	imageName++;
	PlayerPrefs.SetInt("ImageName", imageName);
 	
 	 print("meknvlkefnvldknv");
 	// resolutionX is a supersize factor: 2 means twice the screen resolution.
 	Application.CaptureScreenshot("Image"+ imageName+".png", resolutionX);
	}

	}
	void OnMouseDown()
	{
 
}
}
