// Stand-in for Unity 4's UnityEngine: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform,
// with only the members that Space Axe's scripts call. Unity is the host and is not rebuilt here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// a destroyed object equals null, as in Unity
		public static bool operator ==(Object a, Object b) {
			return (bool)a || (bool)b ? ReferenceEquals(a, b) : true;
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be cloned here, so passing a component throws
			// InvalidCastException, while Unity clones the component's object and returns the
			// copied component.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name += "(Clone)";
			clone.SetActive(true);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Awake();
			return clone;
		}

		// takes effect at the end of the frame
		public static void Destroy(Object obj) {
			if(obj) {
				// A component passed here fails the cast instead of being removed on its own as in
				// Unity.
				Engine.destroying.Add((GameObject)obj);
			}
		}

		public static Object[] FindObjectsOfType(Type type) {
			List<Component> found = Engine.Components(type);
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			for(int i = 0; i < found.Count; i++) {
				result[i] = found[i];
			}
			return result;
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object {
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			// Only the flag changes: no OnEnable or OnDisable is sent, and scripts on an object
			// first activated here wake at the next frame, where Unity wakes them at once.
			active = value;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component component in components) {
				if(component is T) {
					return (T)component;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className) {
			return AddComponent(Type.GetType("UnityEngine." + className));
		}

		Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// the first active object of that name
		public static GameObject Find(string name) {
			foreach(GameObject o in Engine.objects) {
				if(o.name == name && o.activeInHierarchy) {
					return o;
				}
			}
			return null;
		}

		// copies this object, its components' field values and its children
		internal GameObject Clone(Transform parent) {
			GameObject clone = new GameObject(name);
			clone.active = active;
			clone.components.Clear();
			foreach(Component component in components) {
				// A shallow copy: a field of a copied script that points at the original's
				// components or children still points there, while Unity's Instantiate redirects
				// such references to the clone.
				Component copy = component.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform = clone.GetComponent<Transform>();
			clone.transform.children = new List<Transform>();
			clone.transform.parent = parent;
			foreach(Transform child in transform.children) {
				child.gameObject.Clone(clone.transform);
			}
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	// gets its messages (Awake, Start, FixedUpdate, Update, OnGUI, OnTriggerEnter, OnDestroy) from Engine
	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}
	}

	// no rotation or scale is applied to positions in the stand-in
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion localRotation;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if(parentTransform) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if(value) {
					value.children.Add(this);
				}
			}
		}

		public Vector3 position {
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}

		public Quaternion rotation {
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Vector3 eulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void Rotate(Vector3 axis, float angle) {
			eulerAngles += axis * angle;
		}

		// a path of child names, "a/b"; inactive children are found too
		public Transform Find(string path) {
			Transform found = this;
			foreach(string part in path.Split('/')) {
				found = found ? found.children.Find(child => child.gameObject.name == part) : null;
			}
			return found;
		}

		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}
	}
}
