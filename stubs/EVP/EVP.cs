// Stand-in for the vehicle physics asset (EVP): the controller, its camera and its input, with the
// members the scripts set. Nothing is driven here.
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour { }

	public class VehicleCameraController : MonoBehaviour { public Transform target; }

	public class VehicleStandardInput : MonoBehaviour { public VehicleController target; }
}
