/*
 * Picks the battle tile's material from the current map. For the normal map category, the map key
 * comes from the field string of the current map number; otherwise it is the map place kind turned
 * into a string. The key is compared against four map constants, and any other key leaves the
 * renderer's material unchanged.
 */
using UnityEngine;

public class BattleTileMaterialObjectView : MonoBehaviour {

	public Material nodoka_tile;
	public Material sahuran_tile;
	public Material sipurin_tile;
	public Material doukutu_tile;
	
	private CommonModel s_model = null;
	
	
	void Awake() {
		// Looks the manager object up by name in Awake, so it must already be in the scene when
		// this component wakes.
		s_model = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CommonModel>();
	}
	
	// Use this for initialization
	void Start () {
		// Default key used only until one of the two branches below overwrites it.
		string no = "1";
		
		if(s_model.GetMapKind() == SelectAdventureModel.CATEGORY_NORMAL) {
			no = s_model.GetFieldString(s_model.GetNowMapNo());
		}
		else {
			no = s_model.GetMapPlaceKind().ToString();
		}
		
		if (define.MAP_NODOKA == no) {
			this.renderer.material = nodoka_tile;
		}
		else if (define.MAP_SAHURAN == no) {
			this.renderer.material = sahuran_tile;
		}
		else if (define.MAP_SIPURIN == no) {
			this.renderer.material = sipurin_tile;
		}
		else if (define.MAP_DOUKUTU == no) {
			this.renderer.material = doukutu_tile;
		}
	}
	
}
