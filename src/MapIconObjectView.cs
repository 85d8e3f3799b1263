/*
 * Drives one map button on the map selection screen. SetMapIcon picks the sprite from a map name,
 * and SetEventMapIcon picks it from an event kind and turns that kind into the name. OnDown and
 * OnUp swap between the "_1" and "_2" sprites for event kinds, and a click passes the stored name
 * to map_select_btn, which the owner assigns.
 */
using UnityEngine;

//<summary>
//マップボタンViewクラス
//</summary>
public class MapIconObjectView : MonoBehaviour {

	string map_name;
	int map_kind;

	public delegate void funcDelegate(string map_no);
	
	public funcDelegate map_select_btn = null;
		
	//<summary>
	//マップアイコンセット
	//</summary>
	public void SetMapIcon(string name){
		map_name = name;
		// A name of "01" selects the sprite "map_01". map_kind is left untouched here.
		gameObject.GetComponent<tk2dSprite>().SetSprite("map_"+map_name);
	}
	
	public void SetEventMapIcon(int kind ){
		map_kind = kind;
		// For event icons the kind number itself becomes the name, so a click reports it as a
		// string, for example "3".
		map_name = kind.ToString();
		if( kind == SelectAdventureModel.EVENT_EVENT ){		
			gameObject.GetComponent<tk2dSprite>().SetSprite("map_event_1");
		}else if( kind == SelectAdventureModel.EVENT_FRIEND ){
			gameObject.GetComponent<tk2dSprite>().SetSprite("map_friend_1");
		}
		else if(kind == SelectAdventureModel.EVENT_NOT_FRIEND ){
			gameObject.GetComponent<tk2dSprite>().SetSprite("map_not_friend_1");
		}
	}
	
	/// <summary>
	/// The sprite changes only when map_kind equals one of the three event constants. A kind
	/// matching none of them, including a value never set, leaves the sprite as it is.
	/// </summary>
	private void OnDown(){
		if( map_kind == SelectAdventureModel.EVENT_EVENT ){		
			gameObject.GetComponent<tk2dSprite>().SetSprite("map_event_2");	
		}else if( map_kind == SelectAdventureModel.EVENT_FRIEND ){
			gameObject.GetComponent<tk2dSprite>().SetSprite("map_friend_2");
		}else if(map_kind == SelectAdventureModel.EVENT_NOT_FRIEND ){
			gameObject.GetComponent<tk2dSprite>().SetSprite("map_not_friend_2");
		}
	}
	
	//action
	private void OnUp(){
		if( map_kind == SelectAdventureModel.EVENT_EVENT ){		
			gameObject.GetComponent<tk2dSprite>().SetSprite("map_event_1");		
		}else if( map_kind == SelectAdventureModel.EVENT_FRIEND ){
			gameObject.GetComponent<tk2dSprite>().SetSprite("map_friend_1");
		}else if(map_kind == SelectAdventureModel.EVENT_NOT_FRIEND ){
			gameObject.GetComponent<tk2dSprite>().SetSprite("map_not_friend_1");
		}

	}
	
	//action
	private void OnClick(){
			//画面遷移
			map_select_btn(map_name);
	}
	
	//Destroy
	private void DestroyObject(){
		// Destroys the whole icon GameObject, not just this component.
		Destroy(this.gameObject);
	}
}
