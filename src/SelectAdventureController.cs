/*
 * Drives the adventure-selection screen: it fills a scrollable column of map icons and, for the
 * picked map, a column of stage icons with reward markers, then takes the player through a
 * confirmation popup into an asynchronous load of the "Loading" scene. Nearly all state sits in
 * the SelectAdventureModel component cached in Awake: the current category (normal, event or
 * user), the selected map and stage, food and mana. Event, friend and user lists come back through
 * Client callbacks, and each callback first destroys the popup named "Loading" that its requesting
 * method created. Starting an adventure chains server calls (event map XML in the event category,
 * then the play pet kind) before SceneChangeAnim, and the CreateScneneController override spends
 * food, saves data and lets the preloaded scene activate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Expects SelectAdventureModel and SelectAdventureObjectFactory on the same GameObject, because
/// every build step reaches them with GetComponent on this object.
/// </summary>
public class SelectAdventureController : CommonController {
	
	// 自身が抱えるモデル
	private SelectAdventureModel s_model;
	private SoundManager s_soundManager;

	//一覧表示オブジェクト
	private GameObject SlectedFrame;				//マップ一覧の選択枠

	//表示物
	public GameObject Title;						//ページタイトル
	/// <summary>
	/// Inspector-assigned, as are the next two fields; Init dereferences all three, so each must be
	/// set before Init runs.
	/// </summary>
	public GameObject PetIcon;						//連れて行くペットのアイコン
	public GameObject Blackbord;					//連れて行くペットの黒板
	public GameObject CategolySelectBtn;			//カテゴリ切り替えボタン
	/// <summary>
	/// Set only in AdventureFriendConfirmController and read in CreateScneneController, where it is
	/// passed to SetGoingAdventureMapInfo for user maps.
	/// </summary>
	private string user_name = string.Empty;		//ユーザー名(ピン)
	/// <summary>
	/// Filled by AdventureFriendConfirmController and used as the second label line for friend and
	/// user maps; the event list callback declares its own local of the same name, which leaves
	/// this field untouched.
	/// </summary>
	private string title = String.Empty;			//マップ名(ピン)

	//コントローラー間パラメータ
	private int event_kind = 0;						//選択したイベント種別ID
	/// <summary>
	/// Passed on only for the user-map branch of CreateScneneController; friend and event maps pass
	/// 0 instead.
	/// </summary>
	private int user_request_id;					//選択したユーザーマップ募集ID
	/// <summary>
	/// Created at most once, so cancelling a confirmation and confirming again reuses the same
	/// pending load; it stays unactivated until the last line of CreateScneneController.
	/// </summary>
	private AsyncOperation ao;						//遷移先シーンの読み込み

	// Use this for initialization
	void Awake () {
		// 自身が抱えるモデルを先に変数として確保
		s_model = this.GetComponent<SelectAdventureModel>();
		// Awake runs before Init, so both references exist by the time Init and any button
		// callback use them.
		s_soundManager = SoundManager.GetInstance();
	}
	
	//初回アクセス用初期化関数
	public void Init () {
		// シーン上書き
		s_model.SetScene (define.SCENE_ADVENTURE_SELECT);
		// The scene id is written to the model first, so model lookups that follow run against the
		// adventure-select scene.
		EasyAnalytics.Instance.sendView("Scene_AdventureSelect");

		//ヘッダ文書き換え
		GameObject.Find(define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView>().SetNewsText(ReadXml.ReadHeadMessage(define.SCENE_ADVENTURE_SELECT));

		//冒険選択画面でチュートリアルクリアし、Tips未参照であれば開く
		if(s_model.GetTutorialClearFlg() && !s_model.GetTipsData(define.SCENE_ADVENTURE_SELECT))
		{
			// Tips open only when the tutorial is cleared and tips for this scene have not been
			// viewed yet; during the tutorial they are skipped.
			DisplayTips();
		}

		//ステージ一覧
		s_model.SetStageCategoly(SelectAdventureModel.CATEGORY_NORMAL);//初回はnormalマップ

		//カテゴリ切り替えボタン
		CategolySelectBtn.GetComponent<SelectCategolyBtnObjectView>().SetModelScript(s_model);
		// The category button is wired before any map exists, and pressing it runs
		// CategoryController, which rebuilds both columns.
		CategolySelectBtn.GetComponent<SelectCategolyBtnObjectView>().click_btn = CategoryController;

		//マップ生成
		if (s_model.GetTutorialClearFlg() == false) {
			//チュートリアル操作
			SetTutorialController();
		} else {
			// The category was set to normal just above, so CreateNormalMap and SetMapNoController
			// take the normal branch on first entry.
			CreateNormalMap();
		}

		//連れて行くペット情報
		SetPlayPetIcon(PetIcon);

		//ペット黒板情報
		Blackbord.GetComponent<PetMiniBlackBordObjectView>().SetPetStatus();
	}

	//平常時リスト生成
	private void CreateNormalMap()
	{
		//マップ生成
		CreateSelectedMap();
		
		//初期化として最大の番号をカーソル位置に設定
		SetSelectedIcon(s_model.GetNewestMapNo());
		
		//該当マップの詳細生成
		SetStageImage();
		
		//タイトル色付け
		Title.GetComponent<TitleObjectView>().SetTitle(s_model);

	}

	//イベントマップ選択リスト生成
	private void CreateEventMap()
	{
		//マップ生成
		CreateEventSelectedMap();
	}


	//Normalマップ選択画面生成
	private void CreateSelectedMap()
	{
		// Each string names both the icon GameObject and the map number; SetSelectedIcon later
		// finds the icon by this name, so names must stay unique.
		List<string> list_fiel = s_model.GetAllFieldAndMapName();
		// Reversed so the model's last entry lands in row 0, at the top of the column.
		list_fiel.Reverse();
		
		int i = 0;
		foreach(string field_list in list_fiel)
		{
			//マップ一覧
			GameObject ms = this.GetComponent <SelectAdventureObjectFactory>().CreateMapIconObject();
			ms.transform.name = field_list.ToString();
			ms.GetComponent<MapIconObjectView>().SetMapIcon(field_list);
			ms.GetComponent<MapIconObjectView>().map_select_btn = SetMapNoController;
			ms.transform.parent = GameObject.Find(define.SELECTADVENTURE_MAPICON_OBJECTNAME).transform;
			// Rows are 115 units apart below an offset of 52: row 0 sits at y -52, row 1 at -167,
			// row 2 at -282.
			ms.transform.localPosition = new Vector3(38,-52-i*(115),-1.1f);

			i++;

			// While the tutorial is not cleared, every map icon is made unclickable, so the player
			// cannot leave the tutorial stage.
			if ( s_model.GetTutorialClearFlg() == false) {
				SetClickWork( ms ,false );
			}
		}
		
		int j = 0;
		
		// Scroll length is (icon count - 2) * 115, clamped at zero: 5 icons give 3 * 115 = 345,
		// while 1 or 2 icons give 0, so the first two rows add no scroll range.
		if(i-2 < 0)
		{
			j = 0;
		}
		else
		{
			j = i-2;
		}
		
		//move area setting
		GameObject.Find(define.SELECTADVENTURE_MAPICON_OBJECTNAME).GetComponent<MapIconParentObjectView>().SetScrollContentSize(j * 115);
		
	}

	//EVENTマップ選択画面生成
	private void CreateEventSelectedMap()
	{
		//ヘッダ文書き換え
		GameObject.Find(define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView>().SetNewsText(ReadXml.ReadHeadMessage(define.SCENE_ADVENTURE_SELECT_EVENT));

		// Builds exactly three icons, named "10", "11" and "12"; SetMapNoController parses these
		// names back to ints to pick the event kind.
		for(int i = 10; i < 13; i++)
		{
			//マップ一覧
			GameObject ms = this.GetComponent <SelectAdventureObjectFactory>().CreateMapIconObject();
			ms.transform.name = i.ToString();
			ms.GetComponent<MapIconObjectView>().SetEventMapIcon(i);
			ms.GetComponent<MapIconObjectView>().map_select_btn = SetMapNoController;
			ms.transform.parent = GameObject.Find(define.SELECTADVENTURE_MAPICON_OBJECTNAME).transform;
			// i % 10 maps 10, 11 and 12 to rows 0, 1 and 2, which gives the same -52, -167 and
			// -282 positions as the normal list; no scroll size is set for this short list.
			ms.transform.localPosition = new Vector3(38,-52-(i%10)*(115),-1.1f);
			
		}
	}
		

	//NormalマップSelect生成
	private void SetSelectedIcon(string map_no)
	{
		// Only one selection frame exists at a time; the old one is destroyed and the field
		// cleared before a new one is made.
		if(null != SlectedFrame)
		{
			Destroy(SlectedFrame);
			SlectedFrame = null;
		}
		
		SlectedFrame = this.GetComponent <SelectAdventureObjectFactory>().CreateSelecyedSkillFrameObject();
		
		
		// The model is updated before SetStageImage runs, because SetStageImage reads
		// GetSelectedMapNo to choose which stages to list.
		s_model.SetSelectedMapNo(map_no);
		
		// map_no has to match the name of an icon already placed under the map-icon parent by
		// CreateSelectedMap, since the frame is attached to that icon by path.
		SlectedFrame.transform.parent = GameObject.Find(define.SELECTADVENTURE_MAPICON_OBJECTNAME+"/"+map_no).transform;
		SlectedFrame.transform.localPosition = new Vector3(0,0,-0.1f);
	}
	








	//MapNo決定
	private void SetMapNoController(string map_no)
	{
		// Every existing stage icon is told to destroy itself before the branch rebuilds the stage
		// column, so lists from different maps never mix.
		s_soundManager.playSE(define.SE_BTN,0);

		//ランク毎リストオブジェクト消去
		GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).gameObject.BroadcastMessage("DestroyObject", SendMessageOptions.DontRequireReceiver);

		// In the normal category any icon name is a field map number; in other categories the
		// names are the integers set by CreateEventSelectedMap, and a value matching none of the
		// three event constants only clears the stage column.
		if( s_model.GetStageCategoly() == SelectAdventureModel.CATEGORY_NORMAL )
		{
			//Normal
			SetSelectedIcon(map_no);
			
			//該当マップの詳細再生成
			SetStageImage();
			
			//タイトル色付け
			Title.GetComponent<TitleObjectView>().SetTitle(s_model);;
		}
		else if( int.Parse(map_no) == SelectAdventureModel.EVENT_EVENT )
		{
			//Event 
			event_kind = SelectAdventureModel.EVENT_EVENT;
			
			//キャラランク別に見る
			s_model.SetStageCategoly(SelectAdventureModel.CATEGORY_EVENT);
			
			//該当マップの詳細生成
			CreateEventPeriodMap();
		}
		else if( int.Parse(map_no) == SelectAdventureModel.EVENT_FRIEND )
		{
			
			//マップ名
			event_kind = SelectAdventureModel.EVENT_FRIEND;
			
			//キャラ別に見る
			s_model.SetStageCategoly(SelectAdventureModel.CATEGORY_USER);
			
			//該当マップの詳細生成
			CreateFriendMap();
		}
		else if( int.Parse(map_no) == SelectAdventureModel.EVENT_NOT_FRIEND )
		{
			
			//マップ名
			event_kind = SelectAdventureModel.EVENT_NOT_FRIEND;
			
			//キャラ別に見る
			s_model.SetStageCategoly(SelectAdventureModel.CATEGORY_USER);
			
			//該当マップの詳細生成
			CreateUserMap();
		}
	}
	



	//NormalMap一覧生成
	private void SetStageImage()
	{
		//選択したマップの中身を生成
		Dictionary<string,MapInfoData> list_mapinfo = s_model.GetStageList( s_model.GetSelectedMapNo() );
		
		//辞書型リストをListに格納してから反転させる
		List<string> map_ary = new List<string>(list_mapinfo.Keys);
		// Reversed so the model's last stage comes first in the column.
		map_ary.Reverse();
		
		// The one stage whose key equals this full number gets the New marker in the loop.
		string newest_num = s_model.GetNewestMapNoFull();
		
		
		int i = 0;
		foreach( string key in map_ary)
		{
			
			GameObject ms = this.GetComponent <SelectAdventureObjectFactory>().CreateStageImgObject();
			ms.GetComponent<StageIconObnectView>().SetStageInfo( key, s_model );
			ms.GetComponent<StageIconObnectView>().btn_click = AdventureConfirmController;
			ms.transform.name = s_model.GetStageString(key);
			ms.transform.parent = GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).transform;
			// Stage rows use the same 115-unit pitch as map icons but start at y 0, so row 2 sits
			// at -230.
			ms.transform.localPosition = new Vector3(28,-i*(115),-1.1f);
			
			i++;
			
			//最新面はNew表示
			if(newest_num == key)
			{
				ms.GetComponent<StageIconObnectView>().SetNewest();
			}
			
			//報酬表示
			List<int> reward_list = new List<int>();
			// j is the reward slot index; it grows for every reward, including question-mark
			// slots, so the icons stay in adjacent positions.
			int j = 0;
			// The three calls append into one list in order evolution, animal, pet, which fixes
			// the left-to-right order of the reward icons.
			s_model.GetMapEvolution(reward_list,key);
			s_model.GetMapAnimal(reward_list,key);
			s_model.GetMapPet(reward_list,key);

			foreach(int r_id in reward_list)
			{
				// Rewards the player has not obtained yet show a question-mark icon in place of
				// the real item, and it is placed with a second argument of 0.55 in place of 0.5.
				if( !s_model.HadRareItem(key,r_id) )
				{
					//はてな
					GameObject ns = this.GetComponent <SelectAdventureObjectFactory>().CreateHatenaIconObject();
					ns.transform.parent = ms.transform;
					ns.GetComponent<StageGetItemObjectView>().SetPosition(j,0.55f);
				}
				else if( define.ITEM_KIND_EVOLUTION == s_model.ItemKind(r_id) )
				{
					//進化ミニ
					GameObject rews = this.GetComponent <SelectAdventureObjectFactory>().CreateGetEvolutionIconObject();
					rews.transform.parent = ms.transform;
					rews.GetComponent<StageGetItemObjectView>().SetPosition(j,0.5f);
					rews.GetComponent<StageGetItemObjectView>().SetIcon(r_id);
				}
				else if( define.ITEM_KIND_ANIMAL == s_model.ItemKind(r_id) )
				{
					//パートナーミニ
					GameObject rewa = this.GetComponent <SelectAdventureObjectFactory>().CreateGetAnimalIconObject();
					rewa.transform.parent = ms.transform;
					rewa.GetComponent<StageGetItemObjectView>().SetPosition(j,0.5f);
					rewa.GetComponent<StageGetItemObjectView>().SetIcon(r_id);
				}
				else if( define.ITEM_KIND_CHARA == s_model.ItemKind(r_id) )
				{
					//ペットミニ
					GameObject rewc = this.GetComponent <SelectAdventureObjectFactory>().CreateGetPetIconObject();
					rewc.transform.parent = ms.transform;
					rewc.GetComponent<StageGetItemObjectView>().SetPosition(j,0.5f);
					rewc.GetComponent<StageGetItemObjectView>().SetIcon(r_id);
				}
				j++;
			}
		}
		
		// Same clamp as for the map column: 4 stages give (4 - 2) * 115 = 230, fewer than 3 give
		// 0.
		int k = 0;
		
		if(i-2 < 0)
		{
			k = 0;
		}
		else
		{
			k = i-2;
		}
		
		//表示位置調整
		GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).GetComponent<StageIconParentObjectView>().SetScrollContentSize(k * 115);
		// Each rebuild jumps back to the top without firing the scroll event, so a previous map's
		// scroll position does not carry over.
		GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).GetComponent<StageIconParentObjectView>().ScrollObjec.GetComponent<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent(0);
	}


	//FriendMap選択(名前を渡す)と画面遷移確認
	private void AdventureFriendConfirmController(string map_no,string t_user_name,string t_title,int user_req_id)
	{
		//各パラメータ保持
		user_name = t_user_name;
		// These values are kept in fields because CreateScneneController runs much later, after
		// the confirmation and two server round-trips.
		title = t_title;
		user_request_id = user_req_id;

		// After storing the friend data, the shared checks for pets, food and mana run as for any
		// other map.
		AdventureConfirmController( map_no);
	}


	//マップ選択時のYes/No確認
	private void AdventureConfirmController( string map_no)
	{
		// The model records the stage before any check, so it already holds this stage even when a
		// popup below stops the flow.
		s_soundManager.playSE(define.SE_BTN,0);

		//マップ情報セット
		s_model.SetSelectedMapNoAll(map_no);


		//ペットは非選択不可
		s_model.SetAdventureMap(map_no);

		//そもそもペットがいなければ非選択
		if(!s_model.CheckFarmPetCount())
		{
			// With no pets on the farm an error popup appears and the method returns before food
			// and mana are checked.
			GameObject ng = this.GetComponent <SelectAdventureObjectFactory>().CreatePetErrorPopUpObject();
			// Position is set before parenting; assigning transform.parent keeps the world
			// position, so z -4 stays in front of the screen.
			ng.transform.localPosition = new Vector3(0,0,-4);
			ng.transform.parent = this.transform;
			return;
		}


		//エサが足りていなければ、ガマンを確認。足りていればそのまま遷移
		if(!(s_model.CheckFoodCount()) && 0  == s_model.GetMana() )
		{
			//マナが0なので回復不可OKだけのエサ不足ポップアップを表示する
			GameObject f = this.GetComponent <SelectAdventureObjectFactory>().CreatePetErrorPopUpObject();
			// Reached when food is short and mana is exactly 0: only an OK popup appears, since no
			// mana is left to spend on recovery.
			f.transform.localPosition = new Vector3(0,0,-4);
			f.transform.parent = this.transform;
			f.GetComponent<OKPopUpObjectView>().SetText("エサが不足しています。\nマナをゲットして餌を回復しましょう！");
			return;
		}
		else if(!(s_model.CheckFoodCount()) && 0 < s_model.GetMana())
		{

			//マナが残っているので選択したアドベンチャーに必要な分のエサが足りない場合は
			//回復するかどうか聞くポップアップをだす
			GameObject fra = this.GetComponent <SelectAdventureObjectFactory>().CreateFoodRecoveryPopUpObject();
			fra.transform.localPosition = new Vector3(0,0,-4);
			fra.transform.parent = this.transform;
			// When food is short and mana is above 0, the recovery popup shows the model's data,
			// and its answer goes to FoodRecoveryController and does not open the confirmation.
			fra.GetComponent<FoodRecoveryConfirmPopUpObjectView>().SetContent(s_model);
			fra.GetComponent<FoodRecoveryConfirmPopUpObjectView>().click_btn = FoodRecoveryController;
			return;
		}
		else
		{


			//Yes/No選択肢決定用画面生成
			GameObject n = this.GetComponent <SelectAdventureObjectFactory>().CreateConfirmPopupObject();
			n.transform.localPosition = new Vector3(0,0,-4);
			n.transform.parent = this.transform;
			// Only with enough food do the three categories meet here; normal maps take content
			// from the model, event and user maps show a title string.
			if( s_model.GetStageCategoly() == SelectAdventureModel.CATEGORY_NORMAL)
			{
				//Normalマップ用
				n.GetComponent<AdventureConfirmPopUpObjectView>().SetContent(map_no, s_model);
			}
			else if (s_model.GetStageCategoly() == SelectAdventureModel.CATEGORY_EVENT)
			{
				//イベント時のタイトル設定
				string event_title = s_model.GetEventMapTitle( map_no);

				// The event title comes from data stored by SetEventMapData in
				// GetEventMapListSuccess, so the event list must have loaded first.
				n.GetComponent<AdventureConfirmPopUpObjectView>().SetFriendContent(map_no, event_title);
			}
			else if (s_model.GetStageCategoly() == SelectAdventureModel.CATEGORY_USER)
			{
				//フレンド
				FriendMapInfoData friend_data = s_model.GetFriendMapData( map_no );
				// User and friend maps look up the FriendMapInfoData by the same map number that
				// GetFriendPetListSuccess or GetUserPetListSuccess matched when building the icon.
				n.GetComponent<AdventureConfirmPopUpObjectView>().SetFriendContent(map_no, friend_data.Title);
			}

			//ボタン選択用
			n.GetComponent<AdventureConfirmPopUpObjectView>().click_btn = SelectAdventureResultController;
		}
	}
	//Adventure開始画面遷移
	private void SelectAdventureResultController(bool selection, GameObject obj)
	{
		
		//削除後に二度と押せないように対応
		SetClickWork( obj.GetComponent<AdventureConfirmPopUpObjectView>().Yesbtn, false);
		
		// Both buttons are disabled first because Destroy only takes effect at the end of the
		// frame, and a second tap in that frame would run this handler again.
		SetClickWork( obj.GetComponent<AdventureConfirmPopUpObjectView>().Nobtn, false);
		
		Destroy(obj);
		
		if ( selection == true )
		{

			s_soundManager.playSE(define.SE_START,0);
			
			//adventureシーンへ移動
			if(null == ao) ao = Application.LoadLevelAsync("Loading");
			// Loading starts now but activation is held back until CreateScneneController sets it
			// to true after the data is saved.
			ao.allowSceneActivation = false;

			// Event maps fetch their layout XML from the server; every other category reads it
			// from Resources under "Xml/Map/Map_" plus the map number, e.g. "Xml/Map/Map_0_0_0"
			// for the tutorial.
			if(s_model.GetStageCategoly() == SelectAdventureModel.CATEGORY_EVENT)
			{
				//Event時の読み込み処理(サーバから)
				GameObject Loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
				Loading.transform.localPosition = new Vector3(0, 0, -7);
				// The name "Loading" is how every success callback finds and destroys this popup
				// with GameObject.Find.
				Loading.name = "Loading";

				// The chain continues in GetEventMapXMLReadSuccess, which stores the XML and then
				// sends the pet kind update.
				Client.GetInstance().GetEventMapXMLRead(s_model.GetNowMapNo(), GetEventMapXMLReadSuccess);
			}
			else
			{
				//Event以外はリソースからマップ情報を読み込む
				string map_path = "Map/Map_" + s_model.GetNowMapNo();
				TextAsset map_xml = (TextAsset)Resources.Load("Xml/" + map_path);
				s_model.SetAdventureMapInfo(map_xml.text);

				GameObject Loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
				Loading.transform.localPosition = new Vector3(0, 0, -7);
				Loading.name = "Loading";

				// Non-event maps skip the XML request and go straight to the pet kind update,
				// which ends in SetPlayPetKindSuccess.
				Client.GetInstance().UpdatePlayPetKind(s_model.GetUserId().ToString(), s_model.GetPlayPetKind().ToString(), SetPlayPetKindSuccess);
			}
		}else
		{
			s_soundManager.playSE(define.SE_CANCEL,0);
		}
	}
	
	/// <summary>
	/// Second step of the event chain; on "NG" an error popup appears and no scene change happens.
	/// </summary>
	void GetEventMapXMLReadSuccess(IDictionary response)
	{
		//Load画面は破棄
		if(null != GameObject.Find("Loading").gameObject)
		{
			Destroy(GameObject.Find("Loading").gameObject);
		}


		//失敗
		if((string)response["status"] == "NG")
		{
			GameObject se = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			se.transform.localPosition = new Vector3(0, 0, -7);
			return;
		}
		
		string xml_data = (string)response["xml"];

		// The server XML goes into the same model slot that the Resources path fills for non-event
		// maps, so later steps do not depend on the source.
		s_model.SetAdventureMapInfo (xml_data);

		//ペット使用時間
		GameObject Lo = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
		Lo.transform.localPosition = new Vector3(0, 0, -7);
		Lo.name = "Loading";

		// A new "Loading" popup is made because the one from the previous request was destroyed at
		// the top of this callback.
		Client.GetInstance().UpdatePlayPetKind(s_model.GetUserId().ToString(), s_model.GetPlayPetKind().ToString(), SetPlayPetKindSuccess);
	}
	
	void SetPlayPetKindSuccess(IDictionary response)
	{
		//Load画面は破棄
		if(null != GameObject.Find("Loading").gameObject)
		{
			Destroy(GameObject.Find("Loading").gameObject);
		}
		
		
		//失敗
		if((string)response["status"] == "NG")
		{
			GameObject se = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			se.transform.localPosition = new Vector3(0, 0, -7);
			return;
		}
		
		// Only a successful pet kind update leads to the scene change animation; on "NG" the
		// screen stays with an error popup.
		SceneChangeAnim();
	}
	
	//共通の遷移シーン生成
	public override void CreateScneneController()
	{
		//下年をセット
		s_model.SetPlayCharaData( s_model.GetPlayPetUniqueID() );
		
		//実際に選択した場所と状態を保持しておく
		s_soundManager.stopBgm();


		//始まったら餌を減らす(決定した時点)
		if ("0_0_0" != s_model.GetNowMapNo())
		{
			// Food is charged only once the adventure is committed: the stage's need plus the
			// pet's own intake, e.g. 3 + 2 reduces food by 5; the tutorial map "0_0_0" costs
			// nothing.
			s_model.ReduceFood(s_model.GetStageNeedFood(s_model.GetNowMapNo()) + s_model.GetPlayPetEatFood());
		}

		//Analytics処理
		if( s_model.GetStageCategoly() == SelectAdventureModel.CATEGORY_NORMAL 	)
		{
			EasyAnalytics.Instance.sendView("Adventure_Normal_"+ s_model.GetNowMapNo() );
			
			//Normal
			if (s_model.GetTutorialClearFlg() == false) {
				s_model.SetGoingAdventureMapInfo(1,"チュートリアル",string.Empty,0);
			} else {
				// The label joins the map's title and the stage title with a newline.
				s_model.SetGoingAdventureMapInfo(1,s_model.GetMapTitleContent(s_model.GetSelectedMapNo())+"\n" + s_model.GetStageTitle (s_model.GetNowMapNo()), string.Empty, 0);
			}
	
		}else
		{
			// event_kind was last set in SetMapNoController; the normal branch above never reads
			// it.
			Debug.Log("event_kind!!!" + event_kind);
			//Event
			if( event_kind == SelectAdventureModel.EVENT_EVENT 	)
			{
				//季節限定イベント
				
				EasyAnalytics.Instance.sendView("Adventure_Event_"+ s_model.GetNowMapNo() );
		
				//Event
				s_model.SetGoingAdventureMapInfo(2,"イベントマップ\n"+s_model.GetEventMapTitle( s_model.GetNowMapNo()), string.Empty, 0);
			
				//事前にイベントマップ種別をセットしてから調査する
				s_model.SetEventMapPlaceKind(s_model.GetNowMapNo() );
			}else if( event_kind == SelectAdventureModel.EVENT_FRIEND) 
			{
				//フレンドマップ
				
				//Analytics
				EasyAnalytics.Instance.sendView("Adventure_Friend_"+ s_model.GetNowMapNo() );
				
				//Event
				s_model.SetGoingAdventureMapInfo(11,"ともだちマップ\n" + title, string.Empty, 0);
				
				//事前フレンドマップ種別をセットしてから調査する
				s_model.SetFriendMapPlaceKind(s_model.GetFriendMapPlaceKind( s_model.GetNowMapNo() ) );
			}else if( event_kind ==  SelectAdventureModel.EVENT_NOT_FRIEND )
			{
				
				//ユーザーマップ
				EasyAnalytics.Instance.sendView("Adventure_User_"+ s_model.GetNowMapNo() );
				
				//Event
				s_model.SetGoingAdventureMapInfo(12,"ユーザーマップ\n" + title, user_name, user_request_id);
				
				//事前フレンドマップ種別をセットしてから調査する
				s_model.SetFriendMapPlaceKind(s_model.GetFriendMapPlaceKind( s_model.GetNowMapNo() ) );
			}

		}
		// Both events are sent for every category, after the category-specific view event.
		EasyAnalytics.Instance.sendEventWith("AdventurePet", "Kind", s_model.GetPlayPetKind().ToString(), 1,true );

		//ヒツジアニマルはAdventureプレイ時（マップ選択時）にカウントする
		EasyAnalytics.Instance.sendEventWith("AdventureAnimal","Kind",s_model.GetPlayOwnerKind().ToString(),1,true);
		
		// Time and all data are saved before activation, so the next scene starts from the reduced
		// food and the recorded map info.
		s_model.SaveNowTime();
		s_model.SaveAllData();
		
		// Releases the scene load held back in SelectAdventureResultController.
		ao.allowSceneActivation = true;
	}
	

	//友達マップ生成
	private void CreateFriendMap()
	{
		//タイトル変更
		Title.GetComponent<TitleObjectView>().SetEventTitle(SelectAdventureModel.EVENT_FRIEND);
		
		//ヘッダ文書き換え
		GameObject.Find(define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView>().SetNewsText(ReadXml.ReadHeadMessage(define.SCENE_ADVENTURE_SELECT_FRIEND));
		
		//Load画面表示
		GameObject Loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
		Loading.transform.localPosition = new Vector3(0, 0, -7);
		Loading.name = "Loading";
		

		// The list arrives in GetFriendPetListSuccess, which removes the "Loading" popup named
		// above.
		Client.GetInstance().GetAdventureSelectFriendList(s_model.GetUserId().ToString(), GetFriendPetListSuccess);
	}

	//ユーザーマップ生成
	private void CreateUserMap()
	{
		//タイトル変更
		Title.GetComponent<TitleObjectView>().SetEventTitle(SelectAdventureModel.EVENT_NOT_FRIEND);
		
		//ヘッダ文書き換え
		GameObject.Find(define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView>().SetNewsText(ReadXml.ReadHeadMessage(define.SCENE_ADVENTURE_SELECT_USER));
		
		//Load画面表示
		GameObject Loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
		Loading.transform.localPosition = new Vector3(0, 0, -7);
		Loading.name = "Loading";
		
		
		Client.GetInstance().GetAdventureSelectUserList(s_model.GetUserId().ToString(), GetUserPetListSuccess);
	}

	
	//友達ペット一覧取得成功
	void GetFriendPetListSuccess(IDictionary response)
	{
		//Load画面は破棄
		if(null != GameObject.Find("Loading").gameObject)
		{
			Destroy(GameObject.Find("Loading").gameObject);
		}
		
		//成否の確認
		if((string)response["status"] == "OK")
		{
			//取得成功
			List<object> list_data = response["friend_list"] as List<object>;
			
			//適当に表示オブジェクト作成
			int k = 0;
			// Each entry is a dictionary of strings; k counts only icons actually created and so
			// sets both the row position and the scroll length.
			foreach(object ranking_data in list_data)
			{
				var ranking_info_data = ranking_data as Dictionary<string, object>;

				//友達情報取得
				string user_id = (string)ranking_info_data["id"];
				//ユーザーID破損時は取得失敗
				if("0" == user_id)
				{
					//いったん抜ける
					return;
				}


				//マップ設定済みの場合ははじく
				string map_no = (string)ranking_info_data["pet_kind"];
				string name = (string)ranking_info_data["name"];
				string last_login_time = (string)ranking_info_data["login_time"];
				// Entries whose pet_kind has no FriendMapInfoData are skipped with continue, using
				// no row.
				FriendMapInfoData friend_data = s_model.GetFriendMapData( map_no );

				//nullでないかの判定
				if ( friend_data == null )
				{
					continue;
				}

				//マップ一覧表示ボタン
				GameObject fs = this.GetComponent <SelectAdventureObjectFactory>().CreateFriendStageImgObject();
				// The user id is parsed to int for the icon; clicks come back through
				// AdventureFriendConfirmController with the name, title and request id.
				fs.GetComponent<FriendStageIconObjectView>().SetFriendStageInfo( map_no, friend_data, s_model, name, last_login_time,int.Parse(user_id));
				fs.GetComponent<FriendStageIconObjectView>().btn_click = AdventureFriendConfirmController;
				fs.transform.name = map_no;
				fs.transform.parent = GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).transform;
				fs.transform.localPosition = new Vector3(28,-k*(115),-1.1f);
				
				k++;
			}
			
			
			//移動範囲を指定する
			int l = 0;
			
			// Same clamp: 3 friend maps give (3 - 2) * 115 = 115.
			if(k-2 < 0)
			{
				l = 0;
			}
			else
			{
				l = k-2;
			}
			
			//表示位置調整
			GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).GetComponent<StageIconParentObjectView>().SetScrollContentSize(l * 115);
			GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).GetComponent<StageIconParentObjectView>().ScrollObjec.GetComponent<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent(0);
		}else
		{
			//サーバエラーポップアップを表示
			GameObject se = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			se.transform.localPosition = new Vector3(0, 0, -7);
			
			return;
		}
	}

	//ユーザーペット一覧取得成功
	void GetUserPetListSuccess(IDictionary response)
	{
		//Load画面は破棄
		if(null != GameObject.Find("Loading").gameObject)
		{
			Destroy(GameObject.Find("Loading").gameObject);
		}
		
		//成否の確認
		if((string)response["status"] == "OK")
		{
			//取得成功
			List<object> list_data = response["friend_list"] as List<object>;
			
			//適当に表示オブジェクト作成
			int k = 0;
			foreach(object ranking_data in list_data)
			{
				// This loop matches the friend loop except that an id of "0" also shows a server
				// error popup before returning, while the friend version returns with no popup.
				var ranking_info_data = ranking_data as Dictionary<string, object>;
				
				//友達情報取得
				string user_id = (string)ranking_info_data["id"];
				//ユーザーID破損時は取得失敗
				if("0" == user_id)
				{
					//サーバエラーポップアップを表示
					GameObject se = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
					se.transform.localPosition = new Vector3(0, 0, -7);
					
					//いったん抜ける
					return;
				}

				string name = (string)ranking_info_data["name"];
				string map_no = (string)ranking_info_data["pet_kind"];
				string last_login_time = (string)ranking_info_data["login_time"];

				//マップ設定済みの場合ははじく
				FriendMapInfoData friend_data = s_model.GetFriendMapData( map_no );

				//nullでないかの判定
				if ( friend_data == null )
				{
					// Skipped entries use no row, as in the friend list.
					continue;
				}
				
				//マップ一覧表示ボタン
				GameObject fs = this.GetComponent <SelectAdventureObjectFactory>().CreateFriendStageImgObject();

				fs.GetComponent<FriendStageIconObjectView>().SetFriendStageInfo( map_no, friend_data, s_model, name, last_login_time,int.Parse(user_id));
				fs.GetComponent<FriendStageIconObjectView>().btn_click = AdventureFriendConfirmController;
				fs.transform.name = map_no;
				fs.transform.parent = GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).transform;
				fs.transform.localPosition = new Vector3(28,-k*(115),-1.1f);
				
				k++;
			}
			
			
			//移動範囲を指定する
			int l = 0;
			
			if(k-2 < 0)
			{
				l = 0;
			}
			else
			{
				l = k-2;
			}
			
			//表示位置調整
			GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).GetComponent<StageIconParentObjectView>().SetScrollContentSize(l * 115);
			GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).GetComponent<StageIconParentObjectView>().ScrollObjec.GetComponent<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent(0);
		}else
		{
			//サーバエラーポップアップを表示
			GameObject se = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			se.transform.localPosition = new Vector3(0, 0, -7);
			
			return;
		}
	}










	//カテゴリ切り替え
	private void CategoryController()
	{
		//ステージ一覧画面上ステージアイコンを削除して再生成
		GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).gameObject.BroadcastMessage("DestroyObject", SendMessageOptions.DontRequireReceiver);
		// Both columns are cleared, because switching category replaces the map icons as well as
		// the stages.
		GameObject.Find(define.SELECTADVENTURE_MAPICON_OBJECTNAME).gameObject.BroadcastMessage("DestroyObject", SendMessageOptions.DontRequireReceiver);

		//選択したマップの中身を生成
		if( s_model.GetStageCategoly() == SelectAdventureModel.CATEGORY_NORMAL )
		{
			//EventMapに移行
			s_model.SetStageCategoly(SelectAdventureModel.CATEGORY_EVENT);
			
			//該当マップの詳細生成
			CreateEventMap();
		}else
		{
			//普段のマップに戻る
			s_model.SetStageCategoly(SelectAdventureModel.CATEGORY_NORMAL);
			
			//adjustタイミングがないので、時間調整して表示
			StartCoroutine(AdjustCreateNormalMap());
		}
		
		//ボタンサイズ変更
		CategolySelectBtn.GetComponent<SelectCategolyBtnObjectView>().SetBtnSprite();
	}

	//一部のみ描画のため、ずらす
	IEnumerator AdjustCreateNormalMap()
	{
		// CreateNormalMap is delayed 0.3 seconds after the destroy broadcast; leaving the event or
		// user category goes back to normal through this path.
		yield return new WaitForSeconds(0.3f);

		CreateNormalMap();

	}


	//季節イベントの場合
	private void CreateEventPeriodMap()
	{
		//タイトル変更
		Title.GetComponent<TitleObjectView>().SetEventTitle(SelectAdventureModel.EVENT_EVENT);
		
		GameObject Loadingpop = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
		Loadingpop.transform.localPosition = new Vector3(0, 0, -7);
		Loadingpop.name = "Loading";
		
		// Results go to GetEventMapListSuccess, which stores every event map in the model and
		// builds its icons.
		Client.GetInstance().GetEventMapList( s_model.GetUserId().ToString(), GetEventMapListSuccess);
	}
	
	//残りマップ数取得後の処理
	void GetEventMapListSuccess(IDictionary response)
	{

		//Load画面は破棄
		if(null != GameObject.Find("Loading").gameObject)
		{
			Destroy(GameObject.Find("Loading").gameObject);
		}


		//成否の確認
		if((string)response["status"] == "OK")
		{
			//取得成功
			List<object> list_data = response["event_list"] as List<object>;
			
			int i = 0;
			foreach(object event_data in list_data)
			{
				var event_info_data = event_data as Dictionary<string, object>;
				
				//1面かもしれないので、情報としてセットしておく
				string map_no = (string)event_info_data["map_no"];
				// This local shadows the title field, so event titles are never stored in the
				// field used for friend and user labels.
				string title = (string)event_info_data["title"];
				string place_kind = (string)event_info_data["place_kind"];
				string limit_turn = (string)event_info_data["limit_turn"];
				// limit_turn, need_food and place_kind are parsed with int.Parse for the model but
				// passed as raw text to the icon for display.
				int limit = int.Parse(limit_turn);
				string need_food_text = (string)event_info_data["need_food"];
				int need_food = int.Parse(need_food_text);

				// Stored before building the icon so AdventureConfirmController and
				// CreateScneneController can look up this map's title and place kind later.
				s_model.SetEventMapData(map_no,title,limit,need_food,int.Parse(place_kind));
				
				//マップ一覧表示ボタン
				GameObject es = this.GetComponent <SelectAdventureObjectFactory>().CreateEventStageImgObject();
				es.GetComponent<EventStageIconObjectView>().SetEventStageInfo( map_no, place_kind, title, need_food_text, limit_turn, s_model );
				// Event stages use the normal confirmation path, so pet, food and mana checks
				// apply to them too.
				es.GetComponent<EventStageIconObjectView>().btn_click = AdventureConfirmController;
				es.transform.name = map_no;
				es.transform.parent = GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).transform;
				es.transform.localPosition = new Vector3(28,-i*(115),-1.1f);
				
				i++;
			}
			
			//移動範囲を指定する
			int j = 0;
			
			if(i-2 < 0)
			{
				j = 0;
			}
			else
			{
				j = i-2;
			}
			
			//表示位置調整
			GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).GetComponent<StageIconParentObjectView>().SetScrollContentSize(j * 115);
			GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).GetComponent<StageIconParentObjectView>().ScrollObjec.GetComponent<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent(0);
			
		}else
		{
			//サーバエラーポップアップを表示
			GameObject se = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			se.transform.localPosition = new Vector3(0, 0, -7);
			
			return;
		}
	}







	//TUTORIAL【Tutorial処理】
	//チュートリアルステージ表示用
	private void SetTutorialStageImage()
	{
		
		GameObject es = this.GetComponent <SelectAdventureObjectFactory>().CreateEventStageImgObject();

		//フレンドマップ情報
		es.GetComponent<EventStageIconObjectView>().SetTutorialStageInfo( "0_0_0", "1", "チュートリアル", "0", "5", s_model );
		// The tutorial stage uses its own handler, which skips the pet, food and mana checks.
		es.GetComponent<EventStageIconObjectView>().btn_click = AdventureConfirmTutorialController;
		
		es.transform.name = "0_0_0";
		es.transform.parent = GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).transform;
		es.transform.localPosition = new Vector3(28,0,-1.1f);
		
		//移動範囲を指定する
		int j = 0;
		// j stays 0, so the single tutorial row gives no scroll range.
		GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).GetComponent<StageIconParentObjectView>().SetScrollContentSize(j * 115);
		GameObject.Find(define.SELECTADVENTURE_STAGE_OBJECTNAME).GetComponent<StageIconParentObjectView>().ScrollObjec.GetComponent<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent(0);
	}
	
	//TUTORIAL決定時の挙動
	private void AdventureConfirmTutorialController( string map_no)
	{

		//決定したら、4の矢印を削除
		if(null != GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_SelectAdv_4"))
		{
			// The arrow object is removed only if it exists, so a repeated tap does nothing here.
			Destroy(GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_SelectAdv_4").gameObject);
		}

		s_soundManager.playSE(define.SE_BTN,0);

		//マップ情報セット
		s_model.SetSelectedMapNoAll(map_no);


		//ペットは非選択不可
		s_model.SetAdventureMap(map_no);
	
		//Yes/No選択肢決定用画面生成
		GameObject n = this.GetComponent <SelectAdventureObjectFactory>().CreateConfirmPopupObject();
		n.transform.localPosition = new Vector3(0,0,-4);
		// The tutorial reuses the standard confirmation popup, so Yes goes through the same
		// loading chain with map number "0_0_0".
		n.transform.parent = this.transform;
		
		//フレンドマップ用
		n.GetComponent<AdventureConfirmPopUpObjectView>().SetFriendContent(map_no, "チュートリアル\n");
		
		//ボタン選択用
		n.GetComponent<AdventureConfirmPopUpObjectView>().click_btn = SelectAdventureResultController;
	}

	//TUTORIAL初期化
	private void SetTutorialController()
	{
		//モデルの情報チュートリアルとして一度生成
		GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().SelectAdventureTutoriaiInit();
		
		//チュートリアルではステージを選択不可にする
		//一度画面生成
		CreateSelectedMap();
		
		//初期化として最大の番号をカーソル位置に設定
		SetSelectedIcon(s_model.GetNewestMapNo());
		
		//該当マップの詳細生成
		//チュートリアルステージ表示
		SetTutorialStageImage();
		
		//タイトル色付け
		Title.GetComponent<TitleObjectView>().SetEventTitle(SelectAdventureModel.EVENT_TUTORIAL);
		
		//マップ選択を不可にする(全体で)
		SetClickWork(this.CategolySelectBtn,false);
	}





	//回復を聞いた時のController
	private void FoodRecoveryController(bool selection, GameObject obj)
	{
		//削除後に二度と押せないように対応
		SetClickWork( obj.GetComponent<FoodRecoveryConfirmPopUpObjectView>().Yesbtn, false);
		
		// Same double-tap guard as in SelectAdventureResultController.
		SetClickWork( obj.GetComponent<FoodRecoveryConfirmPopUpObjectView>().Nobtn, false);
		
		Destroy(obj);
		
		if ( selection == true )
		{
			// One mana is spent per recovery: a value of 3 sends "2" to the server, and the result
			// is handled in UpdateFoodRecoveryManaSuccess.
			s_soundManager.playSE(define.SE_START,0);
			
			//ステータスの変更をDBに送る
			GameObject Loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
			Loading.transform.localPosition = new Vector3(0, 0, -7);
			Loading.name = "Loading";
			
			//回復によってマナを－１して、エサを回復させる
			int mana_num = s_model.GetMana() - 1;
			
			//DB処理
			Client.GetInstance().UpdateMana(s_model.GetUserId().ToString(), mana_num.ToString(), UpdateFoodRecoveryManaSuccess);

		}else
		{
			s_soundManager.playSE(define.SE_CANCEL,0);
		}
	}
	
	/// <summary>
	/// マナの値変更DB処理成功後のDB処理
	/// </summary>
	/// <param name="response">Response.</param>
	public void UpdateFoodRecoveryManaSuccess(IDictionary response)
	{
		
		//Load画面は破棄
		if(null != GameObject.Find("Loading").gameObject)
		{
			// On "NG" only the error popup appears; the model's mana and food stay as they were.
			Destroy(GameObject.Find("Loading").gameObject);
		}
		
		//失敗
		if((string)response["status"] == "NG")
		{
			GameObject se = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			se.transform.localPosition = new Vector3(0, 0, -7);
			return;
		}
		
		
		
		//変更後の情報を取得してXMLの変更
		string mana_num = (string)response["mana"];
		
		// The model takes the mana value the server returns, not the value computed locally in
		// FoodRecoveryController.
		int mana = int.Parse(mana_num);
		
		//DBとClientModelの変更後のマナの値をセット
		s_model.SetMana(mana);
		
		//エサの初回付与では、回復でエサを上限にするため、付与エサを2にする
		s_model.SetFoodMaxRecovery();
		
		//回復アナリティクスの送信
		EasyAnalytics.Instance.sendEventWith("FoodRecovery", "FoodRecovery", "Count", 1 ,true);
		
		// Recovery ends with an OK popup and does not start the adventure, so the player has to
		// tap the stage again to get the confirmation.
		GameObject fp = this.GetComponent <SelectAdventureObjectFactory>().CreatePetErrorPopUpObject();
		fp.transform.localPosition = new Vector3(0,0,-4);
		fp.transform.parent = this.transform;
		fp.GetComponent<OKPopUpObjectView>().SetText("餌を回復しました！");
		
		//マイページのエサとマナの値変更
		GameObject.Find(define.MYPAGE_COMMON_OBJECT_NAME).GetComponent<MypageCommonController>().SetFoodValue();
		
	}
}
