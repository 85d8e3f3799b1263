// Stand-in for the EasyAnalytics plug-in (Google Analytics): logs only.
using UnityEngine;

public class EasyAnalytics {
	public static readonly EasyAnalytics Instance = new EasyAnalytics();

	public void sendView(string view) { Debug.Log("Analytics view " + view); }

	public void sendEventWith(string category, string action, string label, int value, bool interactive) {
		Debug.Log("Analytics event " + category + " " + action + " " + label + " " + value);
	}
}
