/*
 * Disables people_follow on boy1, boy2 and girl1 when the scene starts and re-enables it one
 * second later. The three characters therefore stand still for their first second before walking
 * their routes.
 */
using UnityEngine;
using System.Collections;

public class delay_child_start : MonoBehaviour {
	public GameObject boy1;
	public GameObject boy2;
	public GameObject girl1;
	// Use this for initialization
	void Start () {
		boy1.gameObject.GetComponent<people_follow>().enabled = false;
		boy2.gameObject.GetComponent<people_follow>().enabled = false;
		girl1.gameObject.GetComponent<people_follow>().enabled = false;
		StartCoroutine ("delay");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator delay () {
		yield return new WaitForSeconds(1.0f);	
		boy1.gameObject.GetComponent<people_follow>().enabled = true;
		boy2.gameObject.GetComponent<people_follow>().enabled = true;
		girl1.gameObject.GetComponent<people_follow>().enabled = true;

	}
}
