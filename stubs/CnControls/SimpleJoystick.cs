// Stand-in for the on-screen joystick asset (CnControls): its two static axes and its knob, which
// it takes from its own RectTransform when it wakes.
using UnityEngine;

namespace CnControls
{
	public class VirtualAxis { public float Value; }

	public class SimpleJoystick : MonoBehaviour
	{
		public static VirtualAxis HorizintalAxis = new VirtualAxis();
		public static VirtualAxis VerticalAxis = new VirtualAxis();
		public static RectTransform _stickTransform;
		public static Vector2 _initialStickPosition;

		void Awake()
		{
			_stickTransform = GetComponent<RectTransform>();
			_initialStickPosition = _stickTransform.anchoredPosition;
		}
	}
}
