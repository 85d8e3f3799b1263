//チュートリアルのオブジェクト生成
using UnityEngine;

/// <summary>
/// Each method instantiates a new copy of a prefab from Tutorial/Prefab/ in Resources, at the
/// origin. Its ErrorPopUp differs from the shop one by folder.
/// </summary>
public class TutorialObjectFactory : MonoBehaviour {
	private string path = "Tutorial/Prefab/";

	public GameObject CreateTutorialTextObject() {
		return Instantiate(Resources.Load(path + "TutorialText"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateTipsTextObject() {
		return Instantiate(Resources.Load(path + "TipsText"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateErrorPopUpObject() {
		return Instantiate(Resources.Load(path + "ErrorPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
	}
}
