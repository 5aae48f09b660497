/*
 * Moves the player from joystick input. A horizontal value outside the dead zone rotates the
 * player, and a vertical value outside it moves the player forward or back while father and mother
 * play walk animations; otherwise they idle. In sick_game1, once mecam reaches z 15.44, the
 * background audio and four music sources stop and Initiate.Fade is called with sick_game2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class player_move_sick1 : MonoBehaviour {

	public Joystick joystick;
	public float moveSpeed = 4;
	public float RotateSpeed = 20;
	public float limitVerticalMax;
	public float limitVerticalMin;
	public float limitHorizontalMax;
	public float limitHorizontalMin;
	public AudioSource[] music;
	public AudioSource sick_game1_bg;
	public GameObject mecam;
	public Animator father;
	public Animator mother;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Scene currentScene = SceneManager.GetActiveScene ();
		//左右旋轉
		if (joystick.Horizontal > limitHorizontalMax || joystick.Horizontal < limitHorizontalMin) {
			// While turning, a vertical value inside the dead zone still translates the player, so
			// slight input moves it slowly during a turn.
			if (joystick.Vertical <= limitVerticalMax && joystick.Vertical >= limitVerticalMin)
				transform.Translate(joystick.Vertical * moveSpeed * Time.deltaTime * Vector3.forward);
			transform.Rotate (joystick.Horizontal * RotateSpeed * Time.deltaTime * Vector3.up);
		}
		//前後走
		if (joystick.Vertical > limitVerticalMax || joystick.Vertical < limitVerticalMin) {
			transform.Translate(joystick.Vertical * moveSpeed * Time.deltaTime * Vector3.forward);
			father.Play ("M_walk");
			mother.Play ("F_walk");

		} else if (joystick.Vertical <= limitVerticalMax || joystick.Vertical >= limitVerticalMin) {
			father.Play ("M_idle");
			mother.Play ("F_idle");
		}


		if (currentScene == SceneManager.GetSceneByName ("sick_game1")) {
			if (mecam.transform.position.z >= 15.44f) {
				sick_game1_bg.Stop ();
				// Stops exactly music[0] through music[3], so the array needs at least four
				// entries.
				for (int i = 0; i < 4; i++) {
					music [i].Stop ();
				}
				Initiate.Fade ("sick_game2", Color.black, 2f);
			}
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "one_stage_people"){
		}
	
	}
}
