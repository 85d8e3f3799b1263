// Stand-in for iTween: after "delay"+"time" (default 0 and 1 s; "speed" counts as 1 s) it sets the end value, sends "oncomplete", and removes itself.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	/// <summary>
	/// EaseType has only one value here, whereas iTween offers many easing curves.
	/// </summary>
	public enum EaseType { easeInOutSine }

	Hashtable a;
	string kind;
	float left;

	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, "moveby"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	/// <summary>
	/// ShakeRotation never moves the object here. The switch has no shake case, so the tween only
	/// waits and then sends its completion message.
	/// </summary>
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, "shake"); }

	static void Launch(GameObject target, Hashtable args, string kind) {
		iTween t = target.AddComponent<iTween>();
		t.a = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		t.kind = kind;
		t.left = t.F("delay", 0) + t.F("time", 1);
	}

	float F(string key, float def) { return a.Contains(key) ? Convert.ToSingle(a[key]) : def; }

	Vector3 V(Vector3 v) {
		v.x = F("x", v.x); v.y = F("y", v.y); v.z = F("z", v.z);
		return v;
	}

	void Update() {
		if (a == null) return;
		left -= Time.deltaTime;
		if (left > 0) return;
		Transform t = transform;
		switch (kind) {
		case "move":
			Vector3[] path = a["path"] as Vector3[];
			if (path == null) t.position = V(t.position);
			else if (path.Length > 0) t.position = path[path.Length - 1];
			break;
		case "moveby":
			Vector3 p = t.position;
			p.x += F("x", 0); p.y += F("y", 0); p.z += F("z", 0);
			t.position = p;
			break;
		case "rotate":
			t.eulerAngles = V(t.eulerAngles);
			break;
		case "scale":
			t.localScale = a.Contains("scale") ? (Vector3)a["scale"] : V(t.localScale);
			break;
		}
		GameObject to = a["oncompletetarget"] as GameObject;
		if (to == null) to = gameObject;
		string m = a["oncomplete"] as string;
		object arg = a["oncompleteparams"];
		a = null;
		if (m != null) to.SendMessage(m, arg, SendMessageOptions.DontRequireReceiver);
		Destroy(this);
	}
}

public class iTweenPath : MonoBehaviour {
	public static Dictionary<string, Vector3[]> paths = new Dictionary<string, Vector3[]>(StringComparer.OrdinalIgnoreCase);

	public static Vector3[] GetPath(string name) {
		Vector3[] p;
		return paths.TryGetValue(name, out p) ? p : new Vector3[0];
	}
}
