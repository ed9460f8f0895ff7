// Stand-in for the path-following asset (SWS): a script that is switched on and off; no path is run here.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour { }
}
