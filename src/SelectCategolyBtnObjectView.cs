/*
 * Shows the button that switches stage categories. Its sprite always offers the category the model
 * is not currently in. SetModelScript must be called first, because every sprite choice reads the
 * current category from s_model, and a click only calls click_btn.
 */
using UnityEngine;

//<summary>
//ステージカテゴリ切り替えボタンのView
//</summary>
public class SelectCategolyBtnObjectView : MonoBehaviour {

	SelectAdventureModel s_model;

	public delegate void funcDelegate();
	
	public funcDelegate click_btn = null;

	public void SetModelScript(SelectAdventureModel script){
		s_model = script;
	}
	
	private void OnUp (){
		// In the normal category the button shows the event sprite, and in the event category it
		// shows the normal sprite. Any other category leaves the sprite unchanged.
		if(s_model.GetStageCategoly() == SelectAdventureModel.CATEGORY_NORMAL){
			gameObject.GetComponent<tk2dSprite>().SetSprite("event_button");
		}else if(s_model.GetStageCategoly() == SelectAdventureModel.CATEGORY_EVENT){
			gameObject.GetComponent<tk2dSprite>().SetSprite("normal_button");
		}
	}
	
	private void OnDown(){
		if(s_model.GetStageCategoly() == SelectAdventureModel.CATEGORY_NORMAL){
			// The pressed look uses the same names with a "_1" suffix.
			gameObject.GetComponent<tk2dSprite>().SetSprite("event_button_1");
		}else if(s_model.GetStageCategoly() == SelectAdventureModel.CATEGORY_EVENT){
			gameObject.GetComponent<tk2dSprite>().SetSprite("normal_button_1");
		}
	}
	
	private void OnClick(){
		// The click does not switch the category itself, so the owner calls SetBtnSprite
		// afterwards to refresh the label.
		click_btn();
	}
	
	/// <summary>
	/// Matches OnUp; call it after the category changes so the button offers the other category.
	/// </summary>
	public void SetBtnSprite(){
		if(s_model.GetStageCategoly() == SelectAdventureModel.CATEGORY_NORMAL){
			gameObject.GetComponent<tk2dSprite>().SetSprite("event_button");
		}else if(s_model.GetStageCategoly() == SelectAdventureModel.CATEGORY_EVENT){
			gameObject.GetComponent<tk2dSprite>().SetSprite("normal_button");
		}
	}
}
