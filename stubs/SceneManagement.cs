// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement), not Unity itself.
// Scenes are not written here: each is the builder that the host registers under its name, in
// build order. A load asked for during a frame happens at its end and replaces every object but
// those kept by DontDestroyOnLoad.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
		public static bool operator ==(Scene a, Scene b) => a.name == b.name;
		public static bool operator !=(Scene a, Scene b) => a.name != b.name;
		public override bool Equals(object other) => other is Scene scene && this == scene;
		public override int GetHashCode() => name?.GetHashCode() ?? 0;
	}

	public static class SceneManager
	{
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static readonly List<(string name, AsyncOperation operation)> pending = new List<(string, AsyncOperation)>();
		static string active;
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() => new Scene { name = active };

		/// <summary>An invalid scene unless the named one is loaded.</summary>
		public static Scene GetSceneByName(string name) => name == active ? new Scene { name = name } : default;

		public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => LoadSceneAsync(scenes[sceneBuildIndex].name);

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			if (!scenes.Any(s => s.name == sceneName))
				throw new ArgumentException($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
			var operation = new AsyncOperation();
			pending.Add((sceneName, operation));
			return operation;
		}

		/// <summary>At a frame's end: loads what was asked for, in order, while activation is allowed.</summary>
		internal static void Activate()
		{
			while (pending.Count > 0 && pending[0].operation.allowSceneActivation)
			{
				var (name, operation) = pending[0];
				pending.RemoveAt(0);
				Load(name);
				operation.isDone = true;
			}
		}

		internal static void Load(string sceneName)
		{
			var build = scenes.Single(s => s.name == sceneName).build;
			// A destroyed object leaves the world with its scripts' coroutines and invokes; the
			// host may still read what it last held.
			Host.objects.RemoveAll(o => !o.kept);
			Host.routines.RemoveAll(r => !Host.objects.Contains(r.owner.gameObject));
			Host.invokes.RemoveAll(i => !Host.objects.Contains(i.owner.gameObject));
			active = sceneName;
			build?.Invoke();
			sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
		}

		internal static void Reset()
		{
			scenes.Clear();
			pending.Clear();
			active = null;
		}
	}
}
