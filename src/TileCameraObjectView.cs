//マスを映すカメラ（ペットのいるマスを追い、その位置をモデルに渡す）
using UnityEngine;

public class TileCameraObjectView : MonoBehaviour {

	private AdventureModel s_model;
	private SetAdventureSystemBalance s_balance;

	/// <summary>
	/// Until this is called, Update returns early; both arguments must be set.
	/// </summary>
	public void SetModelScript(AdventureModel model, SetAdventureSystemBalance balance){
		s_model = model;
		s_balance = balance;
	}

	void Update(){
		if(s_model == null) return;
		Vector3 pos = s_model.GetTilePosiotion(s_model.GetNowTileNo());
		// For example, a tile at (4, 6) with TILE_SPACE_Y 2 puts the camera at (4, 4), keeping its
		// own z.
		transform.position = new Vector3(pos.x, pos.y - s_balance.TILE_SPACE_Y, transform.position.z);
		s_model.SetTileCameraPosition(transform.position);
	}
}
