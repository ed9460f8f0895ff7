using UnityEngine;

public class playercontroller : MonoBehaviour {
	// Coins collected, shown as the reward when a level is complete.
	public static int coinscore;
}
