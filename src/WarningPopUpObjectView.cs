/*
 * Places a warning popup according to dice kind, mirroring its base for the attribute die, then
 * destroys it after one second using a coroutine.
 */
using UnityEngine;
using System.Collections;

public class WarningPopUpObjectView : MonoBehaviour {

	public GameObject Base;

	//警告ポップアップの決定
	public void SetPostion(int kind)
	{
		if(define.DICE_KIND_BATTLE_1 == kind)
		{
			// Copies this object's rotation and sets y to 180, turning Base around so the popup
			// faces the other way.
			Vector3 tmp = transform.eulerAngles;
			tmp.y = 180.0f;		
			Base.transform.eulerAngles = tmp;
			transform.localPosition = new Vector3(145,50,-5);			
		}
		else if(define.DICE_KIND_BATTLE_2 == kind)
		{
			transform.localPosition = new Vector3(300,50,-4);			
		}
		
		StartCoroutine(DestroyTimer());
	}
	
	IEnumerator DestroyTimer()
	{
		yield return new WaitForSeconds(1.0f);
		DestroyObject();
	}
	
	public void DestroyObject () {
		Destroy(gameObject);
	}
}
