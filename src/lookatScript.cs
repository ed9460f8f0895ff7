using UnityEngine;

/// <summary>
/// The objective arrow over a car: turns to face its Target every frame.
/// </summary>
public class lookatScript : MonoBehaviour {
	public GameObject Target;

	// Update is called once per frame
	void Update () {
		// Levels 5, 7 and 9 give the arrows no target.
		if (Target != null) {
			transform.LookAt (Target.transform);
		}
	}
}
