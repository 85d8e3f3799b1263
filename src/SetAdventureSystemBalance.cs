//冒険画面の配置パラメータ（Inspectorで設定）
using UnityEngine;

/// <summary>
/// TileCameraObjectView reads TILE_SPACE_Y from this component to keep the camera one tile spacing
/// below the current tile.
/// </summary>
public class SetAdventureSystemBalance : MonoBehaviour {
	public int DISPLAY_TILE_COUNT = 5;
	public int DISPLAY_BACK_TILE_COUNT = 2;
	public float TILE_SPACE_X = 2.0f;
	public float TILE_SPACE_Y = 2.0f;
	public float TILE_MINIMAP_SPACE_X = 20.0f;
	public float TILE_MINIMAP_SPACE_Y = 20.0f;
	public float TILE_MINIMAP_DETAIL_SPACE_X = 40.0f;
	public float TILE_MINIMAP_DETAIL_SPACE_Y = 40.0f;
	public float TILE_MINIMAP_DETAIL_OFFSET = 100.0f;
}
