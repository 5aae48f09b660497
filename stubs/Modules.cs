// Stand-in for the Unity engine's modules (UnityEngine physics, camera, animation and audio, .UI,
// .Video and .XR), not Unity itself: no rendering, sound or animation clips, only the state that
// the game's scripts set and read, and a few fields the host reads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>An axis-aligned box of the given size around the object's position.</summary>
	public class Collider : Behaviour
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		internal Vector3 min => transform.position + center - size / 2;
		internal Vector3 max => transform.position + center + size / 2;
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public void MovePosition(Vector3 position) => transform.position = position;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>Finds the nearest enabled collider's box that the ray enters.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			var nearest = float.PositiveInfinity;
			foreach (var box in Host.Colliders())
			{
				float enter = 0, exit = float.PositiveInfinity;
				for (var axis = 0; axis < 3; axis++)
				{
					float o = origin[axis], d = direction[axis], low = box.min[axis], high = box.max[axis];
					if (d == 0)
					{
						if (o < low || o > high)
							exit = -1;
						continue;
					}
					float a = (low - o) / d, b = (high - o) / d;
					enter = Math.Max(enter, Math.Min(a, b));
					exit = Math.Min(exit, Math.Max(a, b));
				}
				if (enter <= exit && enter < nearest)
				{
					nearest = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>
	/// Projects plainly: a metre across the camera is 100 pixels, its centre is at (400, 300), and
	/// the screen z is the depth along its forward axis.
	/// </summary>
	public class Camera : Behaviour
	{
		// What XRDevice.DisableAutoXRCameraTracking last set for this camera.
		public bool trackingDisabled;

		public static Camera main => Host.Active<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var local = transform.rotation.inverse * (position - transform.position);
			return new Vector3(local.x * 100 + 400, local.y * 100 + 300, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * new Vector3((position.x - 400) / 100, (position.y - 300) / 100, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.rotation * Vector3.forward);
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		// The state that Play last asked for.
		public string state;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void Play(string stateName) => state = stateName;
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public bool isPlaying => playing && isActiveAndEnabled;
		public void Play() => playing = true;
		public void Stop() => playing = false;
		public void Pause() => playing = false;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public int fontSize = 14;
	}
}

namespace UnityEngine.Video
{
	public class VideoPlayer : Behaviour { }
}

namespace UnityEngine.XR
{
	public static class XRSettings
	{
		public static bool enabled;
		public static string loadedDeviceName = "";
		public static void LoadDeviceByName(string deviceName) => loadedDeviceName = deviceName;
	}

	public static class XRDevice
	{
		public static void DisableAutoXRCameraTracking(Camera camera, bool disabled) => camera.trackingDisabled = disabled;
	}
}
