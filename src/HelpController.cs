/*
 * Builds the help screen. After a short delay it lists the help titles from HelpModel as tappable
 * bands under the help title object, and it switches between that list and a detail view with
 * sound effects.
 */
using UnityEngine;
using System.Collections;

public class HelpController : CommonController {

	public GameObject Content;
	public GameObject BackBtn;

	private HelpModel s_model = null;
	// サウンドマネージャ //
	private SoundManager s_soundManager;

	void Awake() {
		s_model = this.GetComponent<HelpModel>();
		s_soundManager = SoundManager.GetInstance();
	}

	public void Init() {
		this.s_model.SetScene(define.SCENE_HELP);
		EasyAnalytics.Instance.sendView("Scene_Help");
		StartCoroutine (AdjustCreateHelpTitle ());
		BackBtn.GetComponent<HelpDetailbackBtnObjectView> ().pushed_btn = DetailBackController;
	}

	// タイトル一覧作成
	IEnumerator AdjustCreateHelpTitle(){
		// The 0.2 second wait runs inside a coroutine, so Init returns at once.
		yield return new WaitForSeconds(0.2f);
		CreateHelpTitle ();
	}

	// タイトル一覧作成
	void CreateHelpTitle(){
		var fillData = s_model.GetHelpTitleData ();
		int bandCnt = 0;

		
		foreach (string title in fillData.Keys) {
			GameObject helpTitleObj = this.GetComponent<HelpObjectFactory>().CreateTitleObject();
			helpTitleObj.GetComponent<HelpTitleObjectView> ().SetData (title, fillData [title]);
			helpTitleObj.GetComponent<HelpTitleObjectView> ().pushed_btn = this.HelpDetailController;
			helpTitleObj.transform.parent = GameObject.Find(define.HELP_TITLE_OBJECTNAME).transform;
			// Bands stack 110 units apart from y 0. The fourth band (bandCnt 3) sits at -330.
			helpTitleObj.transform.localPosition = new Vector3 (-11f, -110f * (float)bandCnt, 0.1f);
			bandCnt++;
		}
		
		// The scroll size for n titles is -11 + 110 * (n - 2). With 5 titles that is 319.
		GameObject.Find(define.HELP_TITLE_OBJECTNAME).GetComponent<HelpParentObjectView>().SetScrollContentSize(-11 + 110 * (bandCnt - 2));
		
	}

	// 詳細画面
	void HelpDetailController(string title, string content){

		s_soundManager.playSE (define.SE_BTN, 0.0f);

		// Fills in the detail view, then plays the list's hide animation. DetailBackController
		// plays the show animation to return.
		GameObject.Find (define.HELP_TITLE_OBJECTNAME).GetComponent<HelpParentObjectView> ().SetContentData (title, content);
		GameObject.Find (define.HELP_TITLE_OBJECTNAME).GetComponent<HelpParentObjectView> ().UndisplayAnim();
	}

	void DetailBackController(){
		
		s_soundManager.playSE (define.SE_CANCEL, 0.0f);

		GameObject.Find (define.HELP_TITLE_OBJECTNAME).GetComponent<HelpParentObjectView> ().DisplayAnim();
	}
}
