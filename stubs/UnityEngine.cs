// Stand-in for the Unity engine, which can't run here: only the members the game's scripts call,
// with plain behaviour. The host (example/) builds the scenes, sets the time and screen, and sends
// the engine's messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Only a GameObject can be passed here; a component throws InvalidCastException, whereas
		/// Unity keeps the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).keptOnLoad = true;
		}
	}

	public class GameObject : Object {
		// The objects of the loaded scene and those kept through loads.
		public static List<GameObject> sceneObjects = new List<GameObject>();
		public string tag = "Untagged";
		public Transform transform;
		public bool keptOnLoad;
		bool active = true;
		List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			sceneObjects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		string path { get { return transform.parent == null ? name : transform.parent.gameObject.path + "/" + name; } }

		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			if (component is Transform) {
				(component as Transform).parent = transform.parent;
				transform = component as Transform;
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : class {
			foreach (Component component in components) {
				if (component is T) {
					return component as T;
				}
			}
			return null;
		}

		// Calls the named method, public or not, on each component that has it.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method != null) {
					method.Invoke(component, value == null ? null : new[] { value });
				}
			}
		}

		public static GameObject Find (string name) {
			return sceneObjects.Find(o => o.activeInHierarchy && (o.path == name || o.path.EndsWith("/" + name)));
		}

		public static GameObject FindWithTag (string tag) {
			return sceneObjects.Find(o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 position { get { return parent == null ? localPosition : parent.position + localPosition; } }
	}

	public class RectTransform : Transform {
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print (object message) {
			Debug.Log(message);
		}

		// Runs the coroutine through at once; its waits are not timed.
		public void StartCoroutine (IEnumerator routine) {
			while (routine.MoveNext()) {
			}
		}
	}

	public class WaitForSeconds {
		public WaitForSeconds (float seconds) {
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public Vector2 normalized { get { return magnitude == 0 ? this : this * (1 / magnitude); } }

		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }

		public override string ToString () {
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public static class Application {
		// The scenes in build order, set by the host: 0 is the main menu, the levels follow.
		public static List<string> scenesInBuild = new List<string>();
		public static int loadedLevel;
		public static string loadedLevelName { get { return scenesInBuild[loadedLevel]; } }
		public static int levelCount { get { return scenesInBuild.Count; } }

		public static void LoadLevel (string name) {
			LoadLevel(scenesInBuild.IndexOf(name));
		}

		// Makes the scene the loaded one and destroys the objects not kept through loads; the host builds the new scene.
		public static void LoadLevel (int index) {
			// The swap happens at once, inside the call, whereas Unity's load takes effect at the
			// end of the frame.
			loadedLevel = index;
			foreach (GameObject o in GameObject.sceneObjects.FindAll(o => !o.keptOnLoad)) {
				o.SendMessage("OnDestroy");
			}
			GameObject.sceneObjects.RemoveAll(o => !o.keptOnLoad);
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// The values live only in memory and are lost when the process ends, whereas Unity's
		/// PlayerPrefs are written to disk.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void DeleteAll () { values.Clear(); }
	}

	// Set by the host's frame loop.
	public static class Time {
		public static float time, deltaTime = 0.02f, timeScale = 1f;
	}

	public static class Screen {
		public static int width = 1024, sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		// The key the host marks down in this frame.
		public static KeyCode keyDown;

		public static bool GetKeyDown (KeyCode key) { return key == keyDown; }
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot (AudioClip clip, float volumeScale) {
			played.Add(clip);
		}
	}

	public static class Resources {
		// A sound file of that name in the game's Resources folder, copied beside the program.
		public static Object Load (string path) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0) {
				return null;
			}
			return new AudioClip { name = path };
		}
	}

	public class Collider2D : Behaviour {
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Rigidbody2D : Component {
		/// <summary>
		/// Velocity is only stored: no step moves the object's position by it and no gravity acts,
		/// unlike Unity's physics.
		/// </summary>
		public Vector2 velocity;
		public float rotation;

		// A unit mass: the force changes the velocity by itself.
		public void AddForce (Vector2 force) {
			velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
		}

		public void MoveRotation (float angle) {
			rotation = angle;
		}
	}

	public static class Physics2D {
		/// <summary>
		/// Tests each object's position against the circle, whatever its collider's shape, and
		/// ignores the collider's enabled flag; Unity tests the collider shapes.
		/// </summary>
		public static Collider2D[] OverlapCircleAll (Vector2 point, float radius) {
			List<Collider2D> hits = new List<Collider2D>();
			foreach (GameObject o in GameObject.sceneObjects) {
				Collider2D collider = o.GetComponent<Collider2D>();
				if (collider != null && o.activeInHierarchy && ((Vector2)o.transform.position - point).magnitude <= radius) {
					hits.Add(collider);
				}
			}
			return hits.ToArray();
		}
	}

	public class ParticleSystem : Component {
	}

	public class Renderer : Component {
		public string sortingLayerName;
	}
}
