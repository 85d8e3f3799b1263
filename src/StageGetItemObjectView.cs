/*
 * Shows one item earned at the end of an adventure. SetIcon finds the SelectAdventureModel on a
 * scene object by name, asks it for the item's kind, subtracts that kind's base from the number
 * and builds the sprite name from what is left. The pet frame is shown only for pets, and
 * SetPosition places the icon in a row.
 */
using UnityEngine;

//<summary>
//冒険終了時にGETするアイコンのVIewクラス
//</summary>
public class StageGetItemObjectView : MonoBehaviour {
	
	//<summary>
	//アイテムアイコン
	//</summary>
	public GameObject Icon;
	//<summary>
	//ペットのフレーム
	//</summary>
	public GameObject Frame;
	
	//<summary>
	//アイテムアイコンを表示する
	//</summary>
	public void SetIcon(int item_no){
		// This relies on an object with the configured name existing in the scene; the lookup is
		// repeated on every call.
		SelectAdventureModel s_model = GameObject.Find(define.SELECTADVENTURE_MAIN_OBJECT_NAME).GetComponent<SelectAdventureModel>();

		//アイテムの種別を取り出す
		int item_kind = s_model.ItemKind(item_no);

		//ペット
		if(define.ITEM_KIND_CHARA == item_kind){
			// Item numbers carry their kind as an offset, so ITEM_KIND_CHARA + 5 becomes 5 and
			// shows "pet_icon_5".
			item_no -= define.ITEM_KIND_CHARA;
			//番号をセットし、外側の枠を表示する。
			this.Frame.renderer.enabled = true;
			this.Icon.GetComponent<tk2dSprite>().SetSprite("pet_icon_"+item_no.ToString());
		//動物
		}else if(define.ITEM_KIND_ANIMAL == item_kind){
			// Animal items use their own base, so ITEM_KIND_ANIMAL + 2 shows "owner_icon_2".
			item_no -= define.ITEM_KIND_ANIMAL;
			//ファイル名をキメ打ちで指定
			this.Icon.GetComponent<tk2dSprite>().SetSprite("owner_icon_"+item_no.ToString());
			//外側の枠を非表示
			this.Frame.renderer.enabled = false;
		}
		//進化
		else if(define.ITEM_KIND_EVOLUTION == item_kind){
			// A kind other than these three leaves both the icon and the frame as they were.
			item_no -= define.ITEM_KIND_EVOLUTION;
			
			//ファイル名をキメ打ちで設定
			this.Icon.GetComponent<tk2dSprite>().SetSprite("evo_"+item_no.ToString());

			//外側の枠を非表示
			this.Frame.renderer.enabled = false;

		}
	}


	//位置設定
	public void SetPosition(int pos,float scale){
		// Icons run leftwards 41 units apart from x = 187: pos 0 sits at 187 and pos 2 at 105.
		transform.localPosition = new Vector3(187 - 41*pos,20,-0.2f);
		transform.localScale = new Vector3(scale,scale,scale);
	}
}
