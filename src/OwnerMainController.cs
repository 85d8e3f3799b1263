/*
 * Runs the owner main screen: Awake caches the model and sound manager, and Init must then be
 * called to reset the screen, wire button and favorite-scroll callbacks, redraw the avatar, status
 * board and favorites, and ask the server for pending friend requests. Picking a favorite updates
 * the model and redraws the same three views. Pressing a navigation button stores its id in
 * select_btn before starting the scene animation. CreateScneneController later reads that id to
 * open the matching page.
 */
using UnityEngine;
using System.Collections;

public class OwnerMainController : CommonController {

	//-----フィールド定義--------------
	// ボタン達---- 
	public GameObject CastleBtn;
	public GameObject FriendBtn;
	public GameObject AvaterAnimal;
	public GameObject FavoriteAnimal;
	public GameObject BlackBord;
	public GameObject AllBtn;
	public GameObject FriendNew;
	// モデル---------
	private OwnerMainModel s_model;

	// サウンドマネージャ-
	private SoundManager s_soundManager;
	// セレクト中の再生枠-
	private GameObject SelectedIconObjct;
	// セレクトされたボタン
	private int select_btn;

	//Awake関数
	void Awake () {
		// Init and every handler use these cached references, so Awake must run before Init.
		s_model = this.GetComponent<OwnerMainModel>();
		s_soundManager= SoundManager.GetInstance();
	}


	//Start関数
	void Start () {

	}
	//---------------------------


	public void Init(){

		// Removes a highlight frame left from an earlier visit, so the screen starts without a
		// stale frame.
		if (null!=SelectedIconObjct) {
			Destroy(SelectedIconObjct);
		}
		SelectedIconObjct = null;

		//現在のシーンをセット
		s_model.SetScene(define.SCENE_OWNER_MAIN);

		//Google Analytics
		EasyAnalytics.Instance.sendView ("Scene_OwnerMain");

		//チップスの表示を決定
		GameObject.Find(define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView>().SetNewsText(
			ReadXml.ReadHeadMessage(define.SCENE_OWNER_MAIN));
		// Tips are shown only when the model returns false for this scene.
		if(!(s_model.GetTipsData(define.SCENE_OWNER_MAIN))){
			DisplayTips ();
		}
		//お気に入りアニマルのスクローラーにデリゲートの引き渡し
		FavoriteAnimal.GetComponent<FavoriteParentObjectView>().enable_btn
			=new FavoriteParentObjectView.funcUnableDelegate(SetClickWork);


		// Plain assignment replaces any earlier handler, so calling Init again does not stack
		// callbacks.
		FavoriteAnimal.GetComponent<FavoriteParentObjectView>().pushed_btn 
			= new FavoriteParentObjectView.funcDelegate(ChangeAnimalController);


		//ボタンオブジェクト達にデリゲートの渡し
		CastleBtn.GetComponent<CastleBtnObjectView>().click_btn 
			= new CastleBtnObjectView.funcDelegate(ChangeSceneAnimation);
		FriendBtn.GetComponent<FriendBtnObjectView>().click_btn 
			= new FriendBtnObjectView.funcDelegate(ChangeSceneAnimation);
		AllBtn.GetComponent<AllBtnObjectView>().click_btn 
			= new AllBtnObjectView.funcDelegate(ChangeSceneAnimation);

		// Scrolls the favorites back to the start without raising scroll events.
		GameObject.Find(define.OWNERMAIN_FAVORITE_SCROLLNAME).GetComponent<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent(0.0f);

		// The avatar, status board and favorite icons are redrawn from the model's current animal;
		// the last step also plays the button sound.
		SetPlayAnimal();
		SetPlayAnimalStatus();
		SetFavoriteAnimalIcon();

		// The badge stays hidden unless the request below reports at least one pending request.
		FriendNew.SetActive(false);
		Client.GetInstance().GetRequestFriendList(s_model.GetUserId().ToString(), new Client.Receiver(GetRequestFriendListSuccess));

	}

	private void GetRequestFriendListSuccess(System.Collections.IDictionary response)
	{
		// Any status other than OK only logs, leaving the badge hidden.
		if (((string)response["status"] == "OK"))
		{
			System.Collections.Generic.List<object> request_list
				= response ["friend_request_list"] as System.Collections.Generic.List<object>;
			
			// An empty list (count 0) keeps the badge hidden.
			if (0 < request_list.Count) {
				FriendNew.SetActive(true);
			}
		}else{
			Debug.Log("NGNGNGNGN!!!");
			return;
		}
	}


	//遷移先のアニマルに変更させる
	private void ChangeAnimalController(int position){
		//モデルに引き渡し
		s_model.SetPlayAnimalByFavorite(position);

		//再生枠を置く
		SetPlayAnimal();

		//小黒板の状態を変更
		SetPlayAnimalStatus();

		//お気に入りアニマル変更/再生枠を動かす
		SetFavoriteAnimalIcon();
	}

	//現在の再生枠のアニマルを変更
	private void SetPlayAnimal(){
		AvaterAnimal.GetComponent<AvaterObjectView>().SetAvaterSprite(s_model);
	}

	//小黒板の状態を変更
	private void SetPlayAnimalStatus(){
		//小黒板の表示を変更
		BlackBord.GetComponent<OwnerBlackBordObjectView>().SetOwnerStatus(s_model);
	}


	//お気に入りアニマル変更/再生枠を動かす
	private void SetFavoriteAnimalIcon(){

		//このタイミングでSEを流す
		s_soundManager.playSE(define.SE_BTN, 0f);

		//お気に入りアニマル変動
		FavoriteAnimal.GetComponent<FavoriteParentObjectView>().SetFavoriteAnimalIcon();

		//スクロールの移動
		FavoriteAnimal.GetComponent<FavoriteParentObjectView>().OnScroll();

		//再生枠を動かす
		int favorite_position = s_model.GetPlayAnimalFavorotePosition();

		// Keeps at most one highlight frame by destroying the previous one before creating
		// another.
		if (null!=SelectedIconObjct) {
			Destroy(SelectedIconObjct);
			SelectedIconObjct = null;
		}
		SelectedIconObjct=
			GameObject.Find(define.OWNER_MAIN_OBJECT_NAME).GetComponent<OwnerMainObjectFactory>().CreatePlayAnimalFrameObject();

		// The slot name is the prefix plus the position, so position 3 looks up the prefix
		// followed by "3".
		GameObject selected_icon_slot = GameObject.Find(define.OWNERMAIN_FAVORITE_OBJECTNAME+favorite_position.ToString());
		
		// If no slot has that name, the new frame stays wherever the factory created it.
		if (null!=selected_icon_slot) {
			SelectedIconObjct.transform.parent = selected_icon_slot.transform;
			// Centers the frame on the slot with a z offset of -2 from it.
			SelectedIconObjct.transform.localPosition = new Vector3(0,0,-2);
		}
	}
	
	//シーン遷移モーション起動
	// 選択されたボタンによって、遷移先が変わる
	private void ChangeSceneAnimation(int btn){

		s_soundManager.playSE(define.SE_BTN_LONG, 0f);

		//ボタンを覚えておく
		select_btn = btn;
		// select_btn is set first because CreateScneneController reads it after the animation.
		SceneChangeAnim();

	}


	/// <summary>
	/// Saves all model data, then opens the page that matches select_btn; an id matching none of
	/// the three buttons only saves.
	/// </summary>
	public override void CreateScneneController(){
		
		s_model.SaveAllData();
		
		//選ばれたボタンによってモードを変更
		if(select_btn==OwnerMainModel.BTN_ANIMAL){
			GameObject.Find(define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController>().DisplayAnimal();
		}else if(select_btn == OwnerMainModel.BTN_CASTLE){
			GameObject.Find(define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController>().DisplayCastle();
		}else if(select_btn == OwnerMainModel.BTN_FRIEND){
			GameObject.Find(define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController>().DisplayFriend();
		}

	}

}
