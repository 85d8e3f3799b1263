/*
 * Runs the farm screen, where the player puts owned pets into favourite slots. Init wires the sort
 * button and the favourite row and selects slot 1; after 0.2 seconds it builds the scrolling grid
 * of pet icons in the model's current sort order. Tapping a grid icon puts that pet into the
 * selected slot. A long press opens a detail popup, from which the pet can be released after a
 * yes/no confirmation. Every change goes through FarmModel, and the grid is destroyed and rebuilt
 * afterwards so the greyed-out favourites stay in step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FarmController : CommonController {

	// お気に入りペットの並び
	public GameObject FavoritePetObject;
	// 農場の最大数
	public GameObject MaxPet;
	// 所持しているペットの数
	public GameObject HasPet;
	// 並び替えボタン
	public GameObject SortBtn;
	// ペットアイコンを並べる親オブジェクト
	public GameObject PetIcon;
	// ペットアイコンのスクロール
	public GameObject PetScroll;

	private FarmModel s_model;
	// 選択中のお気に入り枠
	private GameObject PlayPetFrame;
	private SoundManager s_soundManager;

	void Awake ()	{
		s_model = GetComponent<FarmModel>();
		s_soundManager = SoundManager.GetInstance();
	}

	private void Start () {
	}

	public void Init()	{
		s_model.SetScene( define.SCENE_FARM );
		EasyAnalytics.Instance.sendView ("Scene_Farm") ;
		// Tips open only when the model returns false for this scene.
		if( !s_model.GetTipsData( define.SCENE_FARM ) ){
			DisplayTips();
		}

		GameObject.Find( define.HEAD_TEXT_OBJECTNAME ).GetComponent<MypageHeadNewsObjectView>().SetNewsText( ReadXml.ReadHeadMessage( define.SCENE_FARM ) );
		PetScroll.GetComponent<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent (0);

		// 並び替えボタンの設定
		SortBtn.GetComponent<PetSortObjectView>().func = new PetSortObjectView.funcDelegate( ChangeSortController );
		SortBtn.GetComponent<PetSortObjectView>().SetSortBtnIcon( s_model );

		SetFavoritePeticon();
		// Slot 1 starts selected, so a grid tap always has a target slot.
		SetSelectedIcon( 1 );
		// Old icons are told to remove themselves before the grid is rebuilt. Icons without a
		// receiver are skipped.
		PetIcon.BroadcastMessage( "DestroyIcon", SendMessageOptions.DontRequireReceiver );
		StartCoroutine( AdjustCreateIcon() );
		SetHasPetController();
	}

	private IEnumerator AdjustCreateIcon(){
		yield return new WaitForSeconds(0.2f);
		SetAllPeticon();
	}

	// 所持数と最大数の表示
	private void SetHasPetController(){
		MaxPet.GetComponent<tk2dTextMesh>().text = "/"+s_model.GetFarmMax().ToString();
		MaxPet.GetComponent<tk2dTextMesh>().Commit();
		HasPet.GetComponent<tk2dTextMesh>().text = s_model.GetPetHasCount().ToString();
		HasPet.GetComponent<tk2dTextMesh>().Commit();
	}

	// お気に入りペットアイコンのセット
	private void SetFavoritePeticon ()	{
		FavoritePetObject.GetComponent<SetFavoriteParentObjectView>().enable_btn = new SetFavoriteParentObjectView.funcUnableDelegate( SetClickWork );
		FavoritePetObject.GetComponent<SetFavoriteParentObjectView>().pushed_btn = new SetFavoriteParentObjectView.funcDelegate( ChangeFavoritePetController );
		FavoritePetObject.GetComponent<SetFavoriteParentObjectView>().SetFavoritePetIcon ();
		FavoritePetObject.GetComponent<SetFavoriteParentObjectView>().long_push = new SetFavoriteParentObjectView.funcDelegate( DisplayDetailController );
	}

	private void ChangeFavoritePetController ( int position ){
		SetSelectedIcon( position );
	}

	// お気に入り枠の選択
	private void SetSelectedIcon( int position ){
		s_soundManager.playSE( define.SE_BTN, 0 );
		// The selected pet is whatever unique id sits in that slot. ChangePetController later
		// compares this id against the play pet.
		s_model.SetSelectPetNo( s_model.GetFavoritePetUniqueIDByFavoritePlace( position ) );
		s_model.SetSelectPetPosition( position );

		// Only one frame exists at a time. The old one is destroyed before a new one is parented
		// under the slot's "Icon_<position>" child.
		if( null != PlayPetFrame ){
			UnityEngine.Object.Destroy( PlayPetFrame );
			PlayPetFrame = null;
		}
		PlayPetFrame = GetComponent<FarmObjectFactory>().CreatePlayPetFrameObject();
		PlayPetFrame.transform.parent = FavoritePetObject.transform.Find( "Icon_"+position.ToString() );
		PlayPetFrame.transform.localPosition = new Vector3 ( 0, 0, -2 );
	}

	// 並び順に合わせて全てのペットアイコンを並べる
	private void SetAllPeticon(){
		Dictionary<int,int> all_data;
		// The sort kind picks which id-to-value map supplies the order. Any value other than
		// SORT_KIND or SORT_LV falls through to obtaining order.
		if( FarmModel.SORT_KIND == s_model.GetSortKind() ){
			all_data = s_model.GetSortKindPetData();
		}else if( FarmModel.SORT_LV == s_model.GetSortKind() ){
			all_data = s_model.GetSortLvPetData();
		}else{
			all_data = s_model.GetSortObtainingPetData();
		}
		int i = 0;

		foreach( int u_id in all_data.Keys ){
			GameObject pet_icon = GetComponent<FarmObjectFactory>().CreatePetIconObject();
			pet_icon.GetComponent<PetIconObjectView>().SetUniqueID( u_id );
			pet_icon.GetComponent<PetIconObjectView>().SetPetIcon( all_data[u_id], s_model.GetPetLv( u_id ) );
			pet_icon.GetComponent<PetIconObjectView>().pushed_btn = new PetIconObjectView.funcDelegate( ChangePetController );
			pet_icon.GetComponent<PetIconObjectView>().long_pushed_btn = new PetIconObjectView.funcDelegate( DisplayDetailController );
			pet_icon.transform.parent = PetIcon.transform;
			// Icons sit in four columns, 115 units apart. For example, the sixth icon (i 5) lands
			// at column 1, row 1: (-95, -185).
			pet_icon.transform.localPosition = new Vector3( -210 + 115*(i%4), -70 + -115*(i/4), -1 );
			pet_icon.transform.name = u_id.ToString();
			// お気に入りのペットは選べない
			if( s_model.HasFavoritePet( u_id ) ){
				GameObject black_icon = GetComponent<FarmObjectFactory>().CreateBlackIconObject();
				black_icon.transform.parent = pet_icon.transform;
				black_icon.transform.localPosition = new Vector3 ( 0,0,-0.2f );
				SetClickWork( pet_icon,false );
			}
			i++;
		}
		// The height covers the number of rows, rounded up. 5 icons give 60 + 115 * 2 = 290; no
		// icons give 60.
		PetIcon.GetComponent<IconParentObjectView>().SetScrollContentSize( 60 + 115*((i+3)/4) );
	}

	// 並び替え
	private void ChangeSortController(){
		// The model changes its own sort kind. The button icon, scroll position and grid are then
		// refreshed to match.
		s_model.SetSortKind();
		SortBtn.GetComponent<PetSortObjectView>().SetSortBtnIcon( s_model );
		PetScroll.GetComponent<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent (0);
		PetIcon.BroadcastMessage( "DestroyIcon", SendMessageOptions.DontRequireReceiver );
		SetAllPeticon();
	}

	// 選択中のお気に入り枠にペットをセット
	private void ChangePetController( int u_id ){
		s_soundManager.playSE( define.SE_BTN, 0 );
		// The pet being replaced is read before the slot is overwritten.
		int DestroyPetNo = s_model.GetSelectPetNo();
		s_model.SetFavoritePet( s_model.GetSelectPetPosition(), u_id );
		FavoritePetObject.GetComponent<SetFavoriteParentObjectView>().ChangePetIcon( s_model.GetSelectPetPosition(), u_id );
		s_model.SetSelectPetNo ( u_id );

		// 再生ペットを外した場合は入れ替えたペットを再生ペットに
		if( s_model.GetPlayPetUniqueID() == DestroyPetNo ){
			s_model.SetPlayPetByUniqueID( u_id );
		}

		// The grid is rebuilt so the new favourite is greyed out and the replaced pet becomes
		// tappable again.
		PetIcon.BroadcastMessage( "DestroyIcon", SendMessageOptions.DontRequireReceiver );
		SetAllPeticon();
	}

	// ペットの詳細ポップアップ表示
	private void DisplayDetailController( int u_id ){
		// 空のお気に入り枠( u_id 0 )は何も開かない
		if( -1 == s_model.GetPetKindByUniqueID( u_id ) ){
			return;
		}
		s_soundManager.playSE( define.SE_BTN, 0 );
		GameObject popup = GetComponent<FarmObjectFactory>().CreateDetailPopUpObject();
		popup.transform.parent = transform;
		// The kind is looked up from the unique id and selects both the status text and the
		// character shown.
		int kind = s_model.GetPetKindByUniqueID( u_id );
		CharaXmlStatusData status = s_model.GetPetDataInKind( kind );
		popup.GetComponent<FarmDetailPopUpObjectView>().SetDetailData( status.name, status.discription, u_id, s_model.IsFavoritePet( u_id ) );
		GameObject chara = GameObject.Find( define.MANAGER_OBJECT_NAME ).GetComponent<CharaObjectFactory>().GetCharaObject( kind );
		popup.GetComponent<FarmDetailPopUpObjectView>().SetCharaSS( chara );
		popup.GetComponent<FarmDetailPopUpObjectView>().click_btn = new FarmDetailPopUpObjectView.funcDelegate ( UndisplayPopUp );
		// A release request from the popup leads to the confirmation in ReleaseController.
		popup.GetComponent<FarmDetailPopUpObjectView>().release_btn = new FarmDetailPopUpObjectView.funcDelegate2 ( ReleaseController );
		popup.GetComponent<FarmDetailPopUpObjectView>().DisplayAnim();
	}

	private void UndisplayPopUp( GameObject obj ){
		s_soundManager.playSE( define.SE_BTN, 0 );
		UnityEngine.Object.Destroy( obj );
	}

	// 逃がすかどうかの確認ポップアップ表示
	private void ReleaseController( int u_id ){
		s_soundManager.playSE( define.SE_POPUP, 0 );
		GameObject popup = GetComponent<FarmObjectFactory>().CreateReleasePopUpObject();
		popup.transform.parent = transform;
		popup.transform.localPosition = new Vector3( 0, 0, -10 );
		popup.GetComponent<PetReleasePopUpObjectView>().SetPopUpBtn( u_id );
		popup.GetComponent<PetReleasePopUpObjectView>().click_btn = new PetReleasePopUpObjectView.funcDelegate( SelectReleaseController );
	}

	// 逃がす確認で、はい・いいえを選んだ時
	private void SelectReleaseController( bool selection, GameObject obj, int u_id ){
		// Both buttons lose their colliders first, because Destroy takes effect only at the end of
		// the frame. This stops a second tap from landing before then.
		SetClickWork( obj.GetComponent<PetReleasePopUpObjectView>().Yesbtn, false );
		SetClickWork( obj.GetComponent<PetReleasePopUpObjectView>().Nobtn, false );
		UnityEngine.Object.Destroy( obj );

		// いいえ、またはお気に入りのペットは逃がさない
		if( !selection || s_model.IsFavoritePet( u_id ) ){
			s_soundManager.playSE( define.SE_CANCEL, 0 );
			return;
		}

		s_soundManager.playSE( define.SE_BTN, 0 );
		// The name is looked up before ReleasePet, while the pet still exists, for the message
		// below.
		string name = s_model.GetPetName( s_model.GetPetKindByUniqueID( u_id ) );
		s_model.ReleasePet( u_id );
		// All model data is saved right after the release.
		s_model.SaveAllData();

		GameObject popup = GetComponent<FarmObjectFactory>().CreateOKPopUpObject();
		popup.GetComponent<OKPopUpObjectView>().SetText( name+"を逃がしました" );
		popup.transform.parent = transform;
		popup.transform.localPosition = new Vector3( 0, 0, -10 );

		// The grid and the owned count are redrawn so the released pet disappears.
		PetIcon.BroadcastMessage( "DestroyIcon", SendMessageOptions.DontRequireReceiver );
		SetAllPeticon();
		SetHasPetController();
	}
}
