// A plain stand-in for the Unity engine, written for this project; not the engine's code.
using System.Collections.Generic;

namespace UnityEngine {
	// Unit mass and the engine's default fixed step of 0.02 s; Engine.Frame moves the body by its velocity.
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;

		public void AddForce (Vector2 force) {
			velocity = velocity + force * 0.02f;
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;
	}

	public class BoxCollider2D : Collider2D {
	}

	public class CircleCollider2D : Collider2D {
	}

	public static class Physics2D {
		public static void IgnoreCollision (Collider2D collider1, Collider2D collider2) {
			Engine.ignored.Add ((collider1, collider2));
		}
	}

	// Sprites and textures are named blank placeholders: there is no art.
	public class Sprite : Object {
		public Sprite (string name) {
			this.name = name;
		}
	}

	public class Texture : Object {
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public bool flipX;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> values = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			values[name] = value;
		}

		public void SetTrigger (string name) {
			values[name] = true;
		}

		public bool GetBool (string name) => values.TryGetValue (name, out bool value) && value;
	}

	// An orthographic camera.
	public class Camera : Behaviour {
		const float orthographicSize = 5;
		const int pixelWidth = 800, pixelHeight = 600;

		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float unit = 2 * orthographicSize / pixelHeight;
			return transform.position + new Vector3 ((position.x - pixelWidth / 2f) * unit, (position.y - pixelHeight / 2f) * unit, position.z);
		}
	}

	// Holds what the host set for this frame; Engine.Frame clears the axes and keys after it.
	public static class Input {
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static readonly HashSet<string> keysDown = new HashSet<string> ();
		public static Vector3 mousePosition;

		public static float GetAxis (string axisName) => axes.TryGetValue (axisName, out float value) ? value : 0;

		public static bool GetKeyDown (string name) => keysDown.Contains (name);

		public static void SetAxis (string axisName, float value) {
			axes[axisName] = value;
		}

		public static void SetKeyDown (string name) {
			keysDown.Add (name);
		}

		internal static void Clear () {
			axes.Clear ();
			keysDown.Clear ();
		}
	}
}
