using UnityEngine;
using UnityEngine.UI;
public class sick_game2_controlcamera : MonoBehaviour {
	public GameObject mecam;
	public GameObject anicam;
	public GameObject joystick;
	public GameObject heartbeat;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Switches from the scripted camera to the player camera and shows the joystick.
	/// </summary>
	public void camera(){
		mecam.SetActive (true);
		anicam.SetActive (false);
		joystick.SetActive (true);
	}
	public void heartbeat_play(){
		heartbeat.SetActive (true);
	}

}
