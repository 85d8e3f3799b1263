/*
 * Builds the credits screen. Init records the view, sets the scene and wires the back button;
 * after a 0.2 second delay it lays out one title row per model entry. Tapping a row hides the list
 * and shows that entry's title and content in the detail view. The back button reverses the two
 * animations.
 */
using UnityEngine;
using System.Collections;

public class CreditController : CommonController {

	public GameObject CreditParent;
	public GameObject CreditDetail;
	public GameObject BackBtn;

	private CreditModel s_model = null;
	// サウンドマネージャ //
	private SoundManager s_soundManager;

	void Awake() {
		s_model = this.GetComponent<CreditModel>();
		s_soundManager = SoundManager.GetInstance();
	}

	public void Init() {
		EasyAnalytics.Instance.sendView("Scene_Credit");
		s_model.SetScene(define.SCENE_CREDIT);
		StartCoroutine (AdjustCreateCreditTitle ());
		BackBtn.GetComponent<CreditDetailbackBtnObjectView> ().pushed_btn = DetailBackController;
	}

	// タイトル一覧作成
	IEnumerator AdjustCreateCreditTitle(){
		yield return new WaitForSeconds(0.2f);
		CreateCreditTitle ();
	}

	// タイトル一覧作成
	void CreateCreditTitle(){
		var fillData = s_model.GetCreditTitleData ();
		int bandCnt = 0;

		foreach (string title in fillData.Keys) {
			GameObject creditTitleObj = this.GetComponent<CreditObjectFactory>().CreateTitleObject();
			creditTitleObj.GetComponent<CreditTitleObjectView> ().SetData (title, fillData [title]);
			creditTitleObj.GetComponent<CreditTitleObjectView> ().pushed_btn = this.CreditDetailController;
			creditTitleObj.transform.parent = CreditParent.transform;
			// Rows step 110 units down from y 0, in the model's key order.
			creditTitleObj.transform.localPosition = new Vector3 (-11f, -110f * (float)bandCnt, 0.1f);
			bandCnt++;
		}

		// With 5 titles the size is -11 + 110 * 3 = 319. With fewer than two titles the value is
		// negative.
		CreditParent.GetComponent<CreditParentObjectView>().SetScrollContentSize(-11 + 110 * (bandCnt - 2));
	}

	// 詳細画面
	void CreditDetailController(string title, string content){

		s_soundManager.playSE (define.SE_BTN, 0.0f);

		CreditDetail.GetComponent<CreditDetailObjectView> ().SetContentData (title, content);
		CreditParent.GetComponent<CreditParentObjectView> ().UndisplayAnim();
		CreditDetail.GetComponent<CreditDetailObjectView> ().DisplayAnim();
	}

	// 一覧に戻る
	void DetailBackController(){

		s_soundManager.playSE (define.SE_CANCEL, 0.0f);

		CreditParent.GetComponent<CreditParentObjectView> ().DisplayAnim();
		CreditDetail.GetComponent<CreditDetailObjectView> ().UndisplayAnim();
	}
}
