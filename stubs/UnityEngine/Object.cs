// Stand-in for the Unity engine's object model (Object, GameObject, components, transforms): only
// what the game's scripts call, plus what a host needs to build a scene. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		[NonSerialized] internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object o) {
			return o is not null && !o.destroyed;
		}

		/// <summary>
		/// Copies a GameObject with its children and components. References inside the copied
		/// hierarchy, button listeners too, point at the copies; all others stay.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object> ();
			GameObject copy = CopyTree (source, null, map);
			foreach (KeyValuePair<object, object> pair in map) {
				if (pair.Key is Component c)
					CopyFields (c, (Component)pair.Value, map);
			}
			copy.name = source.name + "(Clone)";
			copy.activeSelf = source.activeSelf;
			Player.Awaken (copy);
			return copy;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Player.doomed.Add (obj);
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<object, object> map) {
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.activeSelf = parent != null && source.activeSelf;
			copy.transform.SetParent (parent);
			map [source] = copy;
			map [source.transform] = copy.transform;
			for (int i = 1; i < source.components.Count; i++) {
				Component c = (Component)Activator.CreateInstance (source.components [i].GetType (), true);
				copy.Attach (c);
				map [source.components [i]] = c;
			}
			foreach (Transform child in source.transform.children)
				CopyTree (child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields (Component source, Component copy, Dictionary<object, object> map) {
			for (Type t = source.GetType (); t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsDefined (typeof(NonSerializedAttribute), false))
						f.SetValue (copy, Remap (f.GetValue (source), map));
				}
			}
		}

		static object Remap (object value, Dictionary<object, object> map) {
			if (value is Object && map.TryGetValue (value, out object copy))
				return copy;
			if (value is Delegate d && d.Target != null && map.TryGetValue (d.Target, out object target))
				return Delegate.CreateDelegate (d.GetType (), target, d.Method);
			if (value is UI.Button.ButtonClickedEvent e) {
				UI.Button.ButtonClickedEvent events = new UI.Button.ButtonClickedEvent ();
				foreach (Action a in e.listeners)
					events.AddListener ((Action)Remap (a, map));
				return events;
			}
			return value;
		}
	}

	public sealed class GameObject : Object {
		[NonSerialized] internal List<Component> components = new List<Component> ();

		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get { return (Transform)components [0]; } }

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// A new object is a root of the scene, with a RectTransform as its transform.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			Attach (new RectTransform ());
			Player.roots.Add (this);
		}

		internal void Attach (Component c) {
			c.go = this;
			components.Add (c);
		}

		/// <summary>
		/// Awake runs at once the first time a script's object is active in the hierarchy.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
			Player.Awaken (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			Attach (c);
			Player.Awaken (this);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T t)
					return t;
			}
			return default(T);
		}

		/// <summary>
		/// Self first, then the children depth-first; inactive objects are passed over.
		/// </summary>
		public T GetComponentInChildren<T> () {
			if (!activeSelf)
				return default(T);
			T found = GetComponent<T> ();
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild (i).gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public static GameObject Find (string name) {
			return Player.FindActive (g => g.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			return Player.FindActive (g => g.tag == tag);
		}
	}

	public class Component : Object {
		[NonSerialized] internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }

		public override string name {
			get { return go.name; }
			set { go.name = value; }
		}

		public T GetComponent<T> () {
			return go.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () {
			return go.GetComponentInChildren<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		/// <summary>
		/// Runs the routine to its first yield at once; the player loop resumes it.
		/// </summary>
		public void StartCoroutine (System.Collections.IEnumerator routine) {
			Player.StartCoroutine (this, routine);
		}
	}

	public class Transform : Component {
		[NonSerialized] internal Transform parent;
		[NonSerialized] internal List<Transform> children = new List<Transform> ();

		public Quaternion rotation = Quaternion.identity;

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		public void SetParent (Transform newParent) {
			Detach ();
			parent = newParent;
			if (parent != null)
				parent.children.Add (this);
			else
				Player.roots.Add (gameObject);
			Player.Awaken (gameObject);
		}

		internal void Detach () {
			if (parent != null)
				parent.children.Remove (this);
			else
				Player.roots.Remove (gameObject);
		}
	}

	/// <summary>
	/// A new RectTransform fills its parent: anchors 0 to 1, no offset, no size change.
	/// </summary>
	public class RectTransform : Transform {
		public Vector2 anchorMin = new Vector2 (0, 0);
		public Vector2 anchorMax = new Vector2 (1, 1);
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;

		/// <summary>
		/// The parent's size times the anchors' span, plus sizeDelta; a root's is the screen's.
		/// </summary>
		public Rect rect {
			get {
				RectTransform p = parent as RectTransform;
				float w = p == null ? Screen.width : p.rect.width * (anchorMax.x - anchorMin.x) + sizeDelta.x;
				float h = p == null ? Screen.height : p.rect.height * (anchorMax.y - anchorMin.y) + sizeDelta.y;
				return new Rect (w, h);
			}
		}
	}
}
