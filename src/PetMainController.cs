/*
 * Runs the pet main screen. Awake starts the page BGM and has the model correct the play pet and
 * favorite ids; Init then either hands off to a first-run tutorial or wires the button callbacks
 * and builds the play pet, its status board, the favorite icons and the mana text. Tapping a
 * favorite rebuilds the pet, status and icon frame from the updated model. Scene buttons record
 * which button was pressed and start SceneChangeAnim, and the CreateScneneController override
 * saves all data and asks MypageMainController for the matching screen. While a tutorial step is
 * active, some buttons are disabled or ignored.
 */
using UnityEngine;


public class PetMainController : CommonController {

		//ペットオブジェクト
		public GameObject PlayPet;
		//黒いボード
		public GameObject BlackBord;
		//お気に入りペット横スクロール
		public GameObject FavoritePet;
		//冒険選択ボタン
		public GameObject AdventureSelectBtn;
		//すべてのペットボタン
		public GameObject AllBtn;
		//お店ボタン
		public GameObject ShopBtn;
		//所持マナテキスト
		public GameObject ManaText;
		//チュートリアル
		public GameObject Tutorial;
		//モデルのインスタンス
		PetMainModel s_model;
		//再生ペットのオブジェクト
		GameObject PetObject;
		//お気に入りアイコンの所持
		GameObject SelectedIconObjct;
		/// <summary>
		/// Button id stored by ChangeSceneAnimation and read by CreateScneneController to pick the
		/// next screen, so it must be set before the scene change starts.
		/// </summary>
		int select_btn;
		SoundManager s_soundManager;
		
		//モデルのインスタンス
		void Awake(){
				// The model is fetched first because the two id checks below run through it.
				s_model = GetComponent<PetMainModel>();	
				//サウンドマネージャ生成&SE初期化
				s_soundManager = SoundManager.GetInstance();
				//サウンドマネージャ生成&公園BGMの再生
				s_soundManager.playBGM(define.BGM_MYPAGE);
				//所持しているものでたまごとして持っているペットがいれば再生ペットに変更
				s_model.CheckPlaypetId ();
				//所持しているもので不正なお気に入りペットを削除
				s_model.CheckFavoriteId ();
		}
		
		public void Start(){
				Init();
		}
		
		//初期化
		public void Init(){
				if (null != GameObject.Find (define.LOADING_OBJECT_NAME))
						Destroy (GameObject.Find (define.LOADING_OBJECT_NAME));

				GameObject.Find (define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView> ().SetNewsText (ReadXml.ReadHeadMessage (define.SCENE_PET_MAIN));

				// An empty player name sends the player to the registration tutorial: this object
				// and the common mypage object are hidden, and the method returns before any
				// button wiring or pet creation.
				if (string.Empty == s_model.GetPlyerName ()) {
						this.gameObject.SetActive (false);
						GameObject.Find (define.MYPAGE_COMMON_OBJECT_NAME).SetActive (false);
						GameObject tutorial = Instantiate (Resources.Load ("SceneLayer/Tutorial"), Vector3.zero, Quaternion.identity) as GameObject;
						tutorial.name = define.TUTORIAL_OBJECT_NAME;
						tutorial.GetComponent<TutorialMypageController> ().Init ();
						return;
				}

				// The first and adventure-end tutorial steps each start their own tutorial layer;
				// the common mypage buttons are enabled only in the else branch.
				if (false == s_model.GetTutorialClearFlg () && TutorialMypageModel.TUTORIAL_FIRST == s_model.GetTutorialNo ()) {
						EasyAnalytics.Instance.sendView ("Tutorial_RegisterUserAfter");
						SetTutorialController ();
				} else if (false == s_model.GetTutorialClearFlg () && TutorialMypageModel.TUTORIAL_ADVENTURE_END == s_model.GetTutorialNo ()) {
						EasyAnalytics.Instance.sendView ("Tutorial_AdventureEnd");
						s_model.SetTutrialDiceSkill ();
						TutorialAdventureEndController ();
				} else {
						EasyAnalytics.Instance.sendView ("Scene_PetMain");
						GameObject.Find (define.MYPAGE_COMMON_OBJECT_NAME).GetComponent<MypageCommonController> ().EnableMypageBtn ();
				}

				// Init can run again on an already built screen, so objects left from an earlier
				// run are destroyed first.
				if (null != PetObject)
						Destroy (PetObject);
				PetObject = null;

				if (null != SelectedIconObjct)
						Destroy (SelectedIconObjct);
				SelectedIconObjct = null;

				//モデルデータ
				s_model.SetScene (define.SCENE_PET_MAIN);
				//お気に入りオブジェクトイベント設定
				FavoritePet.GetComponent<FavoriteParentObjectView> ().enable_btn = SetClickWork;
				// The favorite view reports the tapped slot position to ChangePetController.
				FavoritePet.GetComponent<FavoriteParentObjectView> ().pushed_btn = ChangePetController;
				//冒険選択ボタン
				AdventureSelectBtn.GetComponent<AdventureSelectBtnObjectView> ().click_btn = ChangeSceneAnimation;
				//ショップボタン
				ShopBtn.GetComponent<ShopBtnObjectView> ().click_btn = CreateShopController;
				//すべてのペットボタン
				AllBtn.GetComponent<AllBtnObjectView> ().click_btn = ChangeSceneAnimation;
				//再生ペット詳細ボタン
				PlayPet.GetComponent<PetDetaiBtnObjectView> ().click_btn = ChangeSceneAnimation;

				// The favorite scroll is reset to its start without raising scroll events.
				GameObject.Find (define.PETMAIN_FAVORITE_SCROLLNAME).GetComponent<tk2dUIScrollableArea> ().SetScrollPercentWithoutEvent (0.0f);
				
				//再生ペットの生成
				CreatePlayPet();
				//再生ペットの情報をセット
				SetPlayPetStatus();
				//お気に入りペットアイコンのセット
				SetFavoritePetIcon();
				//冒険ボタンの有効化
				SetClickWork(AdventureSelectBtn,true);
				//所持マナの設定
				ManaText.GetComponent<tk2dTextMesh> ().text = s_model.GetMana ().ToString ();
				ManaText.GetComponent<tk2dTextMesh> ().Commit ();

		}



		///////////////INIT/////////////////
		
		void CreatePlayPet(){
				if (null != PetObject) {
						Destroy (PetObject);
						PetObject = null;
				}
				// A kind equal to define.ERAGO is shown as define.KINGUBIBIRI, and the model's
				// CheckKINGUBIBIRIBug is called for that case.
				int petKind = s_model.GetPetKindByUniqueID (s_model.GetPlayPetUniqueID ());
				if (petKind == define.ERAGO) {
						petKind = define.KINGUBIBIRI;
						s_model.CheckKINGUBIBIRIBug ();
				}

				// The factory's object is placed under PlayPet, offset to (5, -50) and shown at
				// half scale.
				PetObject = GameObject.Find (define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory> ().GetCharaObject (petKind);
				PetObject.transform.parent = PlayPet.transform;
				PetObject.transform.localPosition = new Vector3 (5.0f, -50.0f, 0.0f);
				PetObject.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		}
		
		//再生ペットの情報をセット
		void SetPlayPetStatus(){
				BlackBord.GetComponent<PetBlackBordObjectView>().SetPetStatus();
		}
		
		//お気に入りペットアイコンのセット
		void SetFavoritePetIcon(){
				FavoritePet.GetComponent<FavoriteParentObjectView>().SetFavoritePetIcon();
				FavoritePet.GetComponent<FavoriteParentObjectView>().OnScroll();	//UIScrollEventの初期化

				//再生ペットのiconにオブジェクトを生成
				int favoritePosition = s_model.GetPlayPetFavorotePosition();

				if(null != SelectedIconObjct)	{
						Destroy(SelectedIconObjct);
						SelectedIconObjct = null;
				}
				// The frame goes into the slot named by the favorite prefix plus the position,
				// e.g. position 2 gives a name ending in "2"; if no such slot is found, the frame
				// stays unparented.
				SelectedIconObjct = GameObject.Find(define.PET_MAIN_OBJECT_NAME).GetComponent<PetMainObjectFactory>().CreatePlayPetFrameObject();
				GameObject selectedIconSlotObject = GameObject.Find(define.PETMAIN_FAVORITE_OBJECTNAME+favoritePosition.ToString());

				if(null != selectedIconSlotObject)	{
						SelectedIconObjct.transform.parent = selectedIconSlotObject.transform;
						SelectedIconObjct.transform.localPosition = new Vector3(0.0f,0.0f,-2.0f);
				}
		}
		
		///////////////BTN EVENT///////////////
		
		//おきにいりペットのカーソルを上下に動かす
		void ChangePetController(int position){
				s_soundManager.playSE(define.SE_BTN, 0.0f) ;
				// The model is updated before rebuilding, because CreatePlayPet and
				// SetFavoritePetIcon read the play pet from it.
				s_model.SetPlayPetByFavorite(position);
				CreatePlayPet();
				SetPlayPetStatus();
				SetFavoritePetIcon();
		}
		
		//コンテンツシーンへのアニメーション設定
		void ChangeSceneAnimation(int btn){
				// During the adventure-end tutorial only BTN_DETAIL passes; any other id returns
				// with no sound and no scene change.
				if (false == s_model.GetTutorialClearFlg () && TutorialMypageModel.TUTORIAL_ADVENTURE_END == s_model.GetTutorialNo ()) {
						if (PetMainModel.BTN_DETAIL != btn) {
								return;
						}
				}
				s_soundManager.playSE (define.SE_BTN_LONG, 0.0f);
				select_btn = btn;
				SceneChangeAnim ();
		}
		
		override public void CreateScneneController(){
				// All data is saved before the next screen is shown.
				s_model.SaveAllData ();
				//念のためだけど初めの矢印は消しとく
				if (false == s_model.GetTutorialClearFlg () && TutorialMypageModel.TUTORIAL_FIRST == s_model.GetTutorialNo ()) {
						if (null != GameObject.Find (define.TUTORIAL_OBJECT_NAME + "/Tutorial_Myapge_3"))
								Destroy (GameObject.Find (define.TUTORIAL_OBJECT_NAME + "/Tutorial_Myapge_3").gameObject);
				}
				//押したボタンのシーン生成 
				if (select_btn == PetMainModel.BTN_DETAIL) {
						GameObject.Find (define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController> ().DisplayPetDetail ();
				} else if (select_btn == PetMainModel.BTN_FARM) {
						GameObject.Find (define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController> ().DisplayFarm ();
				} else if (select_btn == PetMainModel.BTN_SELECT_ADVENTURE) {
						GameObject.Find (define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController> ().DisplaySelectAdventure ();
				}

		}


		private void CreateShopController() {
				// The shop layer is named SHOP_MAIN_OBJECT_NAME so that other code can find it
				// with GameObject.Find.
				GameObject shop = Instantiate( Resources.Load( "SceneLayer/Shop" ), Vector3.zero, Quaternion.identity ) as GameObject;
				shop.name = define.SHOP_MAIN_OBJECT_NAME;
				shop.GetComponent<ShopController> ().Init ();
		}

		private void SetTutorialController(){
				GameObject tutorial = Instantiate (Resources.Load ("SceneLayer/Tutorial"), Vector3.zero, Quaternion.identity) as GameObject;
				tutorial.name = define.TUTORIAL_OBJECT_NAME;
				tutorial.GetComponent<TutorialMypageController> ().MypageTutoriaiInit ();
				// In the first tutorial step, pet detail, all pets and shop are disabled, while
				// Init later enables the adventure button.
				SetClickWork (PlayPet, false);
				SetClickWork (AllBtn, false);
				SetClickWork (ShopBtn, false);
		}

		private void TutorialAdventureEndController(){
				GameObject tutorial = Instantiate (Resources.Load ("SceneLayer/Tutorial"), Vector3.zero, Quaternion.identity) as GameObject;
				tutorial.name = define.TUTORIAL_OBJECT_NAME;
				tutorial.GetComponent<TutorialMypageController> ().Evolution1TutorialInit ();
				// PlayPet stays clickable here, matching the detail-only filter in
				// ChangeSceneAnimation.
				SetClickWork (AllBtn, false);
				SetClickWork (ShopBtn, false);
	}

}
