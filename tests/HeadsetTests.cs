using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in keeps one world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HeadsetTests
{
	[Fact]
	public void V4_sick_street_waits_for_the_light_then_walks_into_the_noise_to_the_park_wall()
	{
		Host.Reset();
		SickGame1Vr.Register();
		Host.Load("sick_game1_vr");
		var scene = Object.FindObjectOfType<VRLookwalk1>();
		var player = scene.GetComponent<controller>();
		var bench = new GameObject("bench", typeof(BoxCollider));
		bench.transform.position = new Vector3(0, 0, 6);
		Input.axes["Vertical"] = 1;

		Host.Run(0.7f);
		Assert.Null(scene.word.text);
		Assert.True(Camera.main.trackingDisabled);
		Host.Run(0.2f);
		Assert.Equal("小心車!現在是紅燈", scene.word.text);
		Assert.Equal(0, scene.car2.speed);
		Host.Run(2);
		Assert.Equal(" ", scene.word.text);
		Assert.Equal(1, scene.car3.speed);
		Assert.Equal("cam_lightcar", scene.camlook.state);
		Host.Run(15.8f);
		Assert.False(scene.tree.activeSelf);
		Assert.Equal(0, player.transform.position.z);
		Host.Run(0.2f);
		Assert.True(scene.tree.activeSelf);
		Assert.True(Object.FindObjectOfType<change_light>().green.activeSelf);
		Host.Run(3.2f);
		Assert.True(player.enabled);
		Assert.False(Camera.main.trackingDisabled);
		Assert.True(scene.bg.isPlaying);
		Assert.True(scene.dad.GetBool("GO"));
		Input.axes["Vertical"] = 0.5f;
		Host.Frame();
		Assert.False(scene.mom.GetBool("GO"));

		Input.axes["Vertical"] = 1;
		Host.Run(2);
		Assert.True(scene.walk.activeSelf);
		Assert.False(scene.trump.activeSelf);
		Assert.Equal("sick_game1_vr", SceneManager.GetActiveScene().name);
		Assert.False(scene.fade.GetBool("f"));
		Host.Run(3.7f);
		Assert.True(scene.play.activeSelf);
		Host.Run(0.1f);
		Assert.True(scene.fade.GetBool("f"));
		Assert.False(scene.bg.isPlaying);
		Assert.False(scene.trump.GetComponent<AudioSource>().enabled);
		Host.Run(1.6f);
		Assert.Equal("sick_game1_vr", SceneManager.GetActiveScene().name);
		Host.Run(0.1f);
		Assert.Equal("sick_game2_vr", SceneManager.GetActiveScene().name);
	}
}
