// The host's part beside the Unity engine stand-in, played by the example and the tests where
// Unity's player would run: it registers scene builders, loads scenes, drives frames on game time
// (Start, Update, coroutines and invokes, trigger contacts, then a load that was asked for), and
// fills a script's unset fields with blank objects where a scene's art would be.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.XR;
using Object = UnityEngine.Object;

public static class Host
{
	internal class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator body;
		public double at;
		public int frame;
	}

	internal class Invocation
	{
		public MonoBehaviour owner;
		public string method;
		public double at;
		public float rate;
	}

	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<Routine> routines = new List<Routine>();
	internal static readonly List<Invocation> invokes = new List<Invocation>();
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
	internal static double clock;
	static int frame;

	/// <summary>Starts afresh: registers the given scenes, blank, in build order, and loads the first.</summary>
	public static void Reset(params string[] scenes)
	{
		objects.Clear();
		routines.Clear();
		invokes.Clear();
		touching.Clear();
		clock = 0;
		PlayerPrefs.ints.Clear();
		Input.axes.Clear();
		Input.mouseHeld = Input.heldLastFrame = false;
		Screen.orientation = ScreenOrientation.Portrait;
		Screen.autorotateToLandscapeLeft = Screen.autorotateToLandscapeRight = false;
		XRSettings.enabled = false;
		XRSettings.loadedDeviceName = "";
		SceneManager.Reset();
		foreach (var scene in scenes)
			Register(scene);
		if (scenes.Length > 0)
			Load(scenes[0]);
	}

	public static void Register(string scene, Action build = null) => SceneManager.scenes.Add((scene, build));

	/// <summary>Loads a scene at once, as the player does when the game starts.</summary>
	public static void Load(string scene) => SceneManager.Load(scene);

	public static T Add<T>(string name) where T : Component => Fill(new GameObject(name).AddComponent<T>());

	/// <summary>
	/// Gives each unset public field that holds a game object, component or asset a blank one of
	/// the field's name; a script on a blank object stays disabled.
	/// </summary>
	public static T Fill<T>(T component) where T : Component
	{
		foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (field.GetValue(component) == null && typeof(Object).IsAssignableFrom(field.FieldType))
				field.SetValue(component, Blank(field.Name, field.FieldType));
		return component;
	}

	static Object Blank(string name, Type type)
	{
		if (type == typeof(GameObject))
			return new GameObject(name);
		if (type == typeof(Transform))
			return new GameObject(name).transform;
		if (!typeof(Component).IsAssignableFrom(type))
		{
			var asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		var blank = new GameObject(name).AddComponent(type);
		if (blank is MonoBehaviour script)
			script.enabled = false;
		return blank;
	}

	public static void Run(float seconds, float deltaTime = 0.05f)
	{
		for (var end = clock + seconds - deltaTime / 2; clock < end;)
			Frame(deltaTime);
	}

	public static void Frame(float deltaTime = 0.05f)
	{
		frame++;
		clock += deltaTime;
		Time.deltaTime = deltaTime;
		var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		foreach (var script in scripts.Where(s => !s.started && s.isActiveAndEnabled))
		{
			script.started = true;
			Send(script, "Start");
		}
		foreach (var script in scripts.Where(s => s.started && s.isActiveAndEnabled))
			Send(script, "Update");
		foreach (var routine in routines.ToList())
			if (routines.Contains(routine) && routine.frame < frame && clock >= routine.at - 1e-6)
				Step(routine);
		foreach (var invocation in invokes.ToList())
			if (invokes.Contains(invocation) && clock >= invocation.at - 1e-6)
			{
				invocation.at += invocation.rate;
				Send(invocation.owner, invocation.method);
			}
		Touch();
		Input.heldLastFrame = Input.mouseHeld;
		SceneManager.Activate();
	}

	internal static void Step(Routine routine)
	{
		routine.frame = frame;
		routines.Remove(routine);
		if (routine.body.MoveNext() && routine.owner.gameObject.activeInHierarchy)
		{
			routine.at = routine.body.Current is WaitForSeconds wait ? clock + wait.seconds : 0;
			routines.Add(routine);
		}
	}

	/// <summary>Calls a script's method by name, private ones too, as Unity sends its messages.</summary>
	internal static object Send(MonoBehaviour script, string method, params object[] args)
	{
		for (var type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
		{
			var found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
			if (found != null)
				return found.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
		return null;
	}

	/// <summary>The components of a type on the active objects, in the objects' order.</summary>
	internal static List<T> Active<T>()
	{
		return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();
	}

	internal static List<Collider> Colliders() => Active<Collider>().Where(c => c.enabled).ToList();

	/// <summary>Sends OnTriggerEnter to both objects of each pair of boxes that began to overlap.</summary>
	static void Touch()
	{
		var boxes = Colliders();
		var now = new HashSet<(Collider, Collider)>();
		for (var i = 0; i < boxes.Count; i++)
			for (var j = i + 1; j < boxes.Count; j++)
				if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j]))
					now.Add((boxes[i], boxes[j]));
		var entered = now.Except(touching).ToList();
		touching = now;
		foreach (var (a, b) in entered)
		{
			Tell(a.gameObject, b);
			Tell(b.gameObject, a);
		}
	}

	static bool Overlap(Collider a, Collider b)
	{
		for (var axis = 0; axis < 3; axis++)
			if (a.max[axis] < b.min[axis] || b.max[axis] < a.min[axis])
				return false;
		return true;
	}

	// Unity sends trigger messages to disabled scripts too, but not to inactive objects.
	static void Tell(GameObject target, Collider other)
	{
		foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
			if (target.activeInHierarchy)
				Send(script, "OnTriggerEnter", other);
	}
}
