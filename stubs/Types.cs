// Stand-in for the Unity engine, not the engine: the value types, statics and components that the
// scripts in src/ use.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b) {
			var d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Every frame lasts exactly 1/60 second times timeScale here, unlike Unity, where
		/// deltaTime is the measured frame time.
		/// </summary>
		public static float deltaTime => Engine.frameTime * timeScale;
	}

	public enum KeyCode { Keypad1, Keypad2, Keypad3, KeypadEnter }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	// Kept for the life of the process.
	public static class PlayerPrefs {
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) => prefs.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
	}

	public static class Application {
		public static string identifier => "com.example.rhythm";
		public static int loadedLevel => Engine.scene;

		// The scene loads at the end of the frame.
		public static void LoadLevel(string name) => Engine.pending = Engine.scenes.FindIndex(s => s.name == name);
		public static void LoadLevel(int index) => Engine.pending = index;

		// No store is reached: the address is printed.
		public static void OpenURL(string url) => Engine.log.WriteLine("open URL " + url);
		public static void Quit() => Engine.quit = true;
	}

	public class Animator : Behaviour {
		/// <summary>
		/// Does nothing here, unlike Unity, which sets the trigger parameter.
		/// </summary>
		public void SetTrigger(string name) { }
	}

	public class AudioSource : Behaviour {
		float _volume = 1;
		public float pitch = 1;
		public float volume { get => _volume; set => _volume = Math.Clamp(value, 0, 1); }
	}

	public class SpriteRenderer : Behaviour { }

	// A box of this size around the object's position.
	public class Collider2D : Behaviour {
		public Vector3 size = new Vector3(1, 1, 0);
		internal bool Live => gameObject.Live && enabled;

		internal bool Overlaps(Collider2D o) =>
			Math.Abs(transform.position.x - o.transform.position.x) * 2 < size.x + o.size.x &&
			Math.Abs(transform.position.y - o.transform.position.y) * 2 < size.y + o.size.y;
	}
}
