using UnityEngine;



public class RotatingPanel : MonoBehaviour
{

public float direction;
public float angle;
	// Use this for initialization
	void Start ()
	{

		// Flips the sign every second, so the swing reverses once per second.
		InvokeRepeating("changeDirection", 1f, 1f);

	}

void changeDirection()
{
direction = - direction;
}

	// Update is called once per frame
	void Update ()
	{

// PingPong keeps the yaw within 0 to angle, moving at 20 degrees per second scaled by direction.
transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, Mathf.PingPong(transform.localEulerAngles.y + Time.deltaTime*20*direction, angle), transform.localEulerAngles.z);

	}

}
