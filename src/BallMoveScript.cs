/*
 * Button handlers set flags that FixedUpdate reads each physics step: forward pushes the ball
 * along world z, and right spins it about its local x axis at 20 degrees per second.
 */
using UnityEngine;

public class BallMoveScript : MonoBehaviour 
{
	bool forward;
	bool right;

	public Rigidbody ball;
	public float speed;

	// Use this for initialization
	void Start ()
	{
	forward = false;
	right = false;

	}

	void FixedUpdate () 
	{
	 	if (forward) 
	 	{
			Vector3 move = new Vector3( 0.0f, 0.0f , Time.deltaTime); 
			ball.AddForce (move * speed);
		}
		if (right) 
		{
			ball.gameObject.transform.Rotate (Vector3.right * Time.deltaTime * 20.0f);
		}	
	}

	public void forwardButtonDown()
	{
		forward =  true;
	}

	public void forwardButtonUp()
	{
		forward = false;
	}

	public void rightButtonDown()
	{
		right = true;
	}

	public void rightButtonUp()
	{
		right = false;
	}
}
