/*
 * Switches between the pet and enemy tabs of an index. A click first moves both tab buttons back
 * to z 0, then pulls the clicked one forward to z -1.1 so it is drawn in front. Then the matching
 * CastleModel tab constant is passed to click_btn.
 */
using UnityEngine;

public class BookIndexBtnObjectView : MonoBehaviour {

	public delegate void funcDelegate(int tab_kind );
	
	public funcDelegate click_btn;
	
	// クリックしたと判別するオブジェクト
	public GameObject PetBtn;
	public GameObject EnemyBtn;

	//
	// ペットのメニューがクリックされたときの処理
	//
	public void OnPetClick( ) {
		// Resetting both tabs first ensures only the newly clicked tab stays in front.
		SetPostionInit();
		PetBtn.transform.localPosition = new Vector3( PetBtn.transform.localPosition.x, PetBtn.transform.localPosition.y, -1.1f);
		click_btn( CastleModel.BTN_PET );
	}
	
	//
	// エネミーのメニューがクリックされたときの処理
	//
	public void OnEnemyClick() {
		SetPostionInit();
		EnemyBtn.transform.localPosition = new Vector3( EnemyBtn.transform.localPosition.x, EnemyBtn.transform.localPosition.y, -1.1f);
		click_btn( CastleModel.BTN_ENEMY );
	}

	//
	// ボタン座標位置の初期化( 押されて岳モニューの位置修正 )
	//
	public void SetPostionInit() {
		
		// Only z changes; x and y keep the layout set in the scene.
		PetBtn.transform.localPosition = new Vector3( PetBtn.transform.localPosition.x, PetBtn.transform.localPosition.y, 0f);
		
		EnemyBtn.transform.localPosition = new Vector3( EnemyBtn.transform.localPosition.x, EnemyBtn.transform.localPosition.y, 0f);
	}
}
