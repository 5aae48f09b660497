using UnityEngine;
using UnityEngine.XR;
using Xunit;
using static Scenes;
using Object = UnityEngine.Object;

// The engine stand-in keeps one world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HeadsetTests
{
	[Fact]
	public void sick_street_waits_for_the_light_then_walks_into_the_noise_to_the_park_wall()
	{
		// Reset with no names registers no scenes, so SickGame1Vr.Register supplies both and the
		// load runs the street's builder.
		Host.Reset();
		SickGame1Vr.Register();
		Host.Load("sick_game1_vr");
		var scene = Object.FindObjectOfType<VRLookwalk1>();
		var player = scene.GetComponent<controller>();
		// A blank 1 m box on the walking line at z 6; Host.Touch sends OnTriggerEnter to both
		// objects once the player's box first overlaps it, at a player z of 5 or more.
		var bench = new GameObject("bench", typeof(BoxCollider));
		bench.transform.position = new Vector3(0, 0, 6);
		// Held for the whole test, so any frame with the walker enabled moves the player 5 × 0.05
		// = 0.25 m along +z.
		Input.axes["Vertical"] = 1;

		// Run(0.7) is 14 frames; the red-light text must appear between 0.7 and 0.9 s of game
		// time.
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
		// At 18.7 s the tree is still hidden and the player still at z 0 despite the held stick;
		// both change by 18.9 s.
		Host.Run(15.8f);
		Assert.False(scene.tree.activeSelf);
		Assert.Equal(0, player.transform.position.z);
		Host.Run(0.2f);
		Assert.True(scene.tree.activeSelf);
		Assert.True(Object.FindObjectOfType<change_light>().green.activeSelf);
		// At 22.1 s control is back: the walker is enabled, head tracking is on again and the
		// background sound plays.
		Host.Run(3.2f);
		Assert.True(player.enabled);
		Assert.False(Camera.main.trackingDisabled);
		Assert.True(scene.bg.isPlaying);
		Assert.True(scene.dad.GetBool("GO"));
		// One frame at half tilt is checked against the mother's GO flag before full tilt resumes.
		Input.axes["Vertical"] = 0.5f;
		Host.Frame();
		Assert.False(scene.mom.GetBool("GO"));

		Input.axes["Vertical"] = 1;
		Host.Run(2);
		Assert.True(scene.walk.activeSelf);
		Assert.False(scene.trump.activeSelf);
		Assert.Equal("sick_game1_vr", Active);
		Assert.False(scene.fade.GetBool("f"));
		// In total game time, play is shown by 27.85 s, the fade flag is set by 27.95 s, and the
		// park loads only between 29.55 and 29.65 s.
		Host.Run(3.7f);
		Assert.True(scene.play.activeSelf);
		Host.Run(0.1f);
		Assert.True(scene.fade.GetBool("f"));
		Assert.False(scene.bg.isPlaying);
		Assert.False(scene.trump.GetComponent<AudioSource>().enabled);
		Host.Run(1.6f);
		Assert.Equal("sick_game1_vr", Active);
		Host.Run(0.1f);
		Assert.Equal("sick_game2_vr", Active);
	}

	/// <summary>
	/// The player is tagged and gets a 1 m box and a walker of type T, enabled, at the given z.
	/// </summary>
	static GameObject Player<T>(float z) where T : controller
	{
		var player = new GameObject("player", typeof(BoxCollider), typeof(T)) { tag = "Player" };
		player.transform.position = new Vector3(0, 0, z);
		return player;
	}

	[Fact]
	public void ChooseVideo_plays_the_intro_or_ending_that_num_picks()
	{
		// Resets the world with the four scenes in build order and loads ChooseVideo, which has no
		// builder. A num of 0 leaves the key unset, which GetInt reads as 0; the listed blanks are
		// hidden before the first frame runs Start, since Fill creates them active.
		video Load(int num)
		{
			Host.Reset("ChooseVideo", "sick_game1_vr", "normal_game1_vr", "intro_sick");
			if (num > 0)
				PlayerPrefs.SetInt("num", num);
			var chooser = Host.Add<video>("video");
			chooser.cam = MainCamera();
			foreach (var hidden in new[] { chooser.sick_start, chooser.sick_end, chooser.normal_start, chooser.normal_end, chooser.video_canvas, chooser.loadingg, chooser.canvas })
				hidden.SetActive(false);
			Host.Frame();
			return chooser;
		}

		// With no num, no clip is set and none of the four video objects is shown, only check.
		var none = Load(0);
		Assert.Null(none.aso.clip);
		Assert.False(none.sick_start.activeSelf || none.normal_start.activeSelf || none.sick_end.activeSelf || none.normal_end.activeSelf);
		Assert.True(none.check.activeSelf);

		var intro = Load(1);
		Assert.Same(intro.start_music, intro.aso.clip);
		Assert.Same(intro.sick_s, intro.talk.clip);
		Assert.True(intro.sick_start.activeSelf && intro.check.activeSelf);
		// Fire1 stays held until the next Load's Host.Reset clears Input.axes.
		Input.axes["Fire1"] = 1;
		Host.Frame();
		Assert.False(intro.check.activeSelf);
		Assert.True(intro.video_canvas.activeSelf);
		Assert.Equal("sick_start_video", intro.video_aso.state);
		intro.playmusic();
		Assert.True(intro.aso.isPlaying && intro.talk.isPlaying);
		intro.stop_music();
		Assert.False(intro.aso.enabled || intro.sick_start.activeSelf);
		Assert.True(intro.loadingg.activeSelf);
		// Counting from stop_music, the fade flag is set between 2.9 and 3.1 s and the first game
		// scene loads between 4.9 and 5.1 s.
		Host.Run(2.9f);
		Assert.False(intro.loadingfade.GetBool("f"));
		Host.Run(0.2f);
		Assert.True(intro.loadingfade.GetBool("f"));
		Host.Run(1.8f);
		Assert.Equal("ChooseVideo", Active);
		Host.Run(0.2f);
		Assert.Equal("sick_game1_vr", Active);

		// buttonclick switches XR on and plays the headset version of the normal intro; 5.1 s
		// after stop_music the normal street is active.
		var button = Load(2);
		button.buttonclick();
		Assert.True(XRSettings.enabled);
		Assert.Equal("normal_start_video(VR)", button.video_aso.state);
		Assert.True(button.aso.isPlaying);
		button.stop_music();
		Host.Run(5.1f);
		Assert.Equal("normal_game1_vr", Active);

		var ending = Load(3);
		Assert.False(ending.check.activeSelf);
		Assert.True(ending.sick_end.activeSelf);
		Assert.Same(ending.sick_e, ending.talk.clip);
		Assert.Same(ending.end_music, ending.aso.clip);
		Assert.Equal("sick_end_video", ending.video_aso.state);
		// XR is switched on by hand so that the ending's switch-off, between 2.9 and 3.1 s after
		// stop_music, can be seen.
		XRSettings.enabled = true;
		ending.stop_music();
		Assert.True(ending.canvas.activeSelf);
		Assert.False(ending.sick_end.activeSelf);
		Host.Run(2.9f);
		Assert.True(XRSettings.enabled);
		Host.Run(0.2f);
		Assert.False(XRSettings.enabled);
		Assert.Equal("intro_sick", Active);

		var back = Load(4);
		Assert.Equal("normal_end_video(VR)", back.video_aso.state);
		// The load it asks for takes effect at the end of the next frame.
		back.go_to_intro_sick();
		Host.Frame();
		Assert.Equal("intro_sick", Active);
	}

	[Fact]
	public void startVR_loads_cardboard_then_enables_XR_a_frame_later()
	{
		Host.Reset("choose_character(VR)");
		Host.Add<toggleVR>("vr button").startVR();
		Assert.Equal("cardboard", XRSettings.loadedDeviceName);
		Assert.False(XRSettings.enabled);
		Host.Frame();
		Assert.True(XRSettings.enabled);
	}

	[Fact]
	public void scene_config_is_shared_by_every_instance()
	{
		Host.Reset("start");
		var handler = Host.Add<VRSceneConfigHandler>("config");
		handler.SetStartScene("sick_game1_vr");
		handler.SetVRMode(true);
		Assert.Equal("sick_game1_vr", VRSceneConfig.startScene);
		Assert.True(VRSceneConfig.vrEnabled);
		// Plain instances made with new change the same values the handler set, read here through
		// the type itself.
		new VRSceneConfig().SetStartScene("normal_game1_vr");
		new VRSceneConfig().SetVR(false);
		Assert.Equal("normal_game1_vr", VRSceneConfig.startScene);
		Assert.False(VRSceneConfig.vrEnabled);
	}

	[Fact]
	public void normal_street_walks_only_once_both_sides_are_looked_at()
	{
		// Objects created after Reset belong to normal_game1_vr and leave the world when
		// normal_game2_vr loads, unless kept by DontDestroyOnLoad.
		Host.Reset("normal_game1_vr", "normal_game2_vr");
		MainCamera();
		var player = Player<controller>(0);
		var scene = player.AddComponent<VRLookwalk>();
		scene.player = player.GetComponent<controller>();
		scene.right = Host.Add<TIME>("right").gameObject;
		scene.left = Host.Add<TIME>("left").gameObject;
		Host.Fill(scene);
		var light = Host.Add<change_light>("light");
		light.green.SetActive(false);
		Input.axes["Vertical"] = 1;

		// By 4.9 s the right object is hidden; the light turns green between 4.9 and 5.1 s, yet
		// the player stays at z 0 with its walker disabled.
		scene.right.GetComponent<TIME>().timerEnter();
		Host.Run(4.9f);
		Assert.False(scene.right.activeSelf);
		Assert.False(light.green.activeSelf);
		Host.Run(0.2f);
		Assert.True(light.green.activeSelf);
		Assert.Equal(0, player.transform.position.z);
		Assert.False(scene.player.enabled);

		scene.left.GetComponent<TIME>().timerEnter();
		Host.Run(1.1f);
		Assert.Equal(5, scene.player.speed);
		Assert.Equal("(走到馬路對面)", scene.word.text);
		Assert.True(scene.b_Animator3.GetBool("GO") && scene.dad.GetBool("GO"));
		// At 0.25 m a frame this loop stops on the first frame past z 28, where the closing text
		// and the fade flag must already be set.
		while (player.transform.position.z <= 28)
			Host.Frame();
		Assert.Equal("終於可以去玩沙囉！", scene.word.text);
		Assert.True(scene.fade.GetBool("f"));
		Host.Run(1.4f);
		Assert.Equal("normal_game1_vr", Active);
		Host.Run(0.1f);
		Assert.Equal("normal_game2_vr", Active);
	}

	[Fact]
	public void sand_moves_while_Fire1_is_held_then_the_boy_is_invited_once()
	{
		Host.Reset("normal_game2_vr", "normal_game3_vr");
		var camera = MainCamera();
		var player = Player<controller_normal_game2>(0);
		var scene = player.AddComponent<touch>();
		scene.player = player.GetComponent<controller_normal_game2>();
		scene.camg = camera;
		scene.target = camera.GetComponent<Camera>();
		Host.Fill(scene);
		// The sand starts at x -1 and by the release at 4 s lies between x -3 and -1.5, where it
		// stays while Fire1 is up.
		scene.sand.transform.position = new Vector3(-1, 0, 0);
		scene.girl1_sec.SetActive(false);
		scene.touchchild.SetActive(false);
		var texts = Host.Add<text_shcange>("texts");
		texts.touch = scene;
		texts.controller = scene.controllers;
		texts.controller.SetActive(false);
		var children = Box("children", 3);
		Input.axes["Fire1"] = 1;

		Host.Run(2.9f);
		Assert.Equal("好呀！我們來堆沙堡", texts.text.text);
		Assert.Equal(-1, scene.sand.transform.position.x);
		Host.Run(1.1f);
		Assert.True(scene.sensor && scene.controllers.activeSelf);
		Input.axes["Fire1"] = 0;
		var released = scene.sand.transform.position;
		Host.Run(1);
		Assert.Equal(released, scene.sand.transform.position);
		Assert.InRange(released.x, -3, -1.5f);
		Assert.True(scene.controllers.activeSelf);
		Input.axes["Fire1"] = 1;
		Host.Run(1.3f);
		Assert.Equal(-3.25f, scene.sand.transform.position.x);
		Assert.False(scene.controllers.activeSelf);
		Assert.True(scene.caneraAim.GetBool("go") && scene.target.trackingDisabled);
		// Vertical is held from here, yet the player stays at z 0 until between 6.5 and 7.1 s
		// later, when the aim animation and the tracking lock end.
		Input.axes["Vertical"] = 1;
		Host.Run(6.5f);
		Assert.Equal(0, player.transform.position.z);
		Host.Run(0.6f);
		Assert.False(scene.caneraAim.GetBool("go") || scene.girl1_first.activeSelf || scene.target.trackingDisabled);
		Assert.True(scene.girl1_sec.activeSelf);
		Assert.Equal("那我們去找他一起來!", scene.word.text);

		while (scene.word.text != "要一起玩嗎?")
			Host.Frame();
		// Assert.Equal on Vector3 goes through its Equals, so the positions need only match within
		// 1e-5.
		Assert.Equal(new Vector3(4.12f, 3, -12.08f), player.transform.position);
		Assert.True(scene.touchchild.activeSelf);
		// Moved onto the children's box, the player gets a new overlap this frame and does not
		// move, though Vertical is still 1.
		player.transform.position = children.transform.position;
		Host.Frame();
		Assert.Equal(children.transform.position, player.transform.position);
		Host.Run(1.9f);
		// The child's scared state starts between 1.9 and 2.1 s after the contact frame.
		Assert.Null(scene.sick_child.state);
		Host.Run(0.2f);
		Assert.Equal("scared", scene.sick_child.state);
		Host.Run(1);
		Assert.Equal("你怎麼了？!", scene.word.text);
		Assert.True(scene.yell.isPlaying);
		// The sand-play scene hands over to normal_game3_vr between 8.3 and 8.5 s after the yell
		// is checked.
		Host.Run(8.3f);
		Assert.Equal("normal_game2_vr", Active);
		Host.Run(0.2f);
		Assert.Equal("normal_game3_vr", Active);
	}

	[Fact]
	public void mother_explains_to_the_player_only_then_the_ending_loads()
	{
		Host.Reset("normal_game3_vr", "ChooseVideo");
		var player = Player<controller>(0);
		var mother = Host.Add<touch1>("mother");
		// The mother's 1 m box at z 3 first overlaps the player's when the player reaches z 2, its
		// eighth step of 0.25 m.
		mother.gameObject.AddComponent<BoxCollider>();
		mother.transform.position = new Vector3(0, 0, 3);
		mother.me = player;
		mother.mec = player.GetComponent<controller>();
		mother.loading.SetActive(false);
		Box("kid", 3, "kid");

		// One frame without input shows nothing; the loop then walks until the contact sets the
		// text.
		Host.Frame();
		Assert.Null(mother.word.text);
		Input.axes["Vertical"] = 1;
		while (mother.word.text == null)
			Host.Frame();
		Assert.Equal("他怎麼了?", mother.word.text);
		Assert.True(mother.target.trackingDisabled);
		Host.Run(0.9f);
		Assert.Equal(5, mother.mec.speed);
		Host.Run(0.2f);
		Assert.Equal(0, mother.mec.speed);
		Assert.Equal(new Vector3(-1.17f, 5.01f, -5.07f), player.transform.position);
		Assert.Equal("talk", mother.mother.state);
		Host.Run(2);
		Assert.True(mother.momtalk.isPlaying);
		Assert.StartsWith("因為聲音太大聲", mother.word.text);
		Host.Run(7);
		Assert.True(mother.fade.GetBool("f"));
		// num 4 is the value with which the ChooseVideo test plays normal_end_video(VR).
		Assert.Equal(4, PlayerPrefs.GetInt("num"));
		Host.Run(1);
		Assert.True(mother.loading.activeSelf);
		Host.Run(6.8f);
		Assert.False(mother.fadel.GetBool("f"));
		Host.Run(0.2f);
		Assert.True(mother.fadel.GetBool("f"));
		Host.Run(1.8f);
		Assert.Equal("normal_game3_vr", Active);
		Host.Run(0.2f);
		Assert.Equal("ChooseVideo", Active);
		// A load removes objects from the world without changing their active flags, so this reads
		// what loading held just before the load.
		Assert.False(mother.loading.activeSelf);
	}

	[Fact]
	public void a_kid_touch_overloads_the_boy_who_walks_out_past_the_noise()
	{
		Host.Reset("sick_game2_vr", "sick_game3_vr");
		// The bench box overlaps the player from the first frame, which Host.Touch, starting from
		// an empty set, counts as an entry; the kid starts 6 m away.
		var player = Player<controller>(-14);
		var scene = player.AddComponent<touch3>();
		scene.player = player.GetComponent<controller>();
		Host.Fill(scene);
		scene.together.SetActive(false);
		scene.heart.SetActive(false);
		scene.sayno.SetActive(false);
		var corner = Host.Add<touch2>("noisy corner");
		corner.gameObject.AddComponent<BoxCollider>();
		// The corner's box at z -12 overlaps the player's once the player reaches z -13.
		corner.transform.position = new Vector3(0, 0, -12);
		corner.noise.SetActive(false);
		Box("bench", -14);
		var kid = Box("kid", -20, "kid");
		Input.axes["Vertical"] = 1;

		Host.Frame();
		Assert.False(scene.together.activeSelf);
		// Moving the kid onto the player starts a new overlap, reported in the next frame.
		kid.transform.position = player.transform.position;
		Host.Frame();
		Assert.True(scene.together.activeSelf);
		Host.Run(2);
		Assert.True(scene.heart.activeSelf);
		Host.Run(5);
		Assert.Equal("好吵！", scene.word.text);
		Host.Run(2);
		Assert.Equal("不要碰我！", scene.word.text);
		Host.Run(3);
		Assert.True(scene.sayno.activeSelf);
		// Twelve seconds in, the player is still at z -14 despite the held stick; its speed is 5 a
		// second later.
		Assert.Equal(-14, player.transform.position.z);
		Host.Run(1);
		Assert.Equal(5, scene.player.speed);
		Assert.False(corner.noise.activeSelf);
		while (player.transform.position.z <= -11)
			Host.Frame();
		Assert.True(corner.noise.activeSelf);
		Host.Frame();
		Assert.True(scene.fade.GetBool("f"));
		Assert.False(scene.bg.activeSelf);
		Host.Run(1.6f);
		Assert.Equal("sick_game2_vr", Active);
		Host.Run(0.1f);
		Assert.Equal("sick_game3_vr", Active);
	}

	[Fact]
	public void talk_locks_head_tracking_once_for_13_6_seconds()
	{
		Host.Reset("sick_game3_vr");
		var boy = Host.Add<VRLookwalk2>("boy");
		boy.gameObject.AddComponent<BoxCollider>();
		boy.transform.position = new Vector3(0, 0, 3);
		// The player's box at z 0 does not reach the boy's at z 3, so the first frame runs only
		// Start.
		var player = Box("player", 0, "Player");
		Host.Frame();
		Assert.True(boy.cam.trackingDisabled);
		// Euler(0, 90, 0) has a y of sin 45°, about 0.707, so a y of 0 after the contact frame
		// shows the rotation was replaced.
		boy.camg.transform.rotation = Quaternion.Euler(0, 90, 0);
		player.transform.position = new Vector3(0, 0, 3);
		Host.Frame();
		Assert.Equal(0, boy.camg.transform.rotation.y);
		Assert.True(boy.vb.GetBool("change") && boy.self.GetBool("talk"));
		// Tracking stays locked until between 13.5 and 13.6 s after the contact.
		Host.Run(13.5f);
		Assert.True(boy.cam.trackingDisabled);
		Host.Run(0.1f);
		Assert.False(boy.cam.trackingDisabled);

		// Moving away for a frame ends the overlap, so moving back is a fresh entry; the camera
		// staying turned shows the talk runs only once.
		boy.camg.transform.rotation = Quaternion.Euler(0, 90, 0);
		player.transform.position = new Vector3(0, 0, 0);
		Host.Frame();
		player.transform.position = new Vector3(0, 0, 3);
		Host.Frame();
		Assert.NotEqual(0, boy.camg.transform.rotation.y);
	}
}
