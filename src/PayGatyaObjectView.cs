using UnityEngine;

//<summary>
//マナガチャのViewクラス
//</summary>
public class PayGatyaObjectView : MonoBehaviour {
	
	//<summary>
	//次のアニメーションを再生するスクリプトがアタッチしてあるオブジェクト
	//</summary>
	public GameObject Anim;
	//<summary>
	//アニメーションスタート用のタッチ感知オブジェクト
	//</summary>
	public GameObject Btn;
	//<summary>
	//アニメーションスキップ用のタッチ感知オブジェクト
	//</summary>
	public GameObject Skip;
	//<summary>
	//卵を割るために拾う用の左ボタン
	//</summary>
	public GameObject Left_Btn;
	//<summary>
	//卵を割るために拾う用の中央ボタン
	//</summary>
	public GameObject Center_Btn;
	//<summary>
	//卵を割るために拾う用の右ボタン
	//</summary>
	public GameObject Righe_Btn;
	
	//<summary>
	//卵を割るために拾う用のボタンを非表示
	//</summary>
	public void UndisplayTouchBtn(){
		// Only the renderers are switched off. The objects stay active, so their other components
		// keep working.
		this.Left_Btn.renderer.enabled		= false;
		this.Center_Btn.renderer.enabled	= false;
		this.Righe_Btn.renderer.enabled		= false;
	}
	
	//<summary>
	//次のアニメーション開始
	//</summary>
	public void PlaySetNextAnimation(){
		// Starts the DISPLAY_STAR animation on the object held in Anim.
		this.Anim.GetComponent<GatyaSSObjectView>().AnimationStart(GatyaSSObjectView.DISPLAY_STAR);
	}

	//<summary>
	//卵を割るために拾う用のボタンを表示
	//</summary>
	public void DisplayTouchBtn(){
		// The skip area is hidden at the moment the three pick buttons appear.
		this.Skip.renderer.enabled			= false;
		this.Left_Btn.renderer.enabled		= true;
		this.Center_Btn.renderer.enabled	= true;
		this.Righe_Btn.renderer.enabled		= true;
	}
}
