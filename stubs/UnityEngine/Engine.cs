// Stand-in for the Unity engine (UnityEngine): time, input, levels, saved settings, a plain box
// physics, and the drawing and sound components, which keep their values and draw or play nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1, fixedDeltaTime = 0.02f;
		public static float deltaTime { get { return PlayerLoop.inFixed ? fixedDeltaTime : PlayerLoop.frame * timeScale; } }
	}

	public enum KeyCode { Escape = 27 }

	/// <summary>The host sets the axes, the tilt and the keys pressed this frame.</summary>
	public static class Input {
		public static Vector3 acceleration;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static float GetAxis(string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public enum RuntimePlatform { WindowsPlayer, Android }

	public static class Application {
		public static string loadedLevelName;
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "racing");
		public static bool isEditor;
		public static RuntimePlatform platform = RuntimePlatform.Android;

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) {
			if (PlayerLoop.scenes.ContainsKey(name))
				PlayerLoop.pending = name;
			else
				Console.Error.WriteLine("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		/// <summary>Nothing is drawn, so there is no screen to save.</summary>
		public static void CaptureScreenshot(string filename) { }
	}

	/// <summary>Kept in a file under persistentDataPath, so that a setting outlives a restart.</summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, float> prefs;
		static string file { get { return Path.Combine(Application.persistentDataPath, "prefs"); } }

		static Dictionary<string, float> All() {
			if (prefs == null) {
				prefs = new Dictionary<string, float>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file)) {
						int i = line.LastIndexOf('=');
						prefs[line.Substring(0, i)] = float.Parse(line.Substring(i + 1), CultureInfo.InvariantCulture);
					}
			}
			return prefs;
		}

		public static float GetFloat(string key, float defaultValue = 0) {
			float value;
			return All().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static int GetInt(string key) { return (int)GetFloat(key); }

		public static void SetFloat(string key, float value) {
			All()[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
		}

		public static void SetInt(string key, int value) { SetFloat(key, value); }
	}

	public static class QualitySettings {
		public static float shadowDistance;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>There are no assets: a loaded one is a blank placeholder of that name.</summary>
	public static class Resources {
		public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
	}

	public struct ContactPoint {
		public Vector3 point;
		public Collider otherCollider;
	}

	public class Collision {
		public ContactPoint[] contacts;
	}

	public static class Physics {
		internal static readonly HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();

		public static void IgnoreCollision(Collider collider1, Collider collider2) {
			ignored.Add(Tuple.Create(collider1, collider2));
			ignored.Add(Tuple.Create(collider2, collider1));
		}

		/// <summary>The nearest enabled box on a layer of the mask that the ray meets, leaving out any that holds its start.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			N.Vector3 o = origin, d = direction.normalized;
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>()) {
				N.Vector3 half = (N.Vector3)c.size / 2, p = c.transform.position, lo = p - half, hi = p + half;
				if (!c.enabled || (layerMask & 1 << c.gameObject.layer) == 0 || N.Vector3.Clamp(o, lo, hi) == o)
					continue;
				N.Vector3 a = (lo - o) / d, b = (hi - o) / d, near = N.Vector3.Min(a, b), far = N.Vector3.Max(a, b);
				float enter = Math.Max(Math.Max(near.X, near.Y), near.Z), exit = Math.Min(Math.Min(far.X, far.Y), far.Z);
				if (enter >= 0 && enter <= exit && enter <= distance) {
					distance = enter;
					hitInfo.distance = enter;
					hitInfo.point = o + d * enter;
					found = true;
				}
			}
			return found;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;
	}

	/// <summary>An axis-aligned box of the given size round its object.</summary>
	public class Collider : Component {
		public bool enabled = true, isTrigger;
		public Vector3 size = Vector3.one;
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1);

		internal Material() { }
		public Material(Material source) { color = source.color; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component {
		public string text = "";
	}

	public class Light : Component {
		public float intensity = 1;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public float volume = 1, dopplerLevel = 1;
		public AudioClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public class Mesh : Object {
		public Vector3[] vertices;
		public int[] triangles;
	}

	public class MeshFilter : Component {
		public Mesh mesh;
	}
}
