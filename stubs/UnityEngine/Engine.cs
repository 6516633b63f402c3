// A plain stand-in for the Unity engine, written for this project; not the engine's code.
// Engine is the stand-in's own part: the scene, the frame, and the few calls the host and the tests make.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float> ();
		internal static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)> ();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)> ();
		static HashSet<(GameObject, GameObject)> touched = new HashSet<(GameObject, GameObject)> ();

		// Keeps the object out of the scene, to be copied by Instantiate.
		public static void Prefab (GameObject obj) {
			objects.Remove (obj);
			foreach (Transform child in obj.transform.children) {
				Prefab (child.gameObject);
			}
		}

		// The two objects overlap during the coming frame.
		public static void Touch (GameObject a, GameObject b) {
			touching.Add ((a, b));
		}

		public static void Frame () {
			Time.deltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
			Time.time += Time.deltaTime;
			List<GameObject> live = objects.ToList ();
			List<MonoBehaviour> scripts = live.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour script in scripts.Where (s => !s.started)) {
				script.started = true;
				script.Call ("Start");
			}
			foreach (GameObject obj in live) {
				Rigidbody2D body = obj.GetComponent<Rigidbody2D> ();
				if (body != null && !body.isKinematic) {
					obj.transform.position += (Vector3)(body.velocity * Time.deltaTime);
				}
			}
			foreach ((GameObject a, GameObject b) in touched.Except (touching)) {
				Send ("OnTriggerExit2D", a, b);
			}
			foreach ((GameObject a, GameObject b) in touching) {
				if (!touched.Contains ((a, b))) {
					Send ("OnTriggerEnter2D", a, b);
				}
				Send ("OnTriggerStay2D", a, b);
			}
			foreach (MonoBehaviour script in scripts) {
				script.Call ("Update");
			}
			foreach (GameObject obj in doomed.Where (d => d.Value <= Time.time).Select (d => d.Key).ToList ()) {
				doomed.Remove (obj);
				// Out of the scene, as a prefab is, and out of its parent.
				Prefab (obj);
				obj.transform.parent = null;
			}
			(touched, touching) = (touching, touched);
			touching.Clear ();
			Input.Clear ();
		}

		static void Send (string message, GameObject a, GameObject b) {
			Collider2D colliderA = a.GetComponent<Collider2D> (), colliderB = b.GetComponent<Collider2D> ();
			if (!objects.Contains (a) || !objects.Contains (b) || ignored.Contains ((colliderA, colliderB)) || ignored.Contains ((colliderB, colliderA))) {
				return;
			}
			foreach (MonoBehaviour script in a.components.OfType<MonoBehaviour> ().ToList ()) {
				script.Call (message, colliderB);
			}
			foreach (MonoBehaviour script in b.components.OfType<MonoBehaviour> ().ToList ()) {
				script.Call (message, colliderA);
			}
		}

		// Empties the scene for a fresh start.
		public static void Clear () {
			objects.Clear ();
			doomed.Clear ();
			ignored.Clear ();
			touching.Clear ();
			touched.Clear ();
			Input.Clear ();
			Input.mousePosition = new Vector3 ();
			Time.time = 0;
			Application.targetFrameRate = -1;
		}
	}
}
