/*
 * Turns off automatic head tracking for the camera at start; when a Player-tagged collider enters,
 * it resets the camera object's rotation, sets two animator flags and restores tracking 13.6
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.XR;
using UnityEngine.UI;

public class VRLookwalk2 : MonoBehaviour {
    
    public Animator self;
    public Animator vb;
    public Camera cam;
    public GameObject camg;

	// Use this for initialization
	void Start () {
        XRDevice.DisableAutoXRCameraTracking(cam, true);
    }
    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "Player")
        {
            camg.transform.rotation = Quaternion.Euler(0, 0, 0);
            vb.SetBool("change", true);
            self.SetBool("talk", true);
            StartCoroutine(change());
            // Disabling this trigger keeps a second entry from restarting the sequence and its
            // coroutine.
            gameObject.GetComponent<Collider>().enabled = false;
        }
    }
    IEnumerator change()
    {
        yield return new WaitForSeconds(13.6f);
        XRDevice.DisableAutoXRCameraTracking(cam, false);
        camg.transform.rotation = Quaternion.Euler(0, 0, 0);
    }
}
