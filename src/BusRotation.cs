using UnityEngine;

public class BusRotation : MonoBehaviour {

	public float speed;

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Turns speed full turns per second about z; speed 0.5 gives 180 degrees per second.
		transform.Rotate(new Vector3(0,0,360) * Time.deltaTime * speed);
	}
}
