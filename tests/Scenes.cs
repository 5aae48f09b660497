using UnityEngine;
using UnityEngine.SceneManagement;

// What the tests' scenes share: the loaded scene's name, a main camera, and a box-shaped collider.
static class Scenes
{
	public static string Active => SceneManager.GetActiveScene().name;

	public static GameObject MainCamera() => new GameObject("Main Camera", typeof(Camera), typeof(MixedVRCameraController)) { tag = "MainCamera" };

	public static GameObject Box(string name, float z, string tag = "Untagged")
	{
		var box = new GameObject(name, typeof(BoxCollider)) { tag = tag };
		box.transform.position = new Vector3(0, 0, z);
		return box;
	}
}
