//チュートリアルの矢印View
using UnityEngine;

public class TutorialArrowObjectView : MonoBehaviour {
	public void StartAnim() {
		// Moves 10 units up and back at speed 30, looping endlessly.
		iTween.MoveBy(gameObject, iTween.Hash("y", 10, "speed", 30, "loopType", "pingPong", "easeType", "linear"));
	}
}
