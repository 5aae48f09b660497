// The start: does Unity's part for the headset street scene "sick_game1_vr". It builds the scene's
// objects (blank ones where the art would be), loads it, holds the stick forward once control
// returns, and prints each change of the on-screen text and each scene load until the player
// reaches the park scene "sick_game2_vr".
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class SickGame1Vr
{
	public const string Wall = "OrnateWall_Wall_LongShort (3)";

	public static void Register()
	{
		Host.Register("sick_game1_vr", Build);
		Host.Register("sick_game2_vr");
	}

	/// <summary>The player walks along +z from the origin; the park's wall stands 30 m ahead.</summary>
	public static void Build()
	{
		var camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		var player = new GameObject("player", typeof(BoxCollider), typeof(controller)) { tag = "Player" };
		var scene = player.AddComponent<VRLookwalk1>();
		scene.camg = camera;
		scene.walk = Hidden("walk", typeof(AudioSource));
		scene.tree = Hidden("tree", typeof(AudioSource));
		scene.trump = Hidden("trump", typeof(AudioSource));
		scene.play = Hidden("play", typeof(AudioSource));
		scene.dadg = Hidden("dadg", typeof(Animator));
		scene.momg = Hidden("momg", typeof(Animator));
		scene.dad = scene.dadg.GetComponent<Animator>();
		scene.mom = scene.momg.GetComponent<Animator>();
		Host.Fill(scene);
		Host.Add<change_light>("traffic light").green.SetActive(false);
		var wall = new GameObject(Wall, typeof(BoxCollider));
		wall.transform.position = new Vector3(0, 0, 30);
		wall.GetComponent<BoxCollider>().size = new Vector3(20, 5, 1);
	}

	static GameObject Hidden(string name, Type component)
	{
		var hidden = new GameObject(name, component);
		hidden.SetActive(false);
		return hidden;
	}
}

public static class Program
{
	public static void Main()
	{
		Host.Reset();
		SickGame1Vr.Register();
		SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine($"{Time.time,6:F2} s  scene \"{scene.name}\" loaded");
		Host.Load("sick_game1_vr");
		var player = Object.FindObjectOfType<controller>();
		var word = Object.FindObjectOfType<VRLookwalk1>().word;
		var shown = word.text;
		while (SceneManager.GetActiveScene().name == "sick_game1_vr" && Time.time < 120)
		{
			if (player.enabled)
				Input.axes["Vertical"] = 1;
			Host.Frame();
			if (word.text != shown)
				Console.WriteLine($"{Time.time,6:F2} s  at z {player.transform.position.z,5:F1}  text: {(shown = word.text).Replace("\n", " ")}");
		}
	}
}
