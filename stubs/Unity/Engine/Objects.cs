// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
// Placeholders (prefabs, art and the host's scene roots) gain a component when the code asks for one they lack,
// and the null public GameObject/Component fields of their scripts are filled with their children of that name,
// or with new placeholder children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object {
		string _name = "";
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }

		/// <summary>
		/// Clones only GameObjects; Unity also clones a component, returning the copy's matching
		/// component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject src = original as GameObject;
			if (src == null) throw new ArgumentException("Instantiate: only GameObjects are cloned here");
			GameObject copy = src.Clone(null);
			copy.name = src.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Activate();
			return copy;
		}
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj != null) Host.ScheduleDestroy(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		/// <summary>
		/// Marks the root of any hierarchy; Unity acts only on root objects.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static bool operator ==(Object a, Object b) {
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name; Unity adds the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, placeholder, inScene;
		bool active = true;
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null ? inScene : transform.parent.gameObject.activeInHierarchy); } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene) {
			this.name = name;
			this.inScene = inScene;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			if (inScene) Host.roots.Add(this);
		}
		internal static GameObject Placeholder(string name, bool inScene) {
			GameObject go = new GameObject(name, inScene) { placeholder = true };
			go.AddComponent<BoxCollider>();
			return go;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (placeholder) FillFields(c);
			if (activeInHierarchy) Host.Awake(c);
			return c;
		}

		// Unity serialises prefab references: a placeholder's script gets placeholder children for its null fields.
		void FillFields(Component c) {
			if (transform.Depth() > 6) return;
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
					if (f.GetValue(c) != null) continue;
					if (f.FieldType == typeof(GameObject)) f.SetValue(c, Child(f.Name));
					else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
						f.SetValue(c, f.FieldType == typeof(Transform) ? Child(f.Name).transform : Child(f.Name).GetComponent(f.FieldType));
				}
			}
		}
		GameObject Child(string name) {
			Transform own = transform.Find(name);
			if (own != null) return own.gameObject;
			GameObject child = Placeholder(name, false);
			child.transform.SetParentRaw(transform);
			return child;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			if (placeholder && !type.IsAbstract && type != typeof(Transform)) return AddComponent(type);
			return null;
		}
		public Component GetComponent(string type) {
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			Type t = placeholder ? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(type)).FirstOrDefault(x => x != null) : null;
			return t != null && typeof(Component).IsAssignableFrom(t) ? GetComponent(t) : null;
		}
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject g in transform.Walk(includeInactive)) found.AddRange(g.GetComponents<T>());
			return found.ToArray();
		}

		/// <summary>
		/// Neither change calls OnEnable or OnDisable, unlike Unity; activation only runs Awake on
		/// scripts not yet awoken.
		/// </summary>
		public void SetActive(bool value) {
			if (active == value) return;
			active = value;
			if (value) Activate();
		}
		internal void Activate() {
			if (!activeInHierarchy) return;
			foreach (GameObject g in transform.Walk(false))
				foreach (Component c in g.components.ToArray()) Host.Awake(c);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				received |= Host.Invoke(b, methodName, value);
			// A missing receiver is only logged, not reported as an error as in Unity.
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		/// <summary>
		/// The options are ignored, so no receiver is ever required, unlike Unity with
		/// RequireReceiver.
		/// </summary>
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) {
			foreach (GameObject g in transform.Walk(false).ToArray())
				g.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>
		/// A leading slash is trimmed, so "/A/B" finds B under any A; in Unity, that A must be a
		/// root.
		/// </summary>
		public static GameObject Find(string name) {
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject root in Host.roots.ToArray())
				foreach (GameObject g in root.transform.Walk(false))
					if (g.transform.Matches(path, path.Length - 1)) return g;
			return null;
		}

		internal GameObject Clone(Transform parent) {
			GameObject copy = new GameObject(name, parent == null) { placeholder = placeholder, active = active, layer = layer };
			if (parent != null) copy.transform.SetParentRaw(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
			foreach (Component c in components) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = copy;
				// Copies private fields too, shallowly; Unity's Instantiate copies only serialised
				// fields and leaves the others as the constructor sets them.
				for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.Name != "go" && f.Name != "started" && f.Name != "awoken") f.SetValue(n, Remap(f.GetValue(c), copy));
				copy.components.Add(n);
			}
			return copy;
		}
		// References into the prefab's own tree point at the copy's matching object, as Unity's Instantiate does.
		object Remap(object value, GameObject copy) {
			GameObject g = value as GameObject;
			Component c = value as Component;
			GameObject target = g ?? c?.gameObject;
			if (target == null) return value;
			string rel = target.transform.PathFrom(transform);
			if (rel == null) return value;
			GameObject mapped = rel == "" ? copy : copy.transform.Find(rel)?.gameObject;
			if (mapped == null) return value;
			if (g != null) return mapped;
			int index = target.components.IndexOf(c);
			return index < mapped.components.Count ? mapped.components[index] : value;
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Renderer renderer { get { return go.renderer; } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { go.BroadcastMessage(methodName, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { go.BroadcastMessage(methodName, value, options); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// This is a plain field. Disabling it stops Start and Update here but calls no OnDisable,
		/// unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { Host.StopCoroutines(this); }
	}

	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent {
			get { return _parent; }
			set { Vector3 world = position; SetParentRaw(value); position = world; }
		}
		internal void SetParentRaw(Transform value) {
			if (_parent != null) _parent.children.Remove(this); else Host.roots.Remove(go);
			_parent = value;
			if (value != null) { value.children.Add(this); go.inScene = false; if (value.gameObject.activeInHierarchy) go.Activate(); }
			else if (!go.destroyed) { Host.roots.Add(go); go.inScene = true; }
		}
		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public Vector3 position {
			// Adds the parent's position only, ignoring its rotation and scale, which Unity
			// applies.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}
		public Vector3 eulerAngles {
			// Angles are summed here; Unity composes rotations, which agrees with this only for
			// rotation about one axis.
			get { return _parent == null ? localEulerAngles : _parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = _parent == null ? value : value - _parent.eulerAngles; }
		}
		public Quaternion rotation {
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 target) {
			Vector3 d = target - position;
			eulerAngles = new Vector3(-Mathf.Atan2(d.y, (float)Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Transform Find(string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				t = t.children.FirstOrDefault(c => c.go.name == part);
				if (t == null) return null;
			}
			return t;
		}

		internal IEnumerable<GameObject> Walk(bool includeInactive) {
			if (!includeInactive && !go.activeSelf) yield break;
			yield return go;
			foreach (Transform c in children.ToArray())
				foreach (GameObject g in c.Walk(includeInactive)) yield return g;
		}
		internal bool Matches(string[] path, int i) {
			if (go.name != path[i]) return false;
			if (i == 0) return true;
			return _parent != null && _parent.Matches(path, i - 1);
		}
		internal int Depth() { return _parent == null ? 0 : _parent.Depth() + 1; }
		internal string PathFrom(Transform top) {
			if (this == top) return "";
			if (_parent == null) return null;
			string p = _parent.PathFrom(top);
			return p == null ? null : (p == "" ? go.name : p + "/" + go.name);
		}
	}
}
