/*
 * Calls DontDestroyOnLoad so its game object survives scene loads.
 */
using UnityEngine;

//ゲームオブジェクトを消滅しないようにするオブジェクト
public class NotDestroyed : MonoBehaviour {
	void Awake () {
		//ゲームオブジェクトが消えない様に
		DontDestroyOnLoad(this.gameObject);
	}
}
