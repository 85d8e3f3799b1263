/*
 * Sets the guide text shown on the castle screen to either the pet explanation or the enemy
 * explanation.
 */
using UnityEngine;

public class CastleNaviObjectView : MonoBehaviour {

	public void SetPetText() {
		GetComponent<tk2dTextMesh>().text = "のうえんを卒業して\nおしろにいったペットは\nここで確認できるにゃ！";	
	}
	
	public void SetEnemyText() {
		GetComponent<tk2dTextMesh>().text = "戦ったことがある\nモンスターと回数は\nここで確認できるミャ！";
	}
}
