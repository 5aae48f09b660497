/*
 * startVR loads the cardboard XR device, waits one frame for the load to take effect, then enables
 * XR.
 */
using UnityEngine;
using System.Collections;

public class toggleVR : MonoBehaviour {

	public void startVR () {
		StartCoroutine ("togglevr");
	}
	IEnumerator togglevr(){
		UnityEngine.XR.XRSettings.LoadDeviceByName ("cardboard");
		yield return null;
		UnityEngine.XR.XRSettings.enabled = true;
	}
}
