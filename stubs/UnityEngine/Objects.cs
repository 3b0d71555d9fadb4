// Stand-in for Unity's object model: Object, GameObject, Component, Transform, MonoBehaviour and the
// few built-in components that the scripts use. Unity does not run here; Engine.cs drives these.
using System;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 660, 661

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// A destroyed object tests false and equal to null, as in Unity.
		/// </summary>
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}
		public static bool operator == (Object a, Object b) {
			return a ? ReferenceEquals (a, b) : !b;
		}
		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}
		public override string ToString () {
			return name;
		}
		public static void Destroy (Object obj) {
			// Unity destroys at the end of the frame and takes the components and children along.
			// Here only this object is flagged, at once, and no OnDisable or OnDestroy is sent.
			obj.destroyed = true;
		}
		public static Object FindObjectOfType (Type type) {
			foreach (GameObject go in Engine.objects) {
				foreach (Component c in go.GetComponents<Component> ()) {
					if (type.IsInstanceOfType (c) && go.activeInHierarchy) {
						return c;
					}
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object {
		readonly List<Component> components = new List<Component> ();
		bool active = true;
		public readonly Transform transform;

		/// <summary>
		/// Of the component types, only RectTransform is taken: it replaces the plain Transform.
		/// </summary>
		public GameObject (string name, params Type[] components) {
			this.name = name;
			transform = Attach (Array.IndexOf (components, typeof (RectTransform)) < 0 ? new Transform () : new RectTransform ());
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component, new () {
			return Attach (new T ());
		}
		T Attach<T> (T c) where T : Component {
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default (T);
		}
		public T[] GetComponents<T> () {
			List<T> found = new List<T> ();
			foreach (Component c in components) {
				if (c is T t) {
					found.Add (t);
				}
			}
			return found.ToArray ();
		}

		public void SetActive (bool value) {
			if (active != value) {
				active = value;
				if (!Engine.building && !destroyed) {
					SyncTree ();
				}
			}
		}
		void SyncTree () {
			Sync ();
			foreach (Transform child in transform) {
				child.gameObject.SyncTree ();
			}
		}
		internal void Sync () {
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ()) {
				b.Sync ();
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform {
			get { return gameObject.transform; }
		}
		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component, IEnumerable {
		/// <summary>
		/// This is a plain field here, so moving a parent does not move its children, unlike
		/// Unity's world position.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		readonly List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }
		public Transform root {
			get { return parent == null ? this : parent.root; }
		}
		/// <summary>
		/// A null parent throws here, where Unity detaches the object. The old parent also keeps
		/// the object among its children.
		/// </summary>
		public void SetParent (Transform parent) {
			this.parent = parent;
			parent.children.Add (this);
		}
		public IEnumerator GetEnumerator () {
			return children.ToArray ().GetEnumerator ();
		}
	}

	public class RectTransform : Transform {
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, live, started;

		/// <summary>
		/// Awake once, then OnEnable each time the object becomes active in the hierarchy; OnDisable
		/// when it stops being.
		/// </summary>
		internal void Sync () {
			bool on = gameObject.activeInHierarchy;
			if (on && !live) {
				if (!awoken) {
					awoken = true;
					Engine.Send (this, "Awake");
					if (!gameObject.activeInHierarchy) {
						return;
					}
				}
				live = true;
				Engine.Send (this, "OnEnable");
			} else if (!on && live) {
				live = false;
				Engine.Send (this, "OnDisable");
			}
		}

		public void Invoke (string methodName, float time) {
			Engine.pending.Add (new Engine.Call { owner = this, method = methodName, due = Engine.now + time, frame = Engine.frameCount });
		}
		public void CancelInvoke (string methodName) {
			Engine.pending.RemoveAll (c => c.owner == this && c.method == methodName);
		}
		public void StartCoroutine (IEnumerator routine) {
			Engine.Call c = new Engine.Call { owner = this, routine = routine };
			Engine.pending.Add (c);
			Engine.Step (c);
		}
		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator)Engine.Send (this, methodName));
		}
		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Camera : Behaviour {
		public float aspect;

		public static Camera main {
			// Unity returns the enabled camera tagged MainCamera; this stub takes the first camera
			// on an active object.
			get { return FindObjectOfType (typeof (Camera)) as Camera; }
		}
	}

	public class CanvasGroup : Behaviour {
		public bool interactable = true;
	}

	public class AudioClip : Object {
	}

	public class Sprite : Object {
	}

	/// <summary>
	/// There is no sound here: each play prints one line.
	/// </summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play () {
			Debug.Log (name + " plays " + clip);
		}
		public void PlayOneShot (AudioClip clip) {
			Debug.Log (name + " plays " + clip);
		}
	}

	public class HideInInspector : Attribute {
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {
		}
	}
}
