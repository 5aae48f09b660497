// Stand-in for the community headset-camera script that the game used and did not ship: ToggleVR
// switches the headset view on or off.
using UnityEngine;
using UnityEngine.XR;

public class MixedVRCameraController : MonoBehaviour
{
	public void ToggleVR()
	{
		XRSettings.enabled = !XRSettings.enabled;
	}
}
