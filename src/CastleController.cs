/*
 * Shows two collection books, one for pets and one for monsters, paged twelve icons at a time in a
 * 4 by 3 grid. Init wires the index and arrow buttons, opens the pet book at page 0, and may start
 * a one-time completion message. book_kind and now_page are the shared state: SetBook resets them,
 * ChangePageController moves now_page, and SetPage rebuilds every icon from both. Known entries
 * open a detail popup and unknown ones show a question icon. The completion message is stepped
 * through with text_no until the model returns null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CastleController : CommonController {

	// 1ページに表示するアイコンの数
	private const int PAGE_ICON_COUNT = 12;

	// ペット・モンスター切り替えのインデックスボタン
	public GameObject BookIndexBtn;
	// ページ送りの矢印
	public GameObject BookArrow;
	// 案内テキスト
	public GameObject CastleNavi;
	// アイコンを並べる親オブジェクト
	public GameObject BookIcon;

	private CastleModel s_model;
	// サウンドマネージャ
	private SoundManager s_soundManager;
	// 表示中の図鑑( CastleModel.BTN_PET / BTN_ENEMY )
	private int book_kind;
	// 表示中のページ
	private int now_page;
	// コンプリート文章
	private GameObject CompleteTextObject;
	/// <summary>
	/// Index of the completion text being shown. It goes up by one on each touch.
	/// </summary>
	private int text_no;

	void Awake() {
		s_model = GetComponent<CastleModel>();
		s_soundManager = SoundManager.GetInstance();
	}

	public void Init() {
		EasyAnalytics.Instance.sendView("Scene_Castle");

		//ボタンオブジェクト達にデリゲートの渡し
		BookIndexBtn.GetComponent<BookIndexBtnObjectView>().click_btn = new BookIndexBtnObjectView.funcDelegate(ChangeBookController);
		// The arrow's delegate receives a page offset, which ChangePageController adds to
		// now_page.
		BookArrow.GetComponent<BookArrowObjectView>().click_btn = new BookArrowObjectView.funcDelegate(ChangePageController);

		//最初はペットの図鑑
		SetBook(CastleModel.BTN_PET);

		//両方の図鑑がそろったら一度だけコンプリート文章を表示
		if(!s_model.GetCompleteFlg() && IsComplete()) {
			// Runs after the pet book is drawn, so the message appears over it. The saved flag
			// stops it from ever appearing again.
			DisplayCompleteText();
		}
	}

	// インデックスボタンで図鑑を切り替え
	private void ChangeBookController(int tab_kind) {
		s_soundManager.playSE(define.SE_BTN, 0f);
		SetBook(tab_kind);
	}

	// 図鑑の表示( 1ページ目から )
	private void SetBook(int tab_kind) {
		// Switching books always returns to page 0.
		book_kind = tab_kind;
		now_page = 0;

		if(CastleModel.BTN_PET == book_kind) {
			s_model.SetScene(define.SCENE_CASTLE_PET);
			GameObject.Find(define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView>().SetNewsText(ReadXml.ReadHeadMessage(define.SCENE_CASTLE_PET));
			CastleNavi.GetComponent<CastleNaviObjectView>().SetPetText();
		}else {
			s_model.SetScene(define.SCENE_CASTLE_ENEMY);
			GameObject.Find(define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView>().SetNewsText(ReadXml.ReadHeadMessage(define.SCENE_CASTLE_ENEMY));
			CastleNavi.GetComponent<CastleNaviObjectView>().SetEnemyText();
		}

		SetPage();
	}

	// 矢印でページ送り
	private void ChangePageController(int page_add) {
		int page = now_page + page_add;

		//最初と最後のページより先へは進まない
		if(page < 0 || GetMaxPage() < page) {
			// Pages run from 0 to GetMaxPage inclusive. A tap outside that range does nothing and
			// plays no sound.
			return;
		}

		s_soundManager.playSE(define.SE_BTN, 0f);
		now_page = page;
		SetPage();
	}

	// 表示中の図鑑の最後のページ
	private int GetMaxPage() {
		if(CastleModel.BTN_PET == book_kind) {
			return s_model.GetMaxPetPage();
		}
		return s_model.GetMaxEnemyPage();
	}

	// 現在のページのアイコンを並べる
	private void SetPage() {

		//表示中のアイコンを破棄
		foreach(Transform child in BookIcon.transform) {
			// Unity's Destroy takes effect at the end of the frame, so the old icons disappear
			// after the new ones have been added.
			Destroy(child.gameObject);
		}

		Dictionary<int,int> book_data;
		if(CastleModel.BTN_PET == book_kind) {
			book_data = s_model.GetOfficerPetData();
		}else {
			book_data = s_model.GetDefeatEnemyData();
		}

		int i = 0;
		foreach(int kind in book_data.Keys) {

			//このページ以外は飛ばす
			if(i < now_page * PAGE_ICON_COUNT || (now_page + 1) * PAGE_ICON_COUNT <= i) {
				// i counts every entry, including those on other pages, so placement follows the
				// dictionary's enumeration order.
				i++;
				continue;
			}

			GameObject icon;
			if(IsKnown(kind)) {
				icon = GetComponent<CastleObjectFactory>().CreatePetIconObject();
				icon.GetComponent<OfficerPetIconObjectView>().SetIconSprite(kind, book_data[kind]);
				icon.GetComponent<OfficerPetIconObjectView>().click_btn = new OfficerPetIconObjectView.funcDelegate(DisplayDetailController);
			}else {
				//まだわからないものは???
				icon = GetComponent<CastleObjectFactory>().CreateQuestionIconObject();
			}

			// place is the slot within the page on a grid 4 wide. Entry 17 on page 1 gets place 5,
			// which is column 1, row 1, at position (-60, 0).
			int place = i % PAGE_ICON_COUNT;
			icon.transform.parent = BookIcon.transform;
			icon.transform.localPosition = new Vector3(-180 + 120 * (place % 4), 120 + -120 * (place / 4), -1);
			// The icon is named after its kind number.
			icon.transform.name = kind.ToString();
			i++;
		}

		BookArrow.GetComponent<BookArrowObjectView>().SetArrow(now_page, GetMaxPage());
	}

	// アイコンを表示するか( ペットは手に入れたことがある、モンスターは戦ったことがある )
	private bool IsKnown(int kind) {
		if(CastleModel.BTN_PET == book_kind) {
			// Any pet count other than -1 counts as known, so a count of 0 still shows the icon.
			return -1 != s_model.GetOfficerPetCount(kind);
		}
		// A monster is shown only when its count is positive and IsPetChara returns true for its
		// kind.
		return 0 < s_model.GetCastleEnemyDataCount(kind) && s_model.IsPetChara(kind);
	}

	// 詳細ポップアップ表示
	private void DisplayDetailController(int kind) {
		s_soundManager.playSE(define.SE_BTN, 0f);

		GameObject popup = GetComponent<CastleObjectFactory>().CreateDetailPopUpObject();
		popup.transform.parent = transform;
		popup.transform.localPosition = new Vector3(0, 0, -5);

		if(CastleModel.BTN_PET == book_kind) {
			// Pet text is read by the key Pet_ followed by the kind, for example Pet_3 for kind 3.
			CharaXmlStatusData status = ReadXml.CreatePetStatusData("Pet_" + kind.ToString(), kind);
			popup.GetComponent<DetailPopUpObjectView>().SetDetailData(status.name, status.discription, s_model.GetOfficerPetCount(kind), book_kind);
		}else {
			BattleEnemyStatusData enemy = s_model.GetEnemyDataInKind(kind);
			popup.GetComponent<DetailPopUpObjectView>().SetDetailData(enemy.Name, enemy.discription, s_model.GetCastleEnemyDataCount(kind), book_kind);
		}

		GameObject chara = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().GetCharaObject(kind);
		popup.GetComponent<DetailPopUpObjectView>().SetCharaSS(chara);
		popup.GetComponent<DetailPopUpObjectView>().click_btn = new DetailPopUpObjectView.funcDelegate(UndisplayPopUp);
		popup.GetComponent<DetailPopUpObjectView>().DisplayAnim();
	}

	// 詳細ポップアップを閉じる
	private void UndisplayPopUp(GameObject obj) {
		s_soundManager.playSE(define.SE_BTN, 0f);
		Destroy(obj);
	}

	// ペットを全種類仕官させ、モンスターを全種類倒したか
	private bool IsComplete() {
		// Complete only when both the pet kinds and the monster kinds match their totals.
		return s_model.GetOfficerPetKindCount() == s_model.GetAllPetKindCount()
			&& s_model.GetDefeatEnemytKindCount() == s_model.GetAllEnemyKindCount();
	}

	// コンプリート文章の表示開始
	private void DisplayCompleteText() {

		//一度だけ表示するのでここで記録
		s_model.SetCompleteFlg();
		// Saving before the message appears keeps it one-time, even if the screen is left partway
		// through.
		s_model.SaveAllData();

		CompleteTextObject = GetComponent<CastleObjectFactory>().CreateCompleteAnimObject();
		CompleteTextObject.transform.parent = transform;
		CompleteTextObject.transform.localPosition = new Vector3(0, 0, -5);
		// touch_display moves to the next text, and touch_complete_display closes the message.
		CompleteTextObject.GetComponent<CompleteTextObjectView>().touch_display = new CompleteTextObjectView.funcDelegate(NextCompleteTextController);
		CompleteTextObject.GetComponent<CompleteTextObjectView>().touch_complete_display = new CompleteTextObjectView.funcDelegate(UndisplayCompleteText);

		text_no = 0;
		SetCompleteText(text_no);
	}

	// コンプリート文章を次へ
	private void NextCompleteTextController() {
		text_no++;
		SetCompleteText(text_no);
	}

	private void SetCompleteText(int text_no) {
		string text = s_model.GetText(text_no);

		// A null text means the list has run out.
		if(null == text) {
			//最後まで読んだら消す
			UndisplayCompleteText();
		}else if("Sprite" == text) {
			//コンプリートの絵を出して、おねがい文章に変更
			GameObject complete_sprite = GetComponent<CastleObjectFactory>().CreateCompleteSpriteObject();
			complete_sprite.transform.parent = CompleteTextObject.transform;
			complete_sprite.transform.localPosition = new Vector3(0, 120, -1);
			CompleteTextObject.GetComponent<CompleteTextObjectView>().ChangeTextBase();
			// The Sprite entry is never shown as text. After the picture is added, it moves
			// straight on to the next entry.
			NextCompleteTextController();
		}else {
			CompleteTextObject.GetComponent<CompleteTextObjectView>().SetText(text);
		}
	}

	// コンプリート文章を消す
	private void UndisplayCompleteText() {
		Destroy(CompleteTextObject);
		// Nulled after the destroy, since the field holds only the message that is currently open.
		CompleteTextObject = null;
		s_soundManager.playSE(define.SE_CANCEL, 0f);
	}
}
