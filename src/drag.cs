/*
 * Lets the player drag Target sideways with the mouse inside a band of world z. When something
 * enters this object's trigger, control passes to a scripted sequence. That sequence switches
 * cameras and rewrites the caption, then after seven seconds restores the joystick and main camera
 * and swaps girl1 and girl2 for their copies.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class drag : MonoBehaviour {


	private bool _mouseState;
	public GameObject Target;
	public Vector3 screenSpace; 
	public Vector3 offset;
	public GameObject joystick;
	public GameObject mecam;
	public Animator cam;
	public GameObject seccam;
	public GameObject girl1;
	public GameObject girl2;
	public Text text;
	public GameObject girl_copy;
	public GameObject girl_copy2;
	public GameObject arrow;
	


	void Start () {
		
	}
	void Update () {
		RaycastHit hit;

		if (Input.GetMouseButtonDown(0)){
			if (Target == GetClickedObject(out hit)) 
			{
				_mouseState = true;
				screenSpace = Camera.main.WorldToScreenPoint(Target.transform.position);
				// offset keeps the grab point so the object doesn't jump to the cursor. Only the
				// mouse x is used, and y stays at the object's screen y, so vertical mouse motion
				// is ignored.
				offset = Target.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, screenSpace.y, screenSpace.z));
			}
		}
		if (Input.GetMouseButtonUp(0)){

			_mouseState = false;
			// On release, a z past either limit is snapped back to it; for example, z 78.0 becomes
			// 77.644, with x and y reset too.
			if(Target.transform.position.z > 77.644f){
				_mouseState = false;
				Target.transform.position = new Vector3 (222.7f,0.295016f, 77.644f);
			}
			if(Target.transform.position.z < 76.16418f){
				Target.transform.position = new Vector3 (222.85f, 0.295f, 76.16418f);
			}
			}
			if (_mouseState)
			{
			// Dragging moves Target only while z lies in [76.16418, 77.644]. Once a frame puts it
			// outside, it stays there until release snaps it back.
			if ( Target.transform.position.z >= 76.16418f &&Target.transform.position.z <=77.644f) {
				Vector3 curScreenSpace = new Vector3 (Input.mousePosition.x, screenSpace.y, screenSpace.z);
				Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenSpace) + offset;
				Target.transform.position = curPosition;
			}
			}
	}

	private GameObject GetClickedObject(out RaycastHit hit)
	{
		GameObject target = null;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		if (Physics.Raycast(ray.origin, ray.direction * 10, out hit)){
			target = hit.collider.gameObject;
		}
		return target;
	}
	void OnTriggerEnter(Collider other)
	{
		// Disabling the component stops Update, so dragging ends, but the coroutine started below
		// still runs.
		enabled =false;
		arrow.SetActive (false);
		joystick.SetActive (false);
		StartCoroutine ("next");
	}

	IEnumerator next(){
		yield return new WaitForSeconds (1.2f);
		mecam.SetActive (false);
		seccam.SetActive (true);
		text.text = "咦？你後面有一個小朋友看起來很緊張，\n是不是沒人陪他玩？";
		joystick.SetActive (false);
		cam.Play ("normal_game2_camera_move");
		yield return new WaitForSeconds (7.0f);
		text.text = "我們一起去找他來玩好了!\n(往右轉去尋找他)";
		girl_copy.SetActive (true);
		girl_copy2.SetActive (true);
		mecam.SetActive (true);
		seccam.SetActive (false);
		joystick.SetActive (true);
		girl1.SetActive (false);
		girl2.SetActive (false);
	}
}
