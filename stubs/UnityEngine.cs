// Stand-in for the Unity engine: only the members that src/ and the example's scene building call.
// It renders, plays and shows nothing; the example does Unity's part of making objects and running frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}
		public void SetActive(bool value) { activeSelf = value; }

		// A Transform added (a RectTransform, for UI) takes the place of the one there was.
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			if (component is Transform t) {
				components.Remove(transform);
				transform = t;
			}
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Calls the method, public or private, without arguments on each enabled MonoBehaviour.
		public void SendMessage(string methodName)
		{
			// A method that no behaviour has is skipped silently, whereas Unity by default logs an
			// error that the message had no receiver.
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				if (behaviour.enabled)
					behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(behaviour, null);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}
	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		public Vector3 position;
		public System.Numerics.Quaternion rotation = System.Numerics.Quaternion.Identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		readonly List<Transform> children = new List<Transform>();

		public Vector3 forward {
			get {
				var f = System.Numerics.Vector3.Transform(System.Numerics.Vector3.UnitZ, rotation);
				return new Vector3(f.X, f.Y, f.Z);
			}
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Unlike Unity, this only adds the transform to the parent's list; an earlier parent still
		/// keeps it as a child.
		/// </summary>
		public void SetParent(Transform parent) { parent.children.Add(this); }
	}
	public class RectTransform : Transform { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}
	public record struct Color(float r, float g, float b, float a);
	public static class Mathf { public static float Sin(float f) => MathF.Sin(f); }

	public class Camera : Behaviour
	{
		// The camera made last, which is the one of the scene now loaded.
		public static Camera main;
		public Camera() { main = this; }
	}
	public class AudioClip { }
	public class AudioSource : Behaviour { public void PlayOneShot(AudioClip clip, float volumeScale) { } }
	public static class AudioListener { public static float volume = 1; }
	public static class Time { public static float timeScale = 1, deltaTime; }
	public static class Screen { public static int sleepTimeout; }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	// Saved as key=value lines in PlayerPrefs.txt in the working directory, read at each use.
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, string> Load() => File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();
		public static int GetInt(string key, int defaultValue = 0) => Load().TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
		public static string GetString(string key) => Load().TryGetValue(key, out var v) ? v : "";
		public static void SetInt(string key, int value)
		{
			var values = Load();
			values[key] = value.ToString();
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public enum KeyCode { Escape }
	public static class Input
	{
		// The keys the host holds down this frame.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => held.Contains(key);
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, Android, IPhonePlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public static class Application
	{
		public static RuntimePlatform platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
			: OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable()
			? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
	public class Image : Behaviour { public Color color; }
	public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene asked for; the host loads it after the frame.
		public static string requested;
		public static void LoadScene(string sceneName) { requested = sceneName; }
		public static void LoadSceneAsync(string sceneName) { requested = sceneName; }
	}
}
