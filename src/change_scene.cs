/*
 * Moves the player between scenes: public methods either load a scene directly or show a loading
 * object and load one asynchronously, and a trigger picks the next step from the active scene. Two
 * methods store a path flag in PlayerPrefs before both load ChooseVideo. Timed coroutines stop the
 * scene's audio before fading or loading.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class change_scene : MonoBehaviour
{
    /// <summary>
    /// 1 marks the sick path and 2 the normal path when written to PlayerPrefs.
    /// </summary>
    private int num = 0;
    public AudioSource aso;
    public AudioSource intro_to_screenshot;
    public AudioSource sick_game1_aso;
    public AudioSource sick_game1_noisy;
    public AudioSource normal_game1_aso;
    public AudioSource normal_game1_aso2;
    public AudioSource normal_game2_aso;
    public AudioSource normal_game3_aso;
    private AsyncOperation operation;
    public GameObject loading;
    public AudioSource sick_game3_aso;
    public GameObject finish_os_c;
   
    public void change_to_start()
    {
        SceneManager.LoadScene("start");
    }
    public void change_to_screenshoht()
    {
        SceneManager.LoadScene("Example");

    }
    public void change_to_sick_start_video()
    {
        // The loading object is shown first so it is visible while the async load runs.
        loading.SetActive(true);
        operation = SceneManager.LoadSceneAsync("sick_start_video");
    }
    public void Changetoshoosecharacter()
    {
        SceneManager.LoadScene("choose_character");
        // LoadScene only swaps scenes at the end of the frame, so this call still flags the audio
        // source's object in time to survive the change.
        DontDestroyOnLoad(aso);
    }
    public void Change_to_choose_character_VR()
    {
        SceneManager.LoadScene("choose_character(VR)");
        DontDestroyOnLoad(aso);
    }
    public void go_to_warning_normal()
    {
        num = 2;
        // Both warning methods load ChooseVideo, so the stored num is what tells the two paths
        // apart.
        PlayerPrefs.SetInt("num", num);
        loading.SetActive(true);
        operation = SceneManager.LoadSceneAsync("ChooseVideo");
    }
    public void go_to_warning_sick()
    {
        num = 1;
        PlayerPrefs.SetInt("num", num);
        loading.SetActive(true);
        operation = SceneManager.LoadSceneAsync("ChooseVideo");
    }
    public void changeto_finish_video()
    {
        loading.SetActive(true);
        sick_game3_aso.Stop();
        // The one-second wait lets the loading object appear with the audio stopped before
        // sick_end_video starts loading.
        StartCoroutine("delay");
    }
    IEnumerator delay()
    {
        yield return new WaitForSeconds(1);
        operation = SceneManager.LoadSceneAsync("sick_end_video");
    }
    public void finish_os()
    {
        finish_os_c.SetActive(true);

    }
    public void changeto_normal_start_video()
    {
        loading.SetActive(true);
        operation = SceneManager.LoadSceneAsync("normal_start_video");
    }
    void OnTriggerEnter(Collider other)
    {
        // Any collider entering runs this; the active scene alone picks the action, and scenes not
        // listed do nothing.
        Scene currentScene = SceneManager.GetActiveScene();

        if (currentScene == SceneManager.GetSceneByName("sick_game1"))
        {
            sick_game1_aso.Stop();
            sick_game1_noisy.Stop();
            Initiate.Fade("sick_game2", Color.black, 2.0f);
        }
        if (currentScene == SceneManager.GetSceneByName("normal_game2"))
        {
            StartCoroutine("waitforani");
        }
        if (currentScene == SceneManager.GetSceneByName("normal_game3"))
        {
            StartCoroutine("waitforani2");
        }
    }
    /// <summary>
    /// Waits 13 seconds before stopping the audio and fading to normal_game3.
    /// </summary>
    IEnumerator waitforani()
    {
        yield return new WaitForSeconds(13);
        normal_game2_aso.Stop();
        Initiate.Fade("normal_game3", Color.black, 2.0f);
    }
    IEnumerator waitforani2()
    {
        yield return new WaitForSeconds(10);
        normal_game3_aso.Stop();
        loading.SetActive(true);
        operation = SceneManager.LoadSceneAsync("normal_end_video");
    }
}
