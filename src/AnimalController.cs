/*
 * Drives the animal screen: a row of favorite-animal slots, a scrollable grid of every owned
 * animal, and an owned/max count display, with view callbacks wired back into this controller's
 * handlers. Awake caches the AnimalModel and SoundManager before Init, the entry point, uses them.
 * Selecting a slot stores its position and animal number in the model and moves a frame marker
 * onto that slot. Tapping a grid icon then puts that animal into the selected slot and rebuilds
 * the grid. A long press on a slot or an icon opens a detail pop-up, and its close button destroys
 * it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using JsonFx;

public class AnimalController : CommonController {

	public GameObject FavoriteAnimalObject;
	public GameObject MaxAnimal;
	public GameObject HasAnimal;

	private AnimalModel s_model;
	private GameObject PlayAnimalFrame;
	private SoundManager s_soundManager;
	
	// Use this for initialization
	
	void Awake ()	{
		s_model = GetComponent<AnimalModel>();
		s_soundManager = SoundManager.GetInstance();
	}
	
	private void Start () {
	}
	
	public void Init()	{
		s_model.SetScene( define.SCENE_ANIMAL );
		EasyAnalytics.Instance.sendView ("Scene_Animal") ;
		if( !s_model.GetTipsData( define.SCENE_ANIMAL ) ){
			DisplayTips();
		}
		
		GameObject.Find( define.HEAD_TEXT_OBJECTNAME ).GetComponent<MypageHeadNewsObjectView>().SetNewsText( ReadXml.ReadHeadMessage( define.SCENE_ANIMAL ) );
		// Resets the pet list to the top without raising scroll events.
		GameObject.Find( define.ANIMAL_PET_SCROLLNAME ).GetComponent<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent (0);
		SetFavoriteAnimalicon();
		// Slot 1 is selected by default, which also plays the button sound.
		SetSelectedIcon( 1 );
		// Old icons are told to remove themselves, and the new grid is built 0.2 seconds later by
		// AdjustCreateIcon rather than here.
		GameObject.Find( define.ANIMAL_PET_ICON_OBJECTNAME ).BroadcastMessage( "DestroyIcon", SendMessageOptions.DontRequireReceiver );
		StartCoroutine( AdjustCreateIcon() );
		SetHasAnimalController();
	}

	private IEnumerator AdjustCreateIcon(){
		yield return new WaitForSeconds(0.2f);
		SetAllAnimalicon();
	}
	
	private void SetHasAnimalController(){
		MaxAnimal.GetComponent<tk2dTextMesh>().text = "/"+s_model.GetMaxAnimalCount().ToString();
		MaxAnimal.GetComponent<tk2dTextMesh>().Commit();
		HasAnimal.GetComponent<tk2dTextMesh>().text = s_model.GetHasAnimalCount().ToString();		
		HasAnimal.GetComponent<tk2dTextMesh>().Commit();		
	}
	
	private void SetFavoriteAnimalicon ()	{
		// Slot taps select a slot, long presses open the detail pop-up, and SetClickWork is passed
		// as the enable callback.
		FavoriteAnimalObject.GetComponent<SetFavoriteParentObjectView>().enable_btn = new SetFavoriteParentObjectView.funcUnableDelegate( SetClickWork );
		FavoriteAnimalObject.GetComponent<SetFavoriteParentObjectView>().pushed_btn = new SetFavoriteParentObjectView.funcDelegate( ChangeFavoriteAnimalController );
		FavoriteAnimalObject.GetComponent<SetFavoriteParentObjectView>().SetFavoriteAnimalIcon ();
		FavoriteAnimalObject.GetComponent<SetFavoriteParentObjectView>().long_push = new SetFavoriteParentObjectView.funcDelegate( DisplayDetailController );
	}
	
	private void ChangeFavoriteAnimalController ( int position ){
		SetSelectedIcon( position );
	}
	
	private void SetSelectedIcon( int position ){
		s_soundManager.playSE( define.SE_BTN, 0 );
		s_model.SetSelectAnimalNo( s_model.GetFavoriteAnimalByFavoritePlace( position ) );
		s_model.SetSelectAnimalPosition( position );
		
		// Only one frame marker exists at a time: the previous one is destroyed before a new one
		// is placed under the slot object named ANIMAL_FAVORITE_OBJECTNAME plus the position.
		if( null != PlayAnimalFrame ){
			UnityEngine.Object.Destroy( PlayAnimalFrame );
			PlayAnimalFrame = null;
		}
	    PlayAnimalFrame = GameObject.Find( define.ANIMAL_MAIN_OBJECT_NAME ).GetComponent<AnimalObjectFactory>().CreatePlayAnimalFrameObject();
		PlayAnimalFrame.transform.parent = GameObject.Find( define.ANIMAL_FAVORITE_OBJECTNAME+position.ToString() ).transform;
		PlayAnimalFrame.transform.localPosition = new Vector3 ( 0, 0, -2 );
	}
	
	private void SetAllAnimalicon(){
		Dictionary<int,int> all_data = s_model.GetAllAnimalData();
		int i = 0;
		
		foreach( int u_id in all_data.Keys ){
			GameObject animal_icon = GetComponent<AnimalObjectFactory>().CreateAnimalIconObject();
			animal_icon.GetComponent<AnimalIconObjectView>().SetUniqueID( u_id );
			animal_icon.GetComponent<AnimalIconObjectView>().SetAnimalIcon( all_data[u_id],s_model );
			animal_icon.GetComponent<AnimalIconObjectView>().pushed_btn = new AnimalIconObjectView.funcDelegate( ChangeAnimalController );
			animal_icon.GetComponent<AnimalIconObjectView>().long_pushed_btn = new AnimalIconObjectView.funcDelegate( DisplayDetailController );
			animal_icon.transform.parent = GameObject.Find( define.ANIMAL_PET_ICON_OBJECTNAME ).transform;
			// Grid of four columns spaced 115 apart from x = -210, with rows 115 apart going down
			// from y = -70; for example, i = 5 gives column 1 and row 1, at (-95, -185).
			animal_icon.transform.localPosition = new Vector3( -210 + 115*(i%4), -70 + -115*(i/4), -1 );
			// Naming the icon after its unique ID lets ChangeAnimalController find it by path.
			animal_icon.transform.name = u_id.ToString();
			// Animals already in a favorite slot get a black overlay, and SetClickWork is called
			// on their icon with false.
			if( s_model.HasFavoriteAnimal( u_id ) ){
				GameObject black_icon =  GetComponent<AnimalObjectFactory>().CreateBlackIconObject();
				black_icon.transform.parent = animal_icon.transform;
				black_icon.transform.localPosition = new Vector3 ( 0,0,-0.2f );
				SetClickWork( animal_icon,false );
			}
			i++;
		}
		// Content height is 60 plus 115 for each row, with rows rounded up: 5 icons give 2 rows,
		// so 290, and no icons give 60.
		GameObject.Find( define.ANIMAL_PET_ICON_OBJECTNAME ).GetComponent<IconParentObjectView>().SetScrollContentSize( 60 + 115*((i+3)/4)  );
	}
	
	private void ChangeAnimalController( int u_id ){
		s_soundManager.playSE( define.SE_BTN, 0 );
		// Keeps the animal number that was in the selected slot before the swap.
		int DestroyAnimalNo = s_model.GetSelectAnimalNo();		
		s_model.SetFavoriteAnimal( s_model.GetSelectAnimalPosition(), u_id );
		// The tapped icon takes the displaced animal's number; the whole grid is rebuilt below
		// anyway.
		GameObject.Find( define.ANIMAL_PET_ICON_OBJECTNAME+"/"+u_id.ToString() ).GetComponent<AnimalIconObjectView>().SetUniqueID( DestroyAnimalNo );
		FavoriteAnimalObject.GetComponent<SetFavoriteParentObjectView>().ChangeAnimalIcon( s_model.GetSelectAnimalPosition(), u_id );
		s_model.SetSelectAnimalNo ( u_id );
		
		// If the displaced animal was the play owner, the newly placed animal takes over that
		// role.
		if( s_model.GetPlayOwnerID() == DestroyAnimalNo ){
			s_model.SetPlayAnimalByUniqueID( u_id );
		}
		
		// Rebuilds at once, with no delay unlike Init, so the black overlays follow the new
		// favorites.
		GameObject.Find( define.ANIMAL_PET_ICON_OBJECTNAME ).BroadcastMessage( "DestroyIcon", SendMessageOptions.DontRequireReceiver );
		SetAllAnimalicon();
	}
	
	private void DisplayDetailController( int u_id ){
		s_soundManager.playSE( define.SE_BTN, 0 );
		GameObject anim_obj = GetComponent<AnimalObjectFactory>().CreateDetailPopUpObject();
		anim_obj.transform.parent = transform;
		int kindID = s_model.GetAnimalKindByUniqueID( u_id );
		// The pop-up text is the skill caption and its content, separated by a newline.
		string content = s_model.GetOwnerSkillCaption( kindID )+"\n"+s_model.GetOwnerSkillContent( kindID );
		anim_obj.GetComponent<AnimalDetailPopUpObjectView>().SetDetailData( s_model.GetOwnerAnimalName( kindID ), content, kindID ,s_model);
		// Closing the pop-up hands it back to UndisplayPopUp, which plays the sound and destroys
		// it.
		anim_obj.GetComponent<AnimalDetailPopUpObjectView>().click_btn = new AnimalDetailPopUpObjectView.funcDelegate ( UndisplayPopUp );
		anim_obj.GetComponent<AnimalDetailPopUpObjectView>().DisplayAnim();
	}

	private void UndisplayPopUp( GameObject obj ){
		s_soundManager.playSE( define.SE_BTN, 0 );		
		UnityEngine.Object.Destroy( obj );
	}
	
}
