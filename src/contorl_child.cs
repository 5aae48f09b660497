/*
 * Reacts to the target entering this object's trigger by starting a talk animation, a camera
 * animation and the caption. It then steps through a timed caption sequence that ends by calling
 * Initiate.Fade with sick_game3.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class contorl_child : MonoBehaviour {

	public GameObject target;
	public Text os;
	public Animator ani;
	public Animator camera;
	public GameObject playtogether;
	public GameObject sayno;
	public GameObject bgm;
		
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == target)
		{
		ani.Play ("talk2");
		playtogether.SetActive (true);
		camera.Play ("sick_game2_camera");
		os.enabled = true;
		StartCoroutine ("show_os");
		}
	}

	IEnumerator show_os(){
		// Timeline from the trigger: 8 s, then 3 s more, then 6 s more, so Initiate.Fade runs
		// about 17 seconds after the target enters.
		yield return new WaitForSeconds (8);
		os.text = "好吵！不要碰我...";
		playtogether.SetActive (false);
		yield return new WaitForSeconds (3);
		os.text = "我受不了了！我要離開這裡！";
		sayno.SetActive (true);
		yield return new WaitForSeconds (6.0f);
		os.enabled = false;
		bgm.SetActive (false);
		Initiate.Fade ("sick_game3", Color.black, 2f);
	}
}
