// Stand-in for Unity's player loop: lifecycle by reflection (Awake, Start, Update, OnDestroy), coroutines,
// destruction at frame end and scene changes. Time advances a fixed 1/30 s a frame, so runs are repeatable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		public const float FrameTime = 1f / 30f;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

		// The host's scene table: builds the roots of the named scene; false when there is no such scene.
		public static Func<string, bool> SceneBuilder = name => false;
		// The host's prefab table: adds to a loaded prefab the children that the code finds by name.
		public static Action<string, GameObject> PrefabBuilder = (path, prefab) => { };
		public static Action<string> Log = Console.WriteLine;
		public static string ResourcesPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
		public static string CurrentScene { get; private set; }
		public static float Now { get; private set; }

		public static GameObject CreatePlaceholder(string name) { return GameObject.Placeholder(name, true); }
		public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }

		public static void LoadScene(string name) {
			foreach (GameObject g in roots.Where(r => !r.keep).ToArray()) DestroyNow(g);
			CurrentScene = name;
			Log("[scene] " + name);
			if (!SceneBuilder(name)) Log("no scene named " + name);
		}

		public static void Frame() {
			WWW.WaitPending();
			Now += FrameTime;
			List<MonoBehaviour> live = Behaviours().ToList();
			foreach (MonoBehaviour b in live)
				if (!b.started && Alive(b)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in live)
				if (b.started && Alive(b)) Call(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.Ready()) r.Step();
			EndOfFrame();
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
		}

		static void EndOfFrame() {
			foreach (var d in destroyQueue.ToArray())
				if (d.Value <= Now) { destroyQueue.Remove(d); DestroyNow(d.Key); }
			AsyncOperation op = loads.FirstOrDefault();
			if (op != null && op.allowSceneActivation) {
				loads.Remove(op);
				LoadScene(op.scene);
				op.isDone = true;
			}
		}

		// A touch: the message goes to the nearest object, from the touched one up, whose scripts receive it.
		public static bool Send(GameObject go, string method) {
			for (Transform t = go.transform; t != null; t = t.parent) {
				bool received = false;
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToArray()) received |= Invoke(b, method, null);
				if (received) return true;
			}
			return false;
		}

		static IEnumerable<MonoBehaviour> Behaviours() {
			foreach (GameObject root in roots.ToArray())
				foreach (GameObject g in root.transform.Walk(false))
					foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) yield return b;
		}
		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Awake(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		static MethodInfo Find(Type t, string method, int args) {
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args);
				if (m != null) return m;
			}
			return null;
		}
		static void Call(MonoBehaviour b, string method) {
			MethodInfo m = Find(b.GetType(), method, 0);
			if (m == null) return;
			object r = Invoke(m, b, new object[0]);
			if (r is IEnumerator e) StartCoroutine(b, e);
		}
		// SendMessage: a method of that name with no parameter, or with one that takes the value.
		internal static bool Invoke(MonoBehaviour b, string method, object value) {
			MethodInfo m = Find(b.GetType(), method, 1);
			if (m != null && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value))) {
				object r = Invoke(m, b, new[] { value });
				if (r is IEnumerator e1) StartCoroutine(b, e1);
				return true;
			}
			m = Find(b.GetType(), method, 0);
			if (m == null) return false;
			if (Invoke(m, b, new object[0]) is IEnumerator e) StartCoroutine(b, e);
			return true;
		}
		static object Invoke(MethodInfo m, object target, object[] args) {
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		internal static void ScheduleDestroy(Object obj, float delay) {
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Now + delay));
		}
		static void DestroyNow(Object obj) {
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				StopCoroutines(c as MonoBehaviour);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) {
				if (b.awoken) Call(b, "OnDestroy");
				b.destroyed = true;
				StopCoroutines(b);
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			roots.Remove(go);
			go.destroyed = true;
		}

		/// <summary>
		/// Runs the routine to its first yield even when the owner is inactive, where Unity refuses
		/// with an error. Here the routine is dropped at its next check.
		/// </summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Routine r = new Routine { owner = owner };
			r.stack.Push(routine);
			routines.Add(r);
			r.Step();
			return r.handle;
		}
		internal static void StopCoroutines(MonoBehaviour owner) { routines.RemoveAll(r => r.owner == owner); }

		class Routine {
			public MonoBehaviour owner;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public readonly Coroutine handle = new Coroutine();
			object wait;

			public bool Ready() {
				if (owner.destroyed || !owner.gameObject.activeInHierarchy) { routines.Remove(this); handle.done = true; return false; }
				if (wait is WaitForSeconds w) return Now >= w.until;
				if (wait is Coroutine c) return c.done;
				if (wait is WWW www) return www.isDone;
				if (wait is AsyncOperation op) return op.isDone;
				return true;
			}
			public void Step() {
				wait = null;
				while (stack.Count > 0) {
					IEnumerator top = stack.Peek();
					if (!top.MoveNext()) { stack.Pop(); continue; }
					object y = top.Current;
					if (y is IEnumerator nested) { stack.Push(nested); continue; }
					if (y is WaitForSeconds w) w.until = Now + w.seconds;
					wait = y;
					return;
				}
				routines.Remove(this);
				handle.done = true;
			}
		}
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { internal bool done; }
	public class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		internal float until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction {
		internal string scene;
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
		/// <summary>
		/// Reports 0.9 until the load finishes, then 1; in Unity it rises as the scene loads.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0.9f; } }
	}

	public static class Time {
		public static float deltaTime { get { return Host.FrameTime; } }
		public static float time { get { return Host.Now; } }
		/// <summary>
		/// Game time here, not wall-clock time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return Host.Now; } }
	}

	public static class Debug {
		public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Logged just like Debug.Log, with no error level as Unity gives.
		/// </summary>
		public static void LogError(object message) { Log(message); }
	}

	public static class Application {
		/// <summary>
		/// The load runs at the end of the frame in which it is first in the queue, not over
		/// several frames as in Unity.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string name) {
			AsyncOperation op = new AsyncOperation { scene = name };
			Host.loads.Add(op);
			return op;
		}
		public static void LoadLevel(string name) { Host.loads.Insert(0, new AsyncOperation { scene = name }); }
		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
		public static string loadedLevelName { get { return Host.CurrentScene; } }
	}
}
