// Stand-in for the Unity 4 player loop, for the host (the example and the tests): levels, frames, the messages
// to MonoBehaviours, coroutines, sphere triggers and the input state. Nothing is drawn, played or simulated beyond that.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		public static int joysticks;
		public static string typed = "";
		public static List<string> textFields = new List<string>();
		internal static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> wasHeld = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static List<GameObject> destroying = new List<GameObject>();
		internal static string levelToLoad;
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
		}

		public static void Hold(string button, bool down) {
			if(down) {
				held.Add(button);
			} else {
				held.Remove(button);
			}
		}

		public static void SetAxis(string axis, float value) {
			axes[axis] = value;
		}

		// a new run: no objects, no input, time at zero
		public static void Reset() {
			Array.ForEach(objects.ToArray(), Kill);
			routines.Clear();
			held.Clear();
			wasHeld.Clear();
			axes.Clear();
			destroying.Clear();
			levelToLoad = null;
			typed = "";
			joysticks = 0;
			quit = false;
			Time.time = 0f;
		}

		// destroys every object not kept by DontDestroyOnLoad, then builds the level
		public static void Load(string level) {
			foreach(GameObject o in objects.ToArray()) {
				if(!o.kept && o.transform.parent == null) {
					Kill(o);
				}
			}
			Application.loadedLevelName = level;
			levels[level]();
			Awake();
		}

		public static void Frame() {
			Awake();
			foreach(MonoBehaviour b in Behaviours()) {
				if(!b.started && Live(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
			// Exactly one FixedUpdate per frame, whereas Unity runs it zero or more times per
			// frame to keep a fixed time step.
			Send(Behaviours(), "FixedUpdate");
			Triggers();
			Send(Behaviours(), "Update");
			foreach(Routine routine in routines.ToArray()) {
				// An owner that is disabled or inactive pauses its routine until it is live again;
				// Unity keeps running it while only the script is disabled and stops it for good
				// when the object is deactivated.
				if(Live(routine.owner) && Time.time >= routine.resumeAt) {
					Step(routine);
				}
			}
			textFields.Clear();
			Send(Behaviours(), "OnGUI");
			typed = "";
			wasHeld = new HashSet<string>(held);
			Time.time += Time.deltaTime;
			GameObject[] dead = destroying.ToArray();
			destroying.Clear();
			Array.ForEach(dead, Kill);
			if(levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				Load(level);
			}
		}

		internal static void Awake() {
			foreach(MonoBehaviour b in Behaviours()) {
				if(!b.awoken && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					Call(b, "Awake");
				}
			}
		}

		internal static List<Component> Components(Type type) {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToList();
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		static bool Live(MonoBehaviour b) {
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Send(List<MonoBehaviour> behaviours, string message, params object[] args) {
			foreach(MonoBehaviour b in behaviours) {
				if(b.started && Live(b)) {
					Call(b, message, args);
				}
			}
		}

		// a message reaches a method of that name, public or not
		static void Call(MonoBehaviour b, string message, params object[] args) {
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null) {
				method.Invoke(b, args);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) {
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		// runs to the next yield: null resumes next frame, WaitForSeconds after its time
		static void Step(Routine routine) {
			if(!routine.steps.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resumeAt = Time.time + (wait != null ? wait.seconds : Time.deltaTime / 2);
		}

		// OnTriggerEnter to both sides when two enabled spheres, one with a Rigidbody, begin to overlap
		static void Triggers() {
			List<SphereCollider> spheres = Components(typeof(SphereCollider)).Cast<SphereCollider>().Where(c => c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> entering = new List<(Collider, Collider)>();
			for(int i = 0; i < spheres.Count; i++) {
				for(int j = i + 1; j < spheres.Count; j++) {
					SphereCollider a = spheres[i], b = spheres[j];
					// No isTrigger flag is checked, unlike Unity, where one of the two colliders
					// must be a trigger; OnTriggerStay and OnTriggerExit are never sent.
					if((a.rigidbody || b.rigidbody) && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius) {
						now.Add((a, b));
						if(!touching.Contains((a, b))) {
							entering.Add((a, b));
						}
					}
				}
			}
			touching = now;
			foreach((Collider a, Collider b) in entering) {
				Send(a.gameObject.components.OfType<MonoBehaviour>().ToList(), "OnTriggerEnter", b);
				Send(b.gameObject.components.OfType<MonoBehaviour>().ToList(), "OnTriggerEnter", a);
			}
		}

		static void Kill(GameObject o) {
			if(o.destroyed) {
				return;
			}
			o.destroyed = true;
			foreach(Component component in o.components) {
				component.destroyed = true;
				if(component is MonoBehaviour b && b.awoken) {
					Call(b, "OnDestroy");
				}
			}
			foreach(Transform child in o.transform.children.ToArray()) {
				Kill(child.gameObject);
			}
			o.transform.parent = null;
			objects.Remove(o);
		}
	}
}
