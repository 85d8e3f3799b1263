/*
 * Instantiates credit-screen prefabs loaded from Resources under the Credit/Prefab/ path, placing
 * them at the world origin with no rotation.
 */
using UnityEngine;

public class CreditObjectFactory : MonoBehaviour {
	private string path = "Credit/Prefab/";
	
	// ã‚¿ã‚¤ãƒˆãƒ«ç”¨ã‚ªãƒ–ã‚¸ã‚§ã‚¯ãƒˆç”Ÿæˆ
	public GameObject CreateTitleObject(){
		// The as cast yields null if the loaded asset is not a GameObject.
		GameObject obj = Instantiate(Resources.Load(path + "CreditTitle"), Vector3.zero, Quaternion.identity) as GameObject;

		return obj;
	}
	// å®Œäº†ãƒžãƒ¼ã‚¯è¡¨ç¤ºç”¨
	public GameObject CreateCompleteSpriteObject(){
		GameObject obj = Instantiate(Resources.Load(path + "CompleteSprite"), Vector3.zero, Quaternion.identity) as GameObject;
		
		return obj;
	}
}
