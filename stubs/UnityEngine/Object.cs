// A plain stand-in for the Unity engine, written for this project; not the engine's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = Copy (original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent) {
			var copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.transform.parent = parent;
			copy.transform.local = original.transform.local;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component component in original.components.Where (c => !(c is Transform))) {
				copy.components.Add (component.CopyTo (copy));
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, copy.transform);
			}
			return copy;
		}

		public static void Destroy (GameObject obj) {
			Destroy (obj, 0);
		}

		public static void Destroy (GameObject obj, float t) {
			// This only schedules removal at the end of a frame, and the reference still tests
			// unequal to null afterward. Unity differs: its overloaded equality makes a destroyed
			// object read as null.
			Engine.doomed[obj] = Time.time + t;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		/// <summary>
		/// No script code runs on adding here, unlike Unity, which calls a new script's Awake at
		/// once; this stub never sends Awake.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class => components.OfType<T> ().FirstOrDefault ();

		public T GetComponentInParent<T> () where T : class => GetComponent<T> () ?? transform.parent?.gameObject.GetComponentInParent<T> ();

		public T GetComponentInChildren<T> () where T : class {
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children) {
				found ??= child.gameObject.GetComponentInChildren<T> ();
			}
			return found;
		}

		/// <summary>
		/// Only an exact name matches here, while Unity also accepts a path with '/' separators.
		/// </summary>
		public static GameObject Find (string name) => Engine.objects.Find (o => o.name == name);

		public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.Find (o => o.tag == tag);

		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.FindAll (o => o.tag == tag).ToArray ();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () where T : class => gameObject.GetComponent<T> ();

		public T GetComponentInParent<T> () where T : class => gameObject.GetComponentInParent<T> ();

		public T GetComponentInChildren<T> () where T : class => gameObject.GetComponentInChildren<T> ();

		internal Component CopyTo (GameObject owner) {
			var copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			if (copy is MonoBehaviour script) {
				script.started = false;
			}
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Start, Update and the trigger messages are private methods found by name, as the engine does.
		internal void Call (string method, params object[] args) {
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	// World position is the parent's position plus a local offset; rotation and scale are not inherited.
	public class Transform : Component {
		internal Vector3 local;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parent_;
		Vector3 euler;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get => parent_ == null ? local : parent_.position + local;
			set => local = parent_ == null ? value : value - parent_.position;
		}

		public Transform parent {
			get => parent_;
			set {
				Vector3 world = position;
				parent_?.children.Remove (this);
				parent_ = value;
				value?.children.Add (this);
				position = world;
			}
		}

		public int childCount => children.Count;

		public Transform FindChild (string name) => children.Find (c => c.name == name);

		public Vector3 eulerAngles {
			get => euler;
			set => euler = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z));
		}

		public Quaternion rotation {
			get => new Quaternion { eulerAngles = euler };
			set => eulerAngles = value.eulerAngles;
		}

		public void Rotate (Vector3 eulers) {
			eulerAngles = euler + eulers;
		}

		public void Rotate (Vector3 axis, float angle) {
			Rotate (axis * angle);
		}

		public void Translate (Vector3 v) {
			double a = euler.z * Math.PI / 180;
			position += new Vector3 ((float)(v.x * Math.Cos (a) - v.y * Math.Sin (a)), (float)(v.x * Math.Sin (a) + v.y * Math.Cos (a)), v.z);
		}

		static float Wrap (float angle) {
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}
	}
}
