using UnityEngine;

/// <summary>
/// Re-applies landscape auto-rotation every frame, so later changes to Screen.orientation are
/// overridden.
/// </summary>
public class phone_rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
	}
}
