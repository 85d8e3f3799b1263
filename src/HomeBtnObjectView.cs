/*
 * Handles clicks on the home button. A click switches the shared model to the pet main scene, runs
 * the assigned click_btn callback and then shakes the button; a click while already in that scene
 * does nothing.
 */
using UnityEngine;

public class HomeBtnObjectView : MonoBehaviour {

	
	public delegate void funcDelegate();
	
	public funcDelegate click_btn;
	
	//ボタンが押されたとき実行される
	void OnDown(){
	}
	
	//ボタンが離されたとき実行される
	void OnUp(){
	}
	
	//ボタンが話されたとき実行される
	void OnClick(){
		
		//マネージャーの取得
		GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME);
		CommonModel cm = obj.GetComponent<CommonModel>();
		if(define.SCENE_PET_MAIN == cm.GetScene()){
			return;
		}
		
		
		//シーンの切り替え
		cm.SetScene(define.SCENE_PET_MAIN);
		//関数ポインタの処理を実行
		click_btn();
		
		iTween.ShakeRotation(this.gameObject, iTween.Hash("z", 20, "time", 0.5f, "easeType", "easeOutQuad", "speed", 0.2f));
	}
}
