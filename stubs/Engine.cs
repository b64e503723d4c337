// Stand-in for the Unity engine, not the engine: the objects, scripts and frame loop that the
// scripts in src/ use, run the way the engine runs them, plus the Engine calls a host needs to
// register scenes, press keys and step frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		// Marked now, removed at the end of the frame; a marked object gets no more messages.
		public static void Destroy(Object obj) {
			// Only a GameObject can be destroyed here: a component throws on this cast, unlike
			// Unity, which removes just that component.
			var g = (GameObject)obj;
			foreach (var o in Engine.objects.Where(o => o.IsUnder(g))) o.destroyed = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var src = (GameObject)original;
			var copy = new GameObject(src.name + "(Clone)") { tag = src.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = src.transform.localScale;
			// Only the object's own components are copied, not its children, unlike Unity, which
			// clones the whole hierarchy.
			foreach (var c in src.components) copy.Attach(c.Copy());
			Engine.Refresh();
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component>();
		internal bool destroyed, wasActive;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool Live => activeInHierarchy && !destroyed;
		internal bool IsUnder(GameObject g) => this == g || transform.parent != null && transform.parent.gameObject.IsUnder(g);

		public void SetActive(bool value) {
			activeSelf = value;
			Engine.Refresh();
		}

		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

		internal Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (wasActive) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.Live && o.tag == tag);
	}

	public class Transform {
		public GameObject gameObject;
		public Transform parent;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public void Translate(Vector3 translation) {
			position += translation;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component Copy() {
			var c = (Component)MemberwiseClone();
			if (c is MonoBehaviour m) m.awoken = m.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// Changing enabled sends no OnEnable or OnDisable here, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	// The messages (Awake, OnEnable, Start, Update, OnTriggerEnter2D) are found by name.
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(string methodName) {
			Engine.Run(this, methodName, (IEnumerator)Engine.Method(this, methodName).Invoke(this, null));
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Run(this, null, routine);
		}

		public void StopCoroutine(string methodName) {
			Engine.Stop(c => c.owner == this && c.name == methodName);
		}

		public void StopCoroutine(IEnumerator routine) {
			Engine.Stop(c => c.routine == routine);
		}
	}

	public static class Engine {
		internal class Coroutine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator routine;
			public double wake;
			public bool done;
		}

		public const float frameTime = 1f / 60;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static int scene = -1, loads;
		public static bool quit;
		public static TextWriter log = Console.Out;
		internal static int pending = -1;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static double time;
		static bool building;

		public static void Reset() {
			objects.Clear();
			scenes.Clear();
			coroutines.Clear();
			touching.Clear();
			pressed.Clear();
			PlayerPrefs.prefs.Clear();
			scene = pending = -1;
			loads = 0;
			time = 0;
			quit = false;
			Time.timeScale = 1;
		}

		// The key goes down in the next frame.
		public static void Press(KeyCode key) {
			pressed.Add(key);
		}

		// Destroys the current scene's objects and builds scene i; its objects wake once all are built.
		public static void Load(int i) {
			objects.Clear();
			coroutines.Clear();
			touching.Clear();
			pending = -1;
			scene = i;
			loads++;
			building = true;
			try {
				scenes[i].build();
			} finally {
				building = false;
			}
			Refresh();
			Flush();
		}

		public static void Step() {
			keys = pressed;
			pressed = new HashSet<KeyCode>();
			foreach (var m in Scripts())
				if (m.gameObject.Live && m.enabled && !m.started) {
					m.started = true;
					Send(m, "Start");
				}
			foreach (var m in Scripts())
				if (m.gameObject.Live && m.enabled && m.started) Send(m, "Update");
			time += Time.deltaTime;
			foreach (var c in coroutines.ToList())
				if (!c.done && c.owner.gameObject.Live && time + 1e-9 >= c.wake) Advance(c);
			coroutines.RemoveAll(c => c.done);
			Triggers();
			Flush();
			keys.Clear();
			if (pending >= 0) Load(pending);
		}

		static List<MonoBehaviour> Scripts() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		// OnTriggerEnter2D on both objects' scripts for each pair of live colliders that began to overlap.
		static void Triggers() {
			// Any two overlapping live colliders trigger here. Unity instead needs a Rigidbody2D
			// on one of them and isTrigger set on one.
			var live = objects.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.Live).ToList();
			var now = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if (live[i].gameObject != live[j].gameObject && live[i].Overlaps(live[j])) now.Add((live[i], live[j]));
			foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList()) {
				foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter2D", b);
				foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter2D", a);
			}
			touching = now.Where(p => p.Item1.Live && p.Item2.Live).ToHashSet();
		}

		static void Flush() {
			foreach (var g in objects.Where(o => o.destroyed).ToList()) {
				objects.Remove(g);
				Stop(c => c.owner.gameObject == g);
			}
		}

		// Wakes the scripts of objects that became active and stops the coroutines of those that did not stay.
		internal static void Refresh() {
			if (building) return;
			foreach (var g in objects.ToList()) {
				bool now = g.activeInHierarchy;
				if (now == g.wasActive) continue;
				// An object that goes inactive gets no OnDisable here, unlike Unity; only its
				// coroutines stop.
				g.wasActive = now;
				if (now) foreach (var c in g.components.ToList()) Wake(c);
				else Stop(c => c.owner.gameObject == g);
			}
		}

		internal static void Wake(Component c) {
			if (!(c is MonoBehaviour m)) return;
			if (!m.awoken) {
				m.awoken = true;
				Send(m, "Awake");
			}
			if (m.enabled && m.gameObject.wasActive) Send(m, "OnEnable");
		}

		internal static MethodInfo Method(MonoBehaviour m, string name) =>
			m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		// An exception thrown by a script is printed and the frame goes on.
		static void Send(MonoBehaviour m, string name, params object[] args) {
			try {
				Method(m, name)?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null);
			} catch (Exception e) {
				log.WriteLine($"exception in {m.GetType().Name}.{name}: {e.Message}");
			}
		}

		internal static void Run(MonoBehaviour owner, string name, IEnumerator routine) {
			var c = new Coroutine { owner = owner, name = name, routine = routine };
			coroutines.Add(c);
			Advance(c);
		}

		static void Advance(Coroutine c) {
			try {
				if (c.routine.MoveNext()) c.wake = time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
				else c.done = true;
			} catch (Exception e) {
				c.done = true;
				log.WriteLine($"exception in {c.owner.GetType().Name} coroutine: {e.Message}");
			}
		}

		internal static void Stop(Func<Coroutine, bool> which) {
			foreach (var c in coroutines.Where(which)) c.done = true;
		}
	}
}
