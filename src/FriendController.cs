/*
 * Runs the friend screen, where three tabs switch between a friend list, a search by user ID and a
 * list of incoming requests, each loaded from the server through Client callbacks. Every request
 * shows a loading popup named "Loading", and the matching callback finds it by that name and
 * destroys it before it checks the response status. List entries come from FriendObjectFactory,
 * get the server data plus a pet title found in the XML friend map data, and are wired back to
 * handlers here that send, accept, reject or remove friends. The friend count from the last list
 * load is kept in a field, and both search results and the count display reuse it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;

public class FriendController : CommonController {
	

	/**************************************************************************
	 **[public] フレンドタブレイヤー
	 ***************************************************************************/
	public GameObject TabLayer;
	
	/**************************************************************************
	 **[public] フレンド検索レイヤー
	 ***************************************************************************/
	public GameObject SearchLayer;
	
	/**************************************************************************
	 **[public] フレンドリクエストレイヤー
	 ***************************************************************************/
	public GameObject RequestLayer;
	
	/**************************************************************************
	 **[public] フレンドレイヤー
	 ***************************************************************************/
	public GameObject FriendLayer;	

	/**************************************************************************
	 **[public] 検索ボタン
	 ***************************************************************************/
	public GameObject SearchBtn;
	
	/**************************************************************************
	 **[public] 検索ボタン上文字TextMesh
	 ***************************************************************************/
	public GameObject TextBtn;
	
	/**************************************************************************
	 **[public] フレンドリスとエリアオブジェクト
	 ***************************************************************************/
	public GameObject RequestFriendArea;

	/**************************************************************************
	 **[public] フレンドリスとエリアスクロールオブジェクト
	 ***************************************************************************/
	public GameObject RequestFrienScroll;
	
	/**************************************************************************
	 **[public] フレンドリストエリアオブジェクト
	 ***************************************************************************/
	public GameObject FriendListArea;

	/**************************************************************************
	 **[public] フレンドリストエリアスクロールオブジェクト
	 ***************************************************************************/
	public GameObject FriendListScroll;

	/**************************************************************************
	 **[public] 編集ボタンオブジェクト
	 ***************************************************************************/
	public GameObject EditBtn;
	
	/**************************************************************************
	 **[public] フレンド最大数オブジェクト
	 ***************************************************************************/
	public GameObject FriendMaxCount;
	
	/**************************************************************************
	 **[public] フレンド数オブジェクト
	 ***************************************************************************/
	public GameObject FriendCount;

	/// <summary>
	/// Model component on the same GameObject, fetched in Awake. It holds the user id, the searched
	/// id and local friend and request records.
	/// </summary>
	private FriendModel s_model           = null; // [private] model
	
	
	
	/// <summary>
	/// Number of friends in the last successful friend-list response. It is reset at the start of
	/// each load, so a search result built before a load completes gets whatever value was left
	/// from the previous one.
	/// </summary>
	private int friend_cnt = 0;
	
	// サウンドマネージャ //
	private SoundManager s_soundManager;
	/******************************************************************************
	 * [function] コンストラクタ
	 ******************************************************************************/
	public FriendController(){}
	


	/******************************************************************************
	 * [function] Awake
	 ******************************************************************************/
	
	void Awake() {
		// model取得 //
		s_model = this.GetComponent<FriendModel>();
		// Cached once, because every tab handler and callback below plays its sound effects
		// through it.
		s_soundManager = SoundManager.GetInstance();
    }

	/******************************************************************************
	 * [function] Init
	 ******************************************************************************/
	public void Init(){
		
		// Init uses s_model, so it depends on Awake having run first.
		this.s_model.SetScene(define.SCENE_FRIEND);
		EasyAnalytics.Instance.sendView("Scene_Friend");
		// Tips are displayed only when the model reports no tips record for this scene.
		if(!this.s_model.GetTipsData(define.SCENE_FRIEND)){
			DisplayTips();
		}

		//フレンドIDで検索
		SearchLayer.BroadcastMessage ("DestroyList", SendMessageOptions.DontRequireReceiver);
		// Callbacks are assigned with = rather than added, so a repeated Init replaces them
		// instead of stacking them.
		SearchBtn.GetComponent<SeachBtnObjectView> ().pushed_btn = SeachStartController;
		TabLayer.GetComponent<FriendTabObjectView> ().click_btn = TabController;
		
		// The friend list is the default tab, and loading it also sets friend_cnt, which later
		// search results use.
		GetFriendListController ();
		
		GameObject.Find (define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView> ().SetNewsText (ReadXml.ReadHeadMessage (define.SCENE_FRIEND_LIST));
	}

	/******************************************************************************
	 * [function] TabController
	 ******************************************************************************/
	private void TabController(int kind, GameObject obj){
		
		// SE 再生
		s_soundManager.playSE(define.SE_BTN, 0.0f);
		
		
		// All three tabs are made clickable again and then only the pressed one is disabled, so
		// the current tab cannot be chosen again until another one is picked.
		SetClickWork(TabLayer.GetComponent<FriendTabObjectView>().FriendListTab, true);
		SetClickWork(TabLayer.GetComponent<FriendTabObjectView>().FriendSeachTab, true);
		SetClickWork(TabLayer.GetComponent<FriendTabObjectView>().FriedRequestListTab, true);
		SetClickWork (obj, false);
		
		// Every layer is hidden first and the branch below turns one back on. A kind that matches
		// none of the three constants leaves all layers hidden.
		SearchLayer.SetActive (false);
		RequestLayer.SetActive (false);
		FriendLayer.SetActive  (false);

		if (kind == FriendModel.TAB_FRIEND_LIST) {
			GameObject.Find (define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView> ().SetNewsText (ReadXml.ReadHeadMessage (define.SCENE_FRIEND_LIST));
			GetFriendListController ();
		} else if (kind == FriendModel.TAB_FRIEND_SEACH) {
			GameObject.Find (define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView> ().SetNewsText (ReadXml.ReadHeadMessage (define.SCENE_FRIEND_SEACH));
			SeachController ();
		} else if (kind == FriendModel.TAB_FRIEND_REQUEST) {
			GameObject.Find (define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView> ().SetNewsText (ReadXml.ReadHeadMessage (define.SCENE_FRIEND_REQUEST));
			RequestController ();
		}
	}
	
	
	/******************************************************************************
	 ** 検索コントローラーメソッド
	 ******************************************************************************/
	void SeachController(){
		// Shows the search layer and clears any earlier result. The typed ID text is kept.
		SearchLayer.SetActive(true);
		SearchLayer.BroadcastMessage("DestroyList",SendMessageOptions.DontRequireReceiver);
	}
	

	
	private void SeachStartController(){
        
        // SE 再生
        s_soundManager.playSE(define.SE_BTN, 0.0f);
		
		// The old result is removed before the input is checked, so text that is not a number
		// leaves the area empty and sends no request.
		SearchLayer.BroadcastMessage("DestroyList",SendMessageOptions.DontRequireReceiver);
		
		string seach_user_id = TextBtn.GetComponent<tk2dTextMesh>().text;
		int tmp_int;
		// Only text that parses as an int starts a search. The search button is disabled here, and
		// SeachFriendIdSuccess or CreateFriendList enables it again when a response arrives.
		if (int.TryParse (seach_user_id, out tmp_int)) {
			SetClickWork (SearchBtn, false);
			// The id is stored in the model, and CreateFriendList reads it back from there rather
			// than from the response.
			s_model.SetSeachUserId (int.Parse(seach_user_id));
			GameObject loading = GameObject.Find (define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory> ().CreateLoadingPopUp ();
			loading.transform.localPosition = new Vector3 (0f, 0f, -7f);
			// The name lets the callback find and destroy this popup with GameObject.Find.
			loading.name = "Loading";
			Client.GetInstance ().SeachFriendId (seach_user_id, SeachFriendIdSuccess);
		}
	}

	public void SeachFriendIdSuccess(IDictionary response){
		
		if(null != GameObject.Find("Loading").gameObject) {
			Destroy(GameObject.Find("Loading").gameObject);
		}
		// Any status other than OK shows the server error popup and re-enables the search button.
		if ((string)response["status"] == "OK") {
			Debug.Log("OKOKOKOK!!!");
			string user_name = (string)response["name"];
			string pet_kind = (string)response["pet_kind"];
			string login_time = (string)response["login_time"];
			// If the status is OK but name, pet_kind or login_time is missing, the button is
			// re-enabled and nothing is shown.
			if(user_name == null || pet_kind == null || login_time == null ){
				SetClickWork (SearchBtn, true);
				return;
			}
			// pet_kind arrives as a string and is parsed here.
			CreateFriendList(user_name, int.Parse(pet_kind), login_time);

		}else{
			Debug.Log("NGNGNGNGN!!!");
			// エラー表示
			GameObject error = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			error.transform.localPosition = new Vector3(0f, 0f, -7f);
			SetClickWork (SearchBtn, true);
		}
	}
	
	
	/// <summary>
	/// Builds the single search result entry under SearchLayer at (0, -120, -1) and then re-enables
	/// the search button.
	/// </summary>
	void CreateFriendList(string name, int pet_kind ,string login_time){
		
		GameObject friendList =  this.GetComponent<FriendObjectFactory>().CreateFriendSeachListObject();
		
		Dictionary<string, FriendMapInfoData> fillData = ReadXml.CreateFriendMapInfoData();
		
		string pet_title = string.Empty;
		
		// Scans the map entries in order for the first one whose pet_kind matches. If none
		// matches, the title stays empty.
		foreach (string itemkind in fillData.Keys) {
			if(pet_kind == fillData[itemkind].pet_kind){
				pet_title = fillData[itemkind].Title;
				break;
			}
		}
		
		// u_id comes from the search id stored in SeachStartController, not from the response.
		friendList.GetComponent<FriendListObjectView>().u_id = s_model.GetSeachUserId();
		friendList.GetComponent<FriendListObjectView>().pushed_btn = FriendRequestSendController;
		friendList.GetComponent<FriendListObjectView>().SetFriendData(s_model, name, pet_kind, s_model.GetPetName(pet_kind), pet_title, login_time);
		friendList.transform.parent = SearchLayer.transform;
		friendList.transform.localPosition = new Vector3(0f, -120f, -1f);
		// Passes SetFriendInfo whether the model already counts the searched id as a friend,
		// together with friend_cnt from the last list load.
		friendList.GetComponent<FriendListObjectView>().SetFriendInfo(s_model.IsFriend(s_model.GetSeachUserId()), s_model, friend_cnt);

		SetClickWork (SearchBtn, true);
	}
	
	/// <summary>
	/// Called from the search result's button with that entry's u_id. It sends a friend request
	/// from the model's user id to that id.
	/// </summary>
	void FriendRequestSendController(int u_id){
        
        // SE 再生
        s_soundManager.playSE(define.SE_BTN, 0.0f);
		
		GameObject loading = GameObject.Find (define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory> ().CreateLoadingPopUp ();
		loading.transform.localPosition = new Vector3 (0f, 0f, -7f);
		loading.name = "Loading";
		// Both ids are sent as strings, and the response goes to FriendRequestSuccess.
		Client.GetInstance().RequestFriend(s_model.GetUserId().ToString(), u_id.ToString(),FriendRequestSuccess);
		
		
	}

	public void FriendRequestSuccess(IDictionary response){
		if(null != GameObject.Find("Loading").gameObject) {
			Destroy(GameObject.Find("Loading").gameObject);
		}
		
        // SE 再生
        s_soundManager.playSE(define.SE_POPUP, 0.0f);

		// On OK, recv_user_id holds either a negative code or the recipient id: -1 means a request
		// was already sent, -2 means the player's own friend list is full, and -3 means the
		// recipient's list is full.
		if ((string)response["status"] == "OK") {
			string friend_id = (string)response["recv_user_id"];
			Debug.Log("friend_id!!" + friend_id);
			
			if("-1" == friend_id){
				// OK popups are parented to this controller at z -10, while loading and error
				// popups stay at z -7.
				GameObject popup = this.GetComponent<FriendObjectFactory>().CreateOKPopUpObject();
				popup.transform.GetComponent<OKPopUpObjectView>().SetText("すでにフレンド申請済みです");
				popup.transform.parent = this.transform;
				popup.transform.localPosition = new Vector3 (0f, 0f,-10f);
			}else if ("-2" == friend_id){
				GameObject popup = this.GetComponent<FriendObjectFactory>().CreateOKPopUpObject();
				popup.transform.GetComponent<OKPopUpObjectView>().SetText("あなたのフレンドがいっぱいです");
				popup.transform.parent = this.transform;
				popup.transform.localPosition = new Vector3 (0f, 0f,-10f);
			}else if ("-3" == friend_id){
				GameObject popup = this.GetComponent<FriendObjectFactory>().CreateOKPopUpObject();
				popup.transform.GetComponent<OKPopUpObjectView>().SetText("相手のフレンドがいっぱいです");
				popup.transform.parent = this.transform;
				popup.transform.localPosition = new Vector3 (0f, 0f,-10f);
			}else{
				// Any other value is parsed as the recipient id and recorded in the model's
				// request list.
				s_model.SetFriendRequestList(int.Parse(friend_id));
				GameObject popup = this.GetComponent<FriendObjectFactory>().CreateOKPopUpObject();
				popup.transform.GetComponent<OKPopUpObjectView>().SetText("フレンド申請が完了しました");
				popup.transform.parent = this.transform;
				popup.transform.localPosition = new Vector3 (0f, 0f,-10f);
			}
		}else{
			Debug.Log("NGNGNGNGN!!!");
			// エラー表示
			GameObject error = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			error.transform.localPosition = new Vector3(0f, 0f, -7f);
		}
	}
	
	void InitSearchList(){
		// Clears the result entry and the typed ID. Commit rebuilds the tk2d text mesh so the
		// emptied text shows.
		SearchLayer.BroadcastMessage("DestroyList", SendMessageOptions.DontRequireReceiver);
		
		TextBtn.GetComponent<tk2dTextMesh>().text = string.Empty;
		TextBtn.GetComponent<tk2dTextMesh>().Commit();
	}
	
	/// <summary>
	/// Shows the request layer, clears old entries and fetches incoming requests. Accept and reject
	/// callbacks also call it to refresh the list.
	/// </summary>
	void RequestController(){
		RequestLayer.SetActive(true);
		RequestFriendArea.BroadcastMessage ("DestroyList", SendMessageOptions.DontRequireReceiver);
		
		GameObject loading = GameObject.Find (define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory> ().CreateLoadingPopUp ();
		loading.transform.localPosition = new Vector3 (0f, 0f, -7f);
		loading.name = "Loading";
		Client.GetInstance().GetRequestFriendList(s_model.GetUserId().ToString(), GetRequestFriendListSuccess);
	}
	
	void GetRequestFriendListSuccess(IDictionary response){
		if(null != GameObject.Find("Loading").gameObject) {
			Destroy(GameObject.Find("Loading").gameObject);
		}
		
		if ((string)response["status"] == "OK") {
			Dictionary<string, FriendMapInfoData> fillData = ReadXml.CreateFriendMapInfoData();
			// Each item is read as a string-keyed dictionary whose fields, ids and pet kinds
			// included, arrive as strings.
			List<object> friend_request_data_list = response["friend_request_list"] as List<object>;
			
			int cnt = 0;
			foreach (object friend_request_data in friend_request_data_list) {
				Dictionary<string, object> friend_request_info = friend_request_data as Dictionary<string,object>;

				string name = (string)friend_request_info["name"];
				string pet_kind_s = (string)friend_request_info["pet_kind"];
				int    pet_kind = int.Parse (pet_kind_s);
				string u_id_s = (string)friend_request_info["id"];
				int    u_id = int.Parse (u_id_s);
				string login_time = (string)friend_request_info["login_time"];

				GameObject friendrequestlistObj = this.GetComponent<FriendObjectFactory>().CreateFriendRequestListObject();
				string pet_title = string.Empty;
				
				foreach (string itemkind in fillData.Keys) {
					if(pet_kind == fillData[itemkind].pet_kind){
						pet_title = fillData[itemkind].Title;
						break;
					}
				}

				friendrequestlistObj.GetComponent<FriendRequestListObjectView>().u_id = u_id;
				// The entry's buttons report its u_id and the accept or reject choice to
				// FriendRequestSelectController.
				friendrequestlistObj.GetComponent<FriendRequestListObjectView>().pushed_btn = FriendRequestSelectController;

				friendrequestlistObj.GetComponent<FriendRequestListObjectView>().SetFriendData(s_model, name, pet_kind, s_model.GetPetName(pet_kind), pet_title, login_time);
				
				friendrequestlistObj.transform.parent = this.RequestFriendArea.transform;
				// Entries stack downward 210 units apart, starting at y -120. The third entry (cnt
				// 2) sits at -120 - 420 = -540.
				friendrequestlistObj.transform.localPosition = new Vector3(-50f, -120f + (-210f * cnt), -2f);
				cnt++;
			}
			// The scroll length covers the entries after the first. With 4 requests it is 210 * 3
			// = 630.
			this.RequestFrienScroll.GetComponent<tk2dUIScrollableArea>().ContentLength = 210* (cnt - 1);
		}else{
			Debug.Log("NGNGNGNGN!!!");
			// エラー表示
			GameObject error = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			error.transform.localPosition = new Vector3(0f, 0f, -7f);
		}
	}
	
	/// <summary>
	/// Receives the entry's u_id and whether accept (true) or reject (false) was pressed. One
	/// loading popup serves both kinds of request.
	/// </summary>
	void FriendRequestSelectController(int u_id, bool result){
		GameObject loading = GameObject.Find (define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory> ().CreateLoadingPopUp ();
		loading.transform.localPosition = new Vector3 (0f, 0f, -7f);
		loading.name = "Loading";
		if (result) {
            
            // SE 再生
            s_soundManager.playSE(define.SE_BTN, 0.0f);
			
			// Accept and reject go to separate endpoints and separate callbacks.
			Client.GetInstance().SetFriendRequestPermission(s_model.GetUserId().ToString(), u_id.ToString(), FriendRequestPermissionSuccess);
		}else{
            
            // SE 再生
            s_soundManager.playSE(define.SE_CANCEL, 0.0f);
			
			Client.GetInstance().SetFriendRequestReject(s_model.GetUserId().ToString(), u_id.ToString(), FriendRequestRejectSuccess);
		}
		
	}
	
	void FriendRequestPermissionSuccess(IDictionary response){
		
		if(null != GameObject.Find("Loading").gameObject) {
			Destroy(GameObject.Find("Loading").gameObject);
		}

        // SE 再生
        s_soundManager.playSE(define.SE_POPUP, 0.0f);

		if ((string)response["status"] == "OK") {
			string result = (string)response["result"];

			// On OK, result -2 means the requester's list was full, -1 means the player's list is
			// full, 0 means a new friendship and 1 means an existing one. Only 0 and 1 reload the
			// request list, and any other value shows no popup.
			if("-2" == result){
				GameObject popup = this.GetComponent<FriendObjectFactory>().CreateOKPopUpObject();
				popup.transform.GetComponent<OKPopUpObjectView>().SetText("友達のフレンドがいっぱいでした");
				popup.transform.parent = this.transform;
				popup.transform.localPosition = new Vector3 (0f, 0f,-10f);
			}else if ("-1" == result){
				GameObject popup = this.GetComponent<FriendObjectFactory>().CreateOKPopUpObject();
				popup.transform.GetComponent<OKPopUpObjectView>().SetText("フレンドがいっぱいです");
				popup.transform.parent = this.transform;
				popup.transform.localPosition = new Vector3 (0f, 0f,-10f);
			}else if ("0" == result){
				GameObject popup = this.GetComponent<FriendObjectFactory>().CreateOKPopUpObject();
				popup.transform.GetComponent<OKPopUpObjectView>().SetText("フレンド登録完了！");
				popup.transform.parent = this.transform;
				popup.transform.localPosition = new Vector3 (0f, 0f,-10f);
				RequestController();
			}else if ("1" == result){
				GameObject popup = this.GetComponent<FriendObjectFactory>().CreateOKPopUpObject();
				popup.transform.GetComponent<OKPopUpObjectView>().SetText("すでに登録済みです");
				popup.transform.parent = this.transform;
				popup.transform.localPosition = new Vector3 (0f, 0f,-10f);
				RequestController();
			}
		}else{
			Debug.Log("NGNGNGNGN!!!");
			// エラー表示
			GameObject error = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			error.transform.localPosition = new Vector3(0f, 0f, -7f);
		}
	}
	
	void FriendRequestRejectSuccess(IDictionary response){
		
		if(null != GameObject.Find("Loading").gameObject) {
			Destroy(GameObject.Find("Loading").gameObject);
		}
		
        // SE 再生
        s_soundManager.playSE(define.SE_POPUP, 0.0f);

		// On OK the rejection is confirmed and the request list reloaded, which drops the rejected
		// entry if the server no longer returns it.
		if ((string)response["status"] == "OK") {
			GameObject popup = this.GetComponent<FriendObjectFactory>().CreateOKPopUpObject();
			popup.transform.GetComponent<OKPopUpObjectView>().SetText("フレンド申請を拒否しました");
			popup.transform.parent = this.transform;
			popup.transform.localPosition = new Vector3 (0f, 0f,-10f);
			RequestController();
		}else{
			Debug.Log("NGNGNGNGN!!!");
			// エラー表示
			GameObject error = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			error.transform.localPosition = new Vector3(0f, 0f, -7f);
		}
	}
	
	/// <summary>
	/// Shows the friend layer, clears old rows and fetches the list. Init, the list tab and a
	/// successful removal all use it.
	/// </summary>
	void GetFriendListController(){
		FriendLayer.SetActive(true);
		
		FriendListArea.BroadcastMessage ("DestroyList", SendMessageOptions.DontRequireReceiver);
		GameObject loading = GameObject.Find (define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory> ().CreateLoadingPopUp ();
		loading.transform.localPosition = new Vector3 (0f, 0f, -7f);
		loading.name = "Loading";
		
		Client.GetInstance().GetFriendList(s_model.GetUserId().ToString(), GetFriendListSuccess);
	}
	
	void GetFriendListSuccess(IDictionary response){
		// Reset before anything else, so the count reflects only this response.
		friend_cnt = 0;
		if(null != GameObject.Find("Loading").gameObject) {
			Destroy(GameObject.Find("Loading").gameObject);
		}
		
		if ((string)response["status"] == "OK") {
			Dictionary<string, FriendMapInfoData> fillData = ReadXml.CreateFriendMapInfoData();
			List<object> friend_data_list = response["friend_list"] as List<object>;

			foreach (object friend_data in friend_data_list) {
				Dictionary<string, object> friend_info = friend_data as Dictionary<string,object>;

				string name = (string)friend_info["name"];
				string pet_kind_s = (string)friend_info["pet_kind"];
				int    pet_kind = int.Parse (pet_kind_s);
				string u_id_s = (string)friend_info["id"];
				int    u_id = int.Parse (u_id_s);

				GameObject myfrienlistObj = this.GetComponent<FriendObjectFactory>().CreateMyFriendListObject();
				string pet_title = string.Empty;
				
				foreach (string itemkind in fillData.Keys) {
					if(pet_kind == fillData[itemkind].pet_kind){
						pet_title = fillData[itemkind].Title;
						break;
					}
				}

				string login_time = (string)friend_info["login_time"];
				
				myfrienlistObj.GetComponent<MyFriendListObjectView>().u_id = u_id;
				myfrienlistObj.GetComponent<MyFriendListObjectView>().name = name;
				// A row's button opens the removal confirmation through FriendReleaseController.
				myfrienlistObj.GetComponent<MyFriendListObjectView>().pushed_btn = FriendReleaseController;
				myfrienlistObj.GetComponent<MyFriendListObjectView>().SetFriendData(s_model, name, pet_kind, s_model.GetPetName(pet_kind), pet_title, login_time);
				myfrienlistObj.transform.parent = this.FriendListArea.transform;
				// Rows are 140 units apart, starting at y -77. The third friend (friend_cnt 2)
				// lands at -77 - 280 = -357.
				myfrienlistObj.transform.localPosition = new Vector3(-30f, -77f + (-140f * friend_cnt), -1f);
				
				// Each listed id is passed to the model's SetFriendList while the list is built.
				s_model.SetFriendList(u_id);	
				friend_cnt++;
			}
			// The scroll length leaves room for the first two rows. With 5 friends it is 140 * 3 =
			// 420. The count display then shows the final friend_cnt.
			this.FriendListScroll.GetComponent<tk2dUIScrollableArea>().ContentLength = 140* (friend_cnt - 2);
			SetFriendCountController ();
		}else{
			Debug.Log("NGNGNGNGN!!!");
			// エラー表示
			GameObject error = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			error.transform.localPosition = new Vector3(0f, 0f, -7f);
		}
	}

	void SetFriendCountController(){
		// The limit and the count are separate text meshes. For example, 12 friends with a limit
		// of 30 show as "12人" and "/30人".
		FriendMaxCount.GetComponent<tk2dTextMesh>().text = "/" + s_model.GetFriendMax().ToString() + "人";
		FriendMaxCount.GetComponent<tk2dTextMesh>().Commit();
		
		FriendCount.GetComponent<tk2dTextMesh>().text = friend_cnt.ToString() + "人";
		FriendCount.GetComponent<tk2dTextMesh>().Commit();
	}
	
	/// <summary>
	/// Called from a friend row with its id and name. It opens a confirmation popup whose answer
	/// goes to ReleaseSelectedController.
	/// </summary>
	void FriendReleaseController(int u_id, string name){


		GameObject popup = this.GetComponent<FriendObjectFactory>().CreateFriendReleasePopUpObject();

		popup.transform.GetComponent<ReleasePopUpObjectView>().SetContent(u_id, name);
		popup.transform.GetComponent<ReleasePopUpObjectView>().click_btn = ReleaseSelectedController;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = new Vector3 (0f, 0f,-10f);
		
	}

	void ReleaseSelectedController(bool selection, GameObject obj, int u_id){
        
        // SE 再生
        s_soundManager.playSE(define.SE_POPUP, 0.0f);
		
		// Both popup buttons are disabled and the popup is destroyed before the choice is handled.
		SetClickWork (obj.GetComponent<ReleasePopUpObjectView> ().Yesbtn, false);
		SetClickWork (obj.GetComponent<ReleasePopUpObjectView> ().Nobtn, false);
		Destroy (obj);
		
		
		if (selection) {
            
            // SE 再生
            s_soundManager.playSE(define.SE_BTN, 0.0f);
			
			GameObject loading = GameObject.Find (define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory> ().CreateLoadingPopUp ();
			loading.transform.localPosition = new Vector3 (0f, 0f, -7f);
			loading.name = "Loading";
			// The id is removed from the model before the server answers. After a successful
			// reply, the reload calls SetFriendList again for each remaining friend.
			s_model.RemoveFriendList(u_id);	
	
			Client.GetInstance().DeleteFriendList(s_model.GetUserId().ToString(), u_id.ToString(),DeleteFriendListSuccess);
			
		}else{
            
            // SE 再生
            s_soundManager.playSE(define.SE_CANCEL, 0.0f);
		}	

	}
	
	void DeleteFriendListSuccess(IDictionary response){
		
		if(null != GameObject.Find("Loading").gameObject) {
			Destroy(GameObject.Find("Loading").gameObject);
		}
		
        // SE 再生
        s_soundManager.playSE(define.SE_POPUP, 0.0f);

		if ((string)response["status"] == "OK") {
			GameObject popup = this.GetComponent<FriendObjectFactory>().CreateOKPopUpObject();
			popup.transform.GetComponent<OKPopUpObjectView>().SetText("ともだちを解除しました");
			popup.transform.parent = this.transform;
			popup.transform.localPosition = new Vector3 (0f, 0f,-10f);
			
			// Reloading recounts friend_cnt and updates the count display.
			GetFriendListController();
		}else{
			Debug.Log("NGNGNGNGN!!!");
			// エラー表示
			GameObject error = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			error.transform.localPosition = new Vector3(0f, 0f, -7f);
		}
	}

	/******************************************************************************
	 ** 編集ボタン押下時処理
	 ******************************************************************************/
	void OnEditBtnClick(){
        
        // SE 再生
        s_soundManager.playSE(define.SE_BTN, 0.0f);

		// Sends the edit press to the rows under FriendListArea. Objects without a PushEditBtn
		// method are skipped without error.
		FriendListArea.BroadcastMessage ("PushEditBtn", SendMessageOptions.DontRequireReceiver);
	}
}
