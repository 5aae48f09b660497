/*
 * Drives a joystick-controlled player in a Unity scene. Each frame it turns and moves the
 * transform when input is outside the dead-zone limits. In the normal_game1 scene, once the camera
 * passes a z threshold, it stops the background music and fades to normal_game2. Entering a
 * trigger tagged trigger_to_ask shows a question, plays the talk animation and starts a coroutine.
 * After 2.5 seconds the coroutine repositions the mother, swaps cameras, hides the controls and
 * plays the explanation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class Player3DExample : MonoBehaviour
{
    [SerializeField]
    public Joystick joystick;
    /// <summary>
    /// Player的移動速度
    /// </summary>
    public float moveSpeed = 4.0F;
    /// <summary>
    /// Player的旋轉速度
    /// </summary>
    public float RotateSpeed = 20.0F;
    public float limitVerticalMax;
    public float limitVerticalMin;
    public float limitHorizontalMax;
    public float limitHorizontalMin;
    public Text text;
    public GameObject mother;


    public Transform me;
    public Animator aniM;
    public GameObject mecam;
    public GameObject seccam;
    public GameObject control;

    public AudioSource sick_game1_noisy;
    public AudioSource sick_game1_bg;
    public AudioSource normal_game1_bg2;
    public AudioSource normal_game1_bg;
    public AudioSource normal_game3_momtalk;

    // Update is called once per frame
    void Update()
    {
        Scene scene = SceneManager.GetActiveScene();
        // Input inside [limitHorizontalMin, limitHorizontalMax] is ignored as a dead zone. Outside
        // it the player turns, and moves by the vertical axis unless the branch below moves it.
        if (joystick.Horizontal > limitHorizontalMax || joystick.Horizontal < limitHorizontalMin)
        {
            // This branch moves the player only while vertical input is inside its limits.
            // Otherwise the block below moves it, so the player is never moved twice in one frame.
            // For example, vertical 0.9 with limitVerticalMax 0.2 skips this branch and moves at
            // the next block.
            if (joystick.Vertical <= limitVerticalMax && joystick.Vertical >= limitVerticalMin)
                transform.Translate(joystick.Vertical * moveSpeed * Time.deltaTime * Vector3.forward);
            transform.Rotate(joystick.Horizontal * RotateSpeed * Time.deltaTime * Vector3.up);
        }
        if (joystick.Vertical > limitVerticalMax || joystick.Vertical < limitVerticalMin)
        {
            transform.Translate(joystick.Vertical * moveSpeed * Time.deltaTime * Vector3.forward);
        }
        if (scene == SceneManager.GetSceneByName("normal_game1"))
        {
            // The condition stays true once crossed, so the music stop and fade run again on every
            // later frame until the scene changes.
            if (mecam.transform.position.z >= 16.26f)
            {
                normal_game1_bg.Stop();
                normal_game1_bg2.Stop();
                Initiate.Fade("normal_game2", Color.black, 2.0f);
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "trigger_to_ask")
        {
            text.text = "他怎麼了?";
            aniM.Play("talk");
            // Disabling the collider keeps the trigger from firing again and restarting the
            // coroutine.
            other.gameObject.GetComponent<Collider>().enabled = false;
            // The coroutine is started by name, so this string must match the method name.
            StartCoroutine("slow_text");
        }
    }

    IEnumerator slow_text()
    {
        yield return new WaitForSeconds(2.5f);
        mother.transform.localPosition = new Vector3(-5.72f, 1.05f, 8.28f);
        mother.transform.localRotation = Quaternion.Euler(-0.589f, 96.148f, -0.061f);
        // The view switches to seccam and the control object is hidden for the scripted talk.
        mecam.SetActive(false);
        seccam.SetActive(true);
        control.SetActive(false);
        normal_game3_momtalk.Play();
        text.text = "因為聲音太大聲，同時也太多人，讓他很緊張。這種時候可以讓他在旁邊靜一靜，他就不會這麼慌張了！";
    }
}
