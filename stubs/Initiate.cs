// Stand-in for the community scene-fade script that the game used and did not ship: Fade asks for
// the scene's load, as the end of the fade would, and ignores further calls until a scene loads.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Initiate
{
	static bool fading;

	static Initiate()
	{
		SceneManager.sceneLoaded += (scene, mode) => fading = false;
	}

	public static void Fade(string scene, Color col, float multiplier)
	{
		if (fading)
			return;
		SceneManager.LoadScene(scene);
		fading = true;
	}
}
