/*
 * Switches a light display to green after a delay chosen by the active scene: 15 seconds in
 * sick_game1, 5 in normal_game1 or normal_game1_vr, and 16 in sick_game1_vr. Each coroutine ends
 * by activating green and hiding black and red, and no other scene starts any of them.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class change_light : MonoBehaviour
{
    public GameObject green;
    public GameObject black;
    public GameObject red;
    private Scene currentScene;

    // Use this for initialization
    void Start()
    {
        currentScene = SceneManager.GetActiveScene();
        if (currentScene == SceneManager.GetSceneByName("sick_game1"))
        {
            // Coroutines are started by string name, so renaming any of the three methods below
            // breaks the match with these strings.
            StartCoroutine("changelight");
        }
        if (currentScene == SceneManager.GetSceneByName("normal_game1") || currentScene == SceneManager.GetSceneByName("normal_game1_vr"))
        {
            StartCoroutine("changelight_normal");
        }
        if (currentScene == SceneManager.GetSceneByName("sick_game1_vr"))
        {
            StartCoroutine("changelight_sickgame1_vr");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// After the 15-second wait, green becomes the only one of the three objects left active.
    /// </summary>
    IEnumerator changelight()
    {
        yield return new WaitForSeconds(15);
        green.SetActive(true);
        black.SetActive(false);
        red.SetActive(false);

    }
    IEnumerator changelight_normal()
    {
        yield return new WaitForSeconds(5);
        green.SetActive(true);
        black.SetActive(false);
        red.SetActive(false);

    }
    IEnumerator changelight_sickgame1_vr()
    {
        yield return new WaitForSeconds(16);
        green.SetActive(true);
        black.SetActive(false);
        red.SetActive(false);

    }
}
