// Stand-in for the standard assets' follow camera: it keeps the target it is given.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
	public class FreeLookCam : MonoBehaviour
	{
		public Transform target;

		public void SetTarget(Transform newTransform) { target = newTransform; }

		public void FindAndTargetPlayer1()
		{
			var player = GameObject.Find("Player1");
			if (player != null) SetTarget(player.transform);
		}
	}
}
