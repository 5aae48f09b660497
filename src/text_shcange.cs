/*
 * Runs a timed opening chosen by the active scene's name, and public methods set caption lines.
 * normal_game2 waits 2 s, sets a caption and starts move, which places and turns me before showing
 * the drag hint. normal_game1 waits 4 s, blanks the caption and sets normal_game1_car's speed to
 * 3. normal_game2_vr sets captions, resets camg's rotation, shows controller and sets
 * touch.sensor.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class text_shcange : MonoBehaviour {
	public Text text;
	public GameObject joystick;
	public GameObject mecam;
	public Animator cam;
	public GameObject seccam;
	public GameObject girl1;
	public GameObject girl2;
	public touch touch;
	public GameObject controller;
	public GameObject camg;
	public Camera target;
	public GameObject me;
	public Animator normal_game1_car;
	void Start () {
		FindObjectOfType<touch>();
		StartCoroutine ("show_next");
	}
	IEnumerator show_next(){
		Scene currentScene = SceneManager.GetActiveScene();
		if(currentScene == SceneManager.GetSceneByName("normal_game2")){
			yield return new WaitForSeconds(2f);
			text.text = "好呀！我們去沙堆玩";
			StartCoroutine ("move");
		}
		if (currentScene == SceneManager.GetSceneByName ("normal_game1")) {
			yield return new WaitForSeconds (4f);
			text.text = " ";
			normal_game1_car.speed = 3f;

		}
		if (currentScene == SceneManager.GetSceneByName ("normal_game2_vr")) {
			Debug.Log ("in");
			yield return new WaitForSeconds(2f);
			text.text = "好呀！我們來堆沙堡";
			camg.transform.rotation = Quaternion.Euler (0, 0, 0);
			yield return new WaitForSeconds(1f);
			controller.SetActive (true);
			text.text = "這個沙堡太高了，\n我想移到左邊去。\n(點擊C鍵移動沙堡)";
			touch.sensor = true;
		}
	}

	IEnumerator move(){
		yield return new WaitForSeconds (1f);
		me.transform.position = new Vector3 (226.4589f, 0.51f,76.99632f);
		me.transform.rotation = Quaternion.Euler (0, -93.729f, 0);
		yield return new WaitForSeconds (0.5f);
		text.text = "這個沙堡太高了，我想移到左邊去。\n(紅色箭頭處的沙堡拖動至左邊)";
	}
	public void change_text(){
		joystick.SetActive (true);
		mecam.SetActive (true);
		// Deactivating this object ends coroutines still running on it, but this method keeps
		// executing, so the caption below is still set.
		this.gameObject.SetActive (false);
		text.text = "綠燈囉！可以過馬路了\n(往前走至公園)";
	}
	public void change_text1(){
		text.text = "右邊沒車！";
	}
	public void change_text2(){
		text.text = "左邊也沒車！";
	}
}
