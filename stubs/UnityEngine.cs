// A plain stand-in for the Unity engine, which cannot be had here: only the types and members that the
// game's scripts call, under Unity's names, plus the few that the start (example/) sets or reads to
// drive it. It renders nothing and simulates no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static T FindObjectOfType<T>() where T : Object => GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		// The current scene's objects; the start clears it before it builds a scene.
		public static List<GameObject> all = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeSelf && g.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) => activeSelf = value;

		// Calls the method of that name, public or not, on every component that has one.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method != null)
					method.Invoke(component, value == null ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		// Runs the IEnumerator method of that name to its end at once; waits are not kept.
		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			while (routine.MoveNext()) { }
		}

		// A coroutine has always run to its end here, so nothing is left to stop.
		public void StopCoroutine(string methodName) { }
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		// Unity's order: about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z);

		static Quaternion Turn(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360, sin = Math.Sin(half);
			return new Quaternion((float)(ax * sin), (float)(ay * sin), (float)(az * sin), (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x, a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
	}

	public class Collider : Component { }

	public class BoxCollider : Collider { public Vector3 size = new Vector3(1, 1, 1); }

	public struct Ray { public Vector3 origin; }

	public struct RaycastHit { public Collider collider; }

	public class Camera : Component
	{
		// One world unit a screen pixel; every ray looks down z.
		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = new Vector3(position.x, position.y, transform.position.z) };
	}

	public static class Physics
	{
		// Hits the box collider of the first active object that lies across the ray.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (GameObject g in GameObject.all.Where(o => o.activeSelf))
			{
				BoxCollider box = g.GetComponent<BoxCollider>();
				if (box != null && Math.Abs(ray.origin.x - g.transform.position.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - g.transform.position.y) <= box.size.y / 2)
				{
					hit.collider = box;
					return true;
				}
			}
			return false;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		// Set by the start: the mouse, the keys held this frame, and a release of button 0 this frame.
		public static Vector3 mousePosition;
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool mouseUp;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
	}

	public static class Time
	{
		// The start sets deltaTime each frame to the frame's seconds times timeScale.
		public static float timeScale = 1, deltaTime;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		// Recorded, not carried out.
		public static bool quitAsked;
		public static string openedURL;

		public static void Quit() => quitAsked = true;
		public static void OpenURL(string url) => openedURL = url;
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
	}

	public static class Screen { public static int sleepTimeout; }

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip lastPlayed;

		public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
	}

	public static class AudioListener { public static float volume = 1; }

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }

	public class Image : Component
	{
		// Full when new, as in Unity.
		float fill = 1;

		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene asked for, which the start builds after the frame.
		public static string sceneToLoad;

		public static void LoadScene(string name) => sceneToLoad = name;
	}
}
