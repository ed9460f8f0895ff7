// Stand-in for the horse animation asset: the controller's flags and speed, and the Animator
// parameter ids it uses.
using UnityEngine;

public class HorseController : MonoBehaviour
{
	public bool gallop;
	public bool fowardPressed;
	public bool stand;
	public float maxSpeed;
}

public static class HashIDs
{
	public static readonly int galopingHash = Animator.StringToHash("Galloping");
	public static readonly int fowardHash = Animator.StringToHash("Forward");
	public static readonly int standHash = Animator.StringToHash("Stand");
	public static readonly int sspeedHash = Animator.StringToHash("Speed");
}
