using UnityEngine;

using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene by its build index and replaces every scene currently loaded.
/// </summary>
public class LoadLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		
	}
		
	public void LoadLvl(int lvl){
		SceneManager.LoadSceneAsync (lvl, LoadSceneMode.Single);
	}


}
