/*
 * A button arrow for choosing a branch tile. SetTransform places and rotates it from
 * AdventureModel for select_tile_no, OnDown and OnUp swap the pressed sprite, and OnClick hands
 * the tile number to push_callback.
 */
using UnityEngine;

public class BrachSelectArrowObjectView : MonoBehaviour {

	public delegate void funcDelegate(int no);

	public int select_tile_no;
	
	public funcDelegate push_callback;

	public void SetTransform() {
		//位置情報だけ簡単に取得
		AdventureModel model = GameObject.Find(define.ADVENTURE_MAIN_OBJECT_NAME).GetComponent<AdventureModel>();
		transform.position = model.GetBrachSelectionArrowPosition(select_tile_no);
		transform.eulerAngles = model.GetBrachSelectionArrowAngle(select_tile_no);
	}

	public void OnDown() {

		GetComponent<tk2dSprite>().SetSprite("arrow_on");
	}

	public void OnUp() {

		GetComponent<tk2dSprite>().SetSprite("arrow");
	}

	public void OnClick() {

		// push_callback must be assigned before the first click, since invoking a null delegate
		// throws.
		push_callback(select_tile_no);
	}

	private void DestroyObject() {

		Destroy(this.gameObject);
	}
}
