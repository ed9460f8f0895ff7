using UnityEngine;

/// <summary>
/// Runs the treadmill belt while enabled by moving its texture along.
/// </summary>
public class ExampleClass : MonoBehaviour {
	public float scrollSpeed = 0.5f;

	// Update is called once per frame
	void Update () {
		Material belt = GetComponent<Renderer> ().material;
		belt.mainTextureOffset = new Vector2 (belt.mainTextureOffset.x, belt.mainTextureOffset.y + scrollSpeed * Time.deltaTime);
	}
}
