/*
 * Exercises the game's scene scripts through the Host harness. Each test resets a list of named
 * scenes and adds the component under test. It then sets joystick, mouse or gaze input, advances
 * simulated time with Host.Frame or Host.Run, and checks the active scene, animator states,
 * on-screen text, audio and object visibility. Walker builds the shared movable player, and
 * Active, MainCamera and Box come in through the static import of Scenes. Most timing checks
 * bracket a moment: running to just before it and then just past it pins the event to a window
 * about 0.1–0.2 s wide.
 */
using System;
using UnityEngine;
using Xunit;
using static Scenes;
using Object = UnityEngine.Object;

public class PhoneTests
{
	/// <summary>
	/// Adds T to a new object with a BoxCollider so it can touch trigger boxes. It sets T's four
	/// limit fields by reflection, so T must declare public fields with exactly these names, or
	/// GetField returns null and SetValue throws.
	/// </summary>
	static T Walker<T>(string name) where T : Component
	{
		var walker = Host.Add<T>(name);
		walker.gameObject.AddComponent<BoxCollider>();
		// The maximums get 0.2 and the minimums -0.2, so the range is symmetric about zero on both
		// axes.
		foreach (var limit in new[] { "limitVerticalMax", "limitHorizontalMax" })
			typeof(T).GetField(limit).SetValue(walker, 0.2f);
		foreach (var limit in new[] { "limitVerticalMin", "limitHorizontalMin" })
			typeof(T).GetField(limit).SetValue(walker, -0.2f);
		return walker;
	}

	[Fact]
	public void menu_buttons_load_their_scenes()
	{
		// Each row is a menu action and its expected results: the scene it lands in, whether the
		// loading overlay turns on, whether the menu music keeps playing, and the PlayerPrefs
		// "num". For example, go_to_warning_normal should land in ChooseVideo with the overlay on
		// and num 2.
		var buttons = new (Action<change_scene> press, string scene, bool loading, bool keeps, int num)[]
		{
			(m => m.change_to_start(), "start", false, false, 0),
			(m => m.change_to_screenshoht(), "Example", false, false, 0),
			(m => m.Changetoshoosecharacter(), "choose_character", false, true, 0),
			(m => m.Change_to_choose_character_VR(), "choose_character(VR)", false, true, 0),
			(m => m.go_to_warning_sick(), "ChooseVideo", true, false, 1),
			(m => m.go_to_warning_normal(), "ChooseVideo", true, false, 2),
			(m => m.change_to_sick_start_video(), "sick_start_video", true, false, 0),
			(m => m.changeto_normal_start_video(), "normal_start_video", true, false, 0),
		};
		foreach (var (press, scene, loading, keeps, num) in buttons)
		{
			// The reset runs at the top of every row, so each button starts from the same menu and
			// destination list.
			Host.Reset("menu", "start", "Example", "choose_character", "choose_character(VR)", "ChooseVideo", "sick_start_video", "normal_start_video");
			var menu = Host.Add<change_scene>("menu");
			// The overlay starts hidden and the music starts playing, so the asserts below measure
			// only what the press changed.
			menu.loading.SetActive(false);
			menu.aso.Play();
			press(menu);
			Host.Frame();
			Assert.Equal(scene, Active);
			Assert.Equal(loading, menu.loading.activeSelf);
			// True only if the first AudioSource found is still the menu's own source and it is
			// still playing. Only the two character-choice buttons expect the music to carry over.
			Assert.Equal(keeps, Object.FindObjectOfType<AudioSource>() == menu.aso && menu.aso.isPlaying);
			// GetInt returns 0 for a missing key, so rows expecting 0 pass whether the button
			// wrote 0 or wrote nothing.
			Assert.Equal(num, PlayerPrefs.GetInt("num"));
		}

		Host.Reset("sick_game3", "sick_end_video");
		var end = Host.Add<change_scene>("end");
		end.finish_os_c.SetActive(false);
		end.finish_os();
		Assert.True(end.finish_os_c.activeSelf);
		end.sick_game3_aso.Play();
		end.loading.SetActive(false);
		end.changeto_finish_video();
		Assert.True(end.loading.activeSelf);
		Assert.False(end.sick_game3_aso.isPlaying);
		// The scene is still sick_game3 at 0.9 s and sick_end_video at 1.1 s, so the delayed load
		// fires in that window.
		Host.Run(0.9f);
		Assert.Equal("sick_game3", Active);
		Host.Run(0.2f);
		Assert.Equal("sick_end_video", Active);
	}

	[Fact]
	public void LoadLvl_replaces_the_scene_by_build_index()
	{
		// LoadLvl(2) is expected to open sick_game1, the third name in this reset list.
		Host.Reset("start", "choose_character", "sick_game1");
		var level = Host.Add<LoadLevel>("level");
		level.LoadLvl(2);
		Host.Frame();
		Assert.Equal("sick_game1", Active);
		// The LoadLevel object must not survive the scene replacement.
		Assert.Null(Object.FindObjectOfType<LoadLevel>());
	}

	[Fact]
	public void video_scenes_play_their_clip_then_fade_on()
	{
		// Each tuple gives a video scene, its clip length, the scene that follows and the expected
		// "n". For sick_start_video the scene holds at 10.9 s and is "load" with n 1 at 11 s.
		foreach (var (scene, seconds, next, n) in new[] { ("sick_start_video", 11f, "load", 1), ("normal_start_video", 10f, "load", 2), ("sick_end_video", 15f, "intro_sick", 0), ("normal_end_video", 13.5f, "intro_sick", 0) })
		{
			Host.Reset(scene, "load", "intro_sick");
			// The animator, player, audio source and control_video sit on one object, and one
			// frame passes before the animator state is read.
			var video = new GameObject("video", typeof(Animator), typeof(UnityEngine.Video.VideoPlayer), typeof(AudioSource), typeof(control_video)).GetComponent<control_video>();
			Host.Frame();
			Assert.Equal(scene, video.ani.state);
			video.playmusic();
			Host.Run(seconds - 0.1f);
			Assert.Equal(scene, Active);
			Host.Run(0.1f);
			Assert.Equal(next, Active);
			Assert.Equal(n, PlayerPrefs.GetInt("n"));
			// Only the sick videos expect their audio to keep playing after the switch.
			Assert.Equal(scene.StartsWith("sick"), video.aud.isPlaying);
			video.stop_music();
			// stop_music is expected to disable the AudioSource, not merely stop it.
			Assert.False(video.aud.enabled);
		}
	}

	[Fact]
	public void loading_scene_loads_the_game_that_n_names_and_nothing_when_unset()
	{
		// Case 0 never writes "n", so the loader must stay in "load" and leave its screen hidden.
		foreach (var (n, next) in new[] { (1, "sick_game1"), (2, "normal_game1"), (0, "load") })
		{
			Host.Reset("load", "sick_game1", "normal_game1");
			if (n > 0)
				PlayerPrefs.SetInt("n", n);
			var loading = Host.Add<loading_scene>("loading");
			loading.LoadingScreen.SetActive(false);
			Host.Run(0.2f);
			Assert.Equal(next, Active);
			Assert.Equal(n > 0, loading.LoadingScreen.activeSelf);
		}
	}

	[Fact]
	public void sick_street_walks_by_the_stick_outside_its_dead_zone_to_the_park()
	{
		Host.Reset("sick_game1", "sick_game2");
		var player = Walker<player_move_sick1>("player");
		player.mecam = player.gameObject;
		// Four noise sources are started, but only the fourth is checked when the park loads.
		player.music = new AudioSource[4];
		for (var i = 0; i < 4; i++)
		{
			player.music[i] = new GameObject("noise", typeof(AudioSource)).GetComponent<AudioSource>();
			player.music[i].Play();
		}
		player.sick_game1_bg.Play();
		var light = Host.Add<change_light>("light");
		light.green.SetActive(false);

		// A 0.1 push is inside the dead zone: after a second the player has not moved and both
		// parents stay idle.
		player.joystick.Move(0.1f, -0.1f);
		Host.Run(1);
		Assert.Equal(new Vector3(0, 0, 0), player.transform.position);
		Assert.Equal("M_idle", player.father.state);
		Assert.Equal("F_idle", player.mother.state);
		player.joystick.Move(1, 0);
		Host.Run(1);
		// One second of full right input is expected to turn the heading by 20 degrees, so
		// forward.x equals sin 20° ≈ 0.342 to three places.
		Assert.Equal(Math.Sin(20 * Math.PI / 180), (player.transform.rotation * Vector3.forward).x, 3);
		// The rotation is reset so the later forward walk runs straight along +z.
		player.transform.rotation = Quaternion.identity;
		player.joystick.Move(0, 0);
		// Counting the two earlier seconds, the light turns green between 14.9 and 15.1 s after it
		// was added.
		Host.Run(12.9f);
		Assert.False(light.green.activeSelf);
		Host.Run(0.2f);
		Assert.True(light.green.activeSelf);
		Assert.False(light.red.activeSelf);

		player.joystick.Move(0, 1);
		Host.Frame();
		Assert.Equal("M_walk", player.father.state);
		Assert.Equal("F_walk", player.mother.state);
		// After the first walking frame the park loads between 3.7 and 3.9 s. The fourth noise
		// track plays until then, and it and the street music stop at the switch.
		Host.Run(3.7f);
		Assert.Equal("sick_game1", Active);
		Assert.True(player.music[3].isPlaying);
		Host.Run(0.2f);
		Assert.Equal("sick_game2", Active);
		Assert.False(player.music[3].isPlaying || player.sick_game1_bg.isPlaying);
	}

	[Fact]
	public void sick_street_camera_events_and_the_park_trigger()
	{
		Host.Reset("sick_game1", "sick_game2");
		// The camera's animation-event methods are called directly, in the order the street
		// sequence expects.
		var cameras = Host.Add<sick_game1_camera>("animated camera");
		cameras.changetext();
		Assert.Equal("小心車！現在是紅燈！", cameras.os.text);
		cameras.watch_car();
		// watch_car clears the text and hides all_gameobj between 1.9 and 2.1 s.
		Host.Run(1.9f);
		Assert.True(cameras.all_gameobj.activeSelf);
		Host.Run(0.2f);
		Assert.Equal("", cameras.os.text);
		Assert.Equal("sick_game1_camera", cameras.anicam_ani.state);
		Assert.False(cameras.all_gameobj.activeSelf);
		cameras.lighting();
		Assert.Equal("red_light", cameras.light.state);
		cameras.mecam.SetActive(false);
		cameras.joystick.SetActive(false);
		cameras.control_move();
		Assert.True(cameras.mecam.activeSelf && cameras.joystick.activeSelf);
		Assert.False(cameras.anicam.activeSelf);
		Assert.EndsWith("(往前走至公園)", cameras.os.text);

		var gate = Host.Add<change_scene>("park gate");
		// The gate's box is offset to z 3. The untagged player box does nothing at z 0, and at z 2
		// it switches to the park and silences both street sources.
		gate.gameObject.AddComponent<BoxCollider>().center = new Vector3(0, 0, 3);
		gate.sick_game1_aso.Play();
		gate.sick_game1_noisy.Play();
		var player = Box("player", 0);
		Host.Frame();
		Assert.Equal("sick_game1", Active);
		player.transform.position = new Vector3(0, 0, 2);
		Host.Frame();
		Assert.Equal("sick_game2", Active);
		Assert.False(gate.sick_game1_aso.isPlaying || gate.sick_game1_noisy.isPlaying);
	}

	[Fact]
	public void sick_park_child_talks_only_to_its_target_and_walkers_follow_their_paths()
	{
		Host.Reset("sick_game2", "sick_game3");
		var cameras = Host.Add<sick_game2_controlcamera>("camera control");
		cameras.mecam.SetActive(false);
		cameras.joystick.SetActive(false);
		cameras.heartbeat.SetActive(false);
		cameras.camera();
		cameras.heartbeat_play();
		Assert.True(cameras.mecam.activeSelf && cameras.joystick.activeSelf && cameras.heartbeat.activeSelf);
		Assert.False(cameras.anicam.activeSelf);

		// Each walker gets a rigidbody and a two-point path, (2,0,0) then (2,0,2), at speed 2, so
		// each 2-unit leg takes about a second.
		var walkers = Host.Add<delay_child_start>("walkers");
		foreach (var walker in new[] { walkers.boy1, walkers.boy2, walkers.girl1 })
		{
			walker.AddComponent<Rigidbody>();
			var follow = walker.AddComponent<people_follow>();
			follow.speed = 2;
			follow.target = new[] { Box("a", 0).transform, Box("b", 0).transform };
			follow.target[0].position = new Vector3(2, 0, 0);
			follow.target[1].position = new Vector3(2, 0, 2);
		}
		var girl = walkers.girl1.transform;
		var child = Host.Add<contorl_child>("child");
		child.gameObject.AddComponent<BoxCollider>();
		child.transform.position = new Vector3(0, 0, 10);
		child.target = Box("player", 5);
		child.os.enabled = false;
		child.playtogether.SetActive(false);
		child.sayno.SetActive(false);

		// The girl holds still for the first second and then walks the path. She is back at the
		// first point by 4.2 s, so the path repeats in reverse.
		Host.Run(1);
		Assert.Equal(new Vector3(0, 0, 0), girl.position);
		Host.Run(1.1f);
		Assert.Equal(new Vector3(2, 0, 0), girl.position);
		Host.Run(1);
		Assert.Equal(new Vector3(2, 0, 2), girl.position);
		Host.Run(1.1f);
		Assert.Equal(new Vector3(2, 0, 0), girl.position);

		// A stranger standing right on the child gets no reaction; only the child's own target,
		// moved to z 9.5, starts the talk.
		Box("stranger", 10);
		Host.Frame();
		Assert.False(child.os.enabled);
		child.target.transform.position = new Vector3(0, 0, 9.5f);
		Host.Frame();
		Assert.Equal("talk2", child.ani.state);
		Assert.Equal("sick_game2_camera", child.camera.state);
		Assert.True(child.os.enabled && child.playtogether.activeSelf);
		// Measured from the talk, the first line appears between 7.9 and 8.1 s and the second at
		// 11.1 s with sayno shown. The move to sick_game3 comes between 16.9 and 17.1 s.
		Host.Run(7.9f);
		Assert.Null(child.os.text);
		Host.Run(0.2f);
		Assert.Equal("好吵！不要碰我...", child.os.text);
		Assert.False(child.playtogether.activeSelf);
		Host.Run(3);
		Assert.Equal("我受不了了！我要離開這裡！", child.os.text);
		Assert.True(child.sayno.activeSelf);
		Host.Run(5.8f);
		Assert.Equal("sick_game2", Active);
		Host.Run(0.2f);
		Assert.Equal("sick_game3", Active);
		Assert.False(child.os.enabled || child.bgm.activeSelf);
	}

	[Fact]
	public void normal_street_texts_light_and_walk_to_the_sand()
	{
		Host.Reset("normal_game1", "normal_game2");
		var player = Walker<Player3DExample>("player");
		player.mecam = player.gameObject;
		player.normal_game1_bg.Play();
		player.normal_game1_bg2.Play();
		var light = Host.Add<change_light>("light");
		light.green.SetActive(false);
		var texts = Host.Add<text_shcange>("texts");
		texts.text.text = "小心車！";

		// The warning text turns to a single space between 3.9 and 4.1 s, the car speed is then 3,
		// and the light is green by 5.1 s.
		Host.Run(3.9f);
		Assert.Equal("小心車！", texts.text.text);
		Host.Run(0.2f);
		Assert.Equal(" ", texts.text.text);
		Assert.Equal(3, texts.normal_game1_car.speed);
		Assert.False(light.green.activeSelf);
		Host.Run(1);
		Assert.True(light.green.activeSelf);
		// These are animation events called directly. The last one hides the texts object itself
		// and hands control back to the joystick and camera.
		texts.change_text1();
		Assert.Equal("右邊沒車！", texts.text.text);
		texts.change_text2();
		Assert.Equal("左邊也沒車！", texts.text.text);
		texts.joystick.SetActive(false);
		texts.change_text();
		Assert.True(texts.joystick.activeSelf && texts.mecam.activeSelf);
		Assert.False(texts.gameObject.activeSelf);
		Assert.StartsWith("綠燈囉！", texts.text.text);

		player.joystick.Move(0, 1);
		// Walking forward, the sand scene loads between 4 and 4.1 s.
		Host.Run(4);
		Assert.Equal("normal_game1", Active);
		Host.Run(0.1f);
		Assert.Equal("normal_game2", Active);
		Assert.False(player.normal_game1_bg.isPlaying || player.normal_game1_bg2.isPlaying);
	}

	[Fact]
	public void sand_scene_texts_and_dragging_the_sandcastle_to_the_left()
	{
		Host.Reset("normal_game2", "normal_game3");
		var texts = Host.Add<text_shcange>("texts");
		var camera = MainCamera();
		// Yaw -90 points the camera along -x, so it faces the castle 7.2 units away at x 222.8.
		camera.transform.position = new Vector3(230, 0.3f, 77);
		camera.transform.rotation = Quaternion.Euler(0, -90, 0);
		var castle = Box("sandcastle", 77);
		castle.transform.position = new Vector3(222.8f, 0.3f, 77);
		var drag = castle.AddComponent<drag>();
		drag.Target = castle;
		Host.Fill(drag);
		drag.girl_copy.SetActive(false);
		drag.seccam.SetActive(false);
		Box("left side", 75.6f).transform.position = new Vector3(222.8f, 0.3f, 75.6f);

		// The first line appears by 2.1 s, the player is moved to a fixed spot by 3.1 s, and the
		// drag instructions replace the text by 3.6 s.
		Host.Run(2.1f);
		Assert.Equal("好呀！我們去沙堆玩", texts.text.text);
		Host.Run(1);
		Assert.Equal(new Vector3(226.4589f, 0.51f, 76.99632f), texts.me.transform.position);
		Assert.Equal("好呀！我們去沙堆玩", texts.text.text);
		Host.Run(0.5f);
		Assert.EndsWith("(紅色箭頭處的沙堡拖動至左邊)", texts.text.text);

		// Sets the mouse x and button state, then advances one frame so the drag script sees the
		// change.
		void Mouse(float x, bool held)
		{
			Input.mousePosition = new Vector3(x, 300, 0);
			Input.mouseHeld = held;
			Host.Frame();
		}
		// A press-drag-release from x 200 to 300 leaves the castle in place. The drag that starts
		// at 400 does move it: 30 pixels to 430 shift z by 0.3.
		Mouse(200, true);
		Mouse(300, true);
		Mouse(300, false);
		Assert.Equal(new Vector3(222.8f, 0.3f, 77), castle.transform.position);
		Mouse(400, true);
		Mouse(430, true);
		Assert.Equal(new Vector3(222.8f, 0.3f, 77.3f), castle.transform.position);
		Mouse(500, true);
		Mouse(500, false);
		Assert.Equal(new Vector3(222.7f, 0.295016f, 77.644f), castle.transform.position);
		// After the drag from 460 to 350, the script, arrow and joystick are all off. After the
		// further move to 300, the castle sits at z 76.544.
		Mouse(460, true);
		Mouse(350, true);
		Assert.False(drag.enabled || drag.arrow.activeSelf || drag.joystick.activeSelf);
		Mouse(300, true);
		Assert.Equal(76.544f, castle.transform.position.z, 3);
		// About 1.1–1.2 s after the drop, the view swaps from mecam to seccam and the camera-move
		// animation starts. Seven seconds later control returns with the girl's copy shown.
		Host.Run(1.1f);
		Assert.True(drag.mecam.activeSelf);
		Host.Run(0.1f);
		Assert.False(drag.mecam.activeSelf);
		Assert.True(drag.seccam.activeSelf);
		Assert.Equal("normal_game2_camera_move", drag.cam.state);
		Assert.StartsWith("咦？", drag.text.text);
		Host.Run(7);
		Assert.StartsWith("我們一起去找他來玩好了!", drag.text.text);
		Assert.True(drag.girl_copy.activeSelf && drag.mecam.activeSelf && drag.joystick.activeSelf);
		Assert.False(drag.seccam.activeSelf || drag.girl1.activeSelf);
	}

	[Fact]
	public void sand_scene_walk_meets_the_boy_once_then_moves_on()
	{
		Host.Reset("normal_game2", "normal_game3");
		var player = Walker<player_normal_game2_control>("player");
		player.see_sickchild.SetActive(false);
		player.me.SetActive(false);
		var boy = Box("boy", 3, "sick_child");
		var gate = Host.Add<change_scene>("gate");
		gate.gameObject.AddComponent<BoxCollider>().center = new Vector3(0, 0, -5);
		gate.normal_game2_aso.Play();

		// One frame of diagonal input moves the player 0.2 in total, not 0.2 on each axis, which
		// would be about 0.283.
		player.joystick.Move(1, 1);
		Host.Frame();
		Assert.Equal(0.2f, player.transform.position.magnitude, 3);
		player.transform.position = new Vector3(0, 0, 0);
		player.joystick.Move(0, 0.1f);
		Host.Frame();
		Assert.Equal("idle1", player.girl1.state);
		player.joystick.Move(0, 1);
		Host.Frame();
		Assert.Equal("walk1", player.girl2.state);
		// Half a second of walking triggers the meeting: the view swaps, the text changes and the
		// joystick and camera turn off.
		Host.Run(0.5f);
		Assert.True(player.see_sickchild.activeSelf && player.playtogether_aso.activeSelf && player.me.activeSelf);
		Assert.False(player.joystick_game.activeSelf || player.mecam.activeSelf);
		Assert.Equal("一起玩麻！", player.text.text);
		player.joystick.Move(0, 0);
		player.transform.position = new Vector3(0, 0, 0);
		// The reach-out starts between 4.9 and 5.1 s, the fright follows a second later, and the
		// yell starts within the next 1.5 s.
		Host.Run(4.9f);
		Assert.Null(player.me_reachout.state);
		Host.Run(0.2f);
		Assert.Equal("reach_out", player.me_reachout.state);
		Assert.Null(player.sick_ani.state);
		Host.Run(1);
		Assert.Equal("scared", player.sick_ani.state);
		Assert.False(player.sick_yell.isPlaying);
		Host.Run(1.5f);
		Assert.True(player.sick_yell.isPlaying);
		Host.Run(2.5f);
		Assert.Equal("你怎麼了？！", player.text.text);
		// Standing on the boy again does not restart the meeting.
		player.transform.position = boy.transform.position;
		Host.Frame();
		Assert.Equal("你怎麼了？！", player.text.text);

		player.transform.position = new Vector3(0, 0, -5);
		// From the gate's box, the next scene loads between 12.9 and 13.1 s.
		Host.Run(12.9f);
		Assert.Equal("normal_game2", Active);
		Host.Run(0.2f);
		Assert.Equal("normal_game3", Active);
		Assert.False(gate.normal_game2_aso.isPlaying);
	}

	[Fact]
	public void normal_park_asks_the_mother_once_then_leaves()
	{
		Host.Reset("normal_game3", "normal_end_video");
		var player = Walker<Player3DExample>("player");
		player.seccam.SetActive(false);
		// The tagged bench at z 3 is reached between 0.4 and 0.5 s of walking, when the question
		// text and the talk animation start.
		Box("mother's bench", 3, "trigger_to_ask");
		var gate = Host.Add<change_scene>("gate");
		gate.gameObject.AddComponent<BoxCollider>().center = new Vector3(0, 0, -5);
		gate.normal_game3_aso.Play();
		gate.loading.SetActive(false);

		player.joystick.Move(0, 1);
		Host.Run(0.4f);
		Assert.Null(player.text.text);
		Host.Run(0.1f);
		Assert.Equal("他怎麼了?", player.text.text);
		Assert.Equal("talk", player.aniM.state);
		player.joystick.Move(0, 0);
		// The camera hands over between 2.4 and 2.5 s, and the mother snaps to a fixed local pose
		// facing almost exactly +x (forward.x ≈ 0.994).
		Host.Run(2.4f);
		Assert.True(player.mecam.activeSelf);
		Host.Run(0.1f);
		Assert.Equal(new Vector3(-5.72f, 1.05f, 8.28f), player.mother.transform.localPosition);
		Assert.Equal(0.994, (player.mother.transform.localRotation * Vector3.forward).x, 3);
		Assert.False(player.mecam.activeSelf || player.control.activeSelf);
		Assert.True(player.seccam.activeSelf && player.normal_game3_momtalk.isPlaying);
		Assert.StartsWith("因為聲音太大聲", player.text.text);
		// Leaving the bench and stepping back onto it does not ask again.
		player.transform.position = new Vector3(0, 0, 0);
		Host.Frame();
		player.transform.position = new Vector3(0, 0, 3);
		Host.Frame();
		Assert.StartsWith("因為聲音太大聲", player.text.text);

		player.transform.position = new Vector3(0, 0, -5);
		// The end video loads between 9.9 and 10.1 s, with the loading overlay shown and the park
		// audio stopped.
		Host.Run(9.9f);
		Assert.Equal("normal_game3", Active);
		Host.Run(0.2f);
		Assert.Equal("normal_end_video", Active);
		Assert.True(gate.loading.activeSelf);
		Assert.False(gate.normal_game3_aso.isPlaying);
	}

	[Fact]
	public void image_effect_animation_events()
	{
		Host.Reset("sick_game3");
		var effects = Host.Add<control_image_effect>("effects");
		effects.btn.SetActive(false);
		effects.baba.SetActive(false);
		effects.show_btn();
		Assert.True(effects.btn.activeSelf);
		effects.Underarm_button();
		Assert.Equal("camera_dowm", effects.me.state);
		effects.change_os();
		Assert.Equal("巴巴巴巴巴....", effects.os.text);
		// After change_os, the baba object appears between 0.9 and 1.1 s.
		Host.Run(0.9f);
		Assert.False(effects.baba.activeSelf);
		Host.Run(0.2f);
		Assert.True(effects.baba.activeSelf);
		effects.change_os2();
		Assert.Equal("抱抱..", effects.os.text);
	}

	[Fact]
	public void TIME_hides_a_gazed_object_after_a_second_unless_the_gaze_leaves()
	{
		Host.Reset("normal_game1_vr");
		// Both objects are gazed at. Only "right" is hidden once a second passes, while "left",
		// released at 0.5 s, is still visible 3.1 s after its gaze began.
		var gazed = Host.Add<TIME>("right");
		var glanced = Host.Add<TIME>("left");
		gazed.timerEnter();
		glanced.timerEnter();
		Host.Run(0.5f);
		glanced.timerExit();
		Host.Run(0.4f);
		Assert.True(gazed.gameObject.activeSelf);
		Host.Run(0.2f);
		Assert.False(gazed.gameObject.activeSelf);
		Host.Run(2);
		Assert.True(glanced.gameObject.activeSelf);
	}

	[Fact]
	public void phone_rotate_allows_both_landscape_sides()
	{
		Host.Reset("start");
		// One frame after phone_rotate is added, auto-rotation is on with both landscape sides
		// allowed.
		Host.Add<phone_rotate>("rotate");
		Host.Frame();
		Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
		Assert.True(Screen.autorotateToLandscapeLeft && Screen.autorotateToLandscapeRight);
	}
}
