/*
 * Sets the adventure background once, in Start. It reads the place kind from the AdventureModel on
 * the main adventure object and swaps this object's tk2dSprite to the matching collection and
 * sprite name.
 */
using UnityEngine;

public class BackGroundObjectView : MonoBehaviour {

	public tk2dSpriteCollectionData nodoka_col;
	public tk2dSpriteCollectionData sahuran_col;
	public tk2dSpriteCollectionData sipurin_col;
	public tk2dSpriteCollectionData doukutu_col;

	private void Start() {
		AdventureModel model = GameObject.Find(define.ADVENTURE_MAIN_OBJECT_NAME).GetComponent<AdventureModel>();

		string place_kind = "1"; //平原

		//通常マップ
		if(model.GetMapKind() == SelectAdventureModel.CATEGORY_NORMAL) {
			place_kind = model.GetFieldString(model.GetNowMapNo());
		}else {
			place_kind = model.GetMapPlaceKind().ToString();
		}

		// A place kind that matches none of the four leaves the sprite as it was set in the scene.
		if(define.MAP_NODOKA == place_kind) {
			GetComponent<tk2dSprite>().SetSprite(nodoka_col, "bouken_haikei_nodoka");
		}else if(define.MAP_SAHURAN == place_kind) {
			GetComponent<tk2dSprite>().SetSprite(sahuran_col, "bouken_haikei_safuran");
		}else if(define.MAP_SIPURIN == place_kind) {
			GetComponent<tk2dSprite>().SetSprite(sipurin_col, "bouken_haikei_shipurin");
		}else if(define.MAP_DOUKUTU == place_kind) {
			GetComponent<tk2dSprite>().SetSprite(doukutu_col, "bouken_haikei_doukutu");
		}
	}
}
