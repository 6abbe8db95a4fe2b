// Stand-in for Unity 4's built-in components and assets that Space Axe's scripts use: they keep their values;
// nothing is drawn or played. Rigidbody moves its object at once; SphereCollider's triggers are run by Engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class AudioClip : Object {
		public float length;
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		Vector2 offset;
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string propertyName, float value) {
			floats[propertyName] = value;
		}

		public void SetTextureOffset(string propertyName, Vector2 value) {
			// The property name is ignored and one offset is kept for all textures, while Unity
			// stores an offset per texture property.
			offset = value;
		}

		public override string ToString() {
			return name + " " + color + (mainTexture ? " texture " + mainTexture.name : "") + " offset " + offset + string.Concat(floats.Select(f => " " + f.Key + " " + f.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));
		}
	}

	public class Renderer : Behaviour {
		Material shown;

		public Material material {
			get { return shown ? shown : shown = new Material(); }
			set { shown = value; }
		}
	}

	public class TextMesh : Component {
		public string text;
	}

	public class AudioSource : Behaviour {
		public bool loop;
		public AudioClip clip;

		public void Play() {
		}

		public void Stop() {
		}

		public void PlayOneShot(AudioClip clip) {
		}
	}

	public class Animation : Behaviour {
		public void Play() {
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize;
		public float aspect;

		// the active camera
		public static Camera main {
			// The first Camera on an active object, enabled or not; Unity's Camera.main is the
			// first enabled camera tagged MainCamera.
			get { return (Camera)Engine.Components(typeof(Camera)).FirstOrDefault(); }
		}
	}

	public class Rigidbody : Component {
		public void MovePosition(Vector3 position) {
			transform.position = position;
		}

		public void MoveRotation(Quaternion rotation) {
			transform.rotation = rotation;
		}
	}

	public class Collider : Behaviour {
	}

	public class SphereCollider : Collider {
		public float radius;
	}

	public sealed class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
