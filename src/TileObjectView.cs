/*
 * A board tile. SetTileTransform stores its number and places it from the model's tile positions.
 * Start chooses a material: dog or cat tiles for tiles 910 and 1110 during the tutorial, otherwise
 * one by map place. Update tilts the tile every frame according to its offset from the tile
 * camera.
 */
using UnityEngine;

public class TileObjectView : MonoBehaviour
{	
	AdventureModel 			s_model;
	public 	bool 			move_enabled;
	
	public Material 		nodoka_tile;
    public Material 		sahuran_tile;
    public Material 		sipurin_tile;
	public Material 		doukutu_tile;
	public Material 		dog_tile;
	public Material 		cat_tile;
	
	int						tile_no;
	void Awake()
	{
		s_model		= GameObject.Find( define.ADVENTURE_MAIN_OBJECT_NAME ).GetComponent<AdventureModel>();
	}
	
	void Start()
	{
		//チュートリアルのマスをセット
		if( !s_model.GetTutorialClearFlg() )
		{
			// Only the tutorial checks these two tile numbers; the return skips the place-based
			// choice.
			if( tile_no == 910 )
			{
				renderer.material 		= dog_tile;
				return;
			}else if( tile_no == 1110 )
			{
				renderer.material 		= cat_tile;
				return;
			}
		}
		
		//マスの素材をセット
		string setting_place = "1";
		// Normal maps use the field string of the current map; other categories use the place kind
		// number as text. A value matching no constant keeps the existing material.
		if(s_model.GetMapKind() == SelectAdventureModel.CATEGORY_NORMAL)
		{
			setting_place = s_model.GetFieldString( s_model.GetNowMapNo() );
		}else
		{
			setting_place = s_model.GetMapPlaceKind().ToString();
		}
		
		if( define. MAP_NODOKA == setting_place)
		{
			renderer.material = nodoka_tile;
		}else if( define. MAP_SAHURAN == setting_place )
		{
			renderer.material 		= sahuran_tile;
		}else if( define. MAP_SIPURIN  == setting_place )
		{
			renderer.material 		= sipurin_tile;
		}else if( define. MAP_DOUKUTU  == setting_place )
		{
			renderer.material 		= doukutu_tile;
		}
		
	}
	
	void Update()
	{
		// diff_x is built from y offsets and diff_y from x offsets, so vertical distance tilts
		// about x and horizontal distance about y.
		float diff_x = s_model.GetTileCameraPosition().y - this.transform.position.y;
		float diff_y = s_model.GetTileCameraPosition().x - this.transform.position.x;
		
		// Tilt about x is 70 - 4·dy; e.g. a camera 5 units above the tile gives 50°.
		this.transform.eulerAngles = new Vector3(diff_x*4.0f*-1.0f+70.0f, diff_y*4.0f,0 );
	}
	
	
	public void SetTileTransform( int t_tile_no )
	{
		// Start reads tile_no, so this has to run before the tile's first Start to pick the
		// tutorial materials.
		tile_no 				= t_tile_no;
		
		// This local lookup shadows the cached field and returns the same scene component.
		AdventureModel s_model		= GameObject.Find( define.ADVENTURE_MAIN_OBJECT_NAME ).GetComponent<AdventureModel>();

		//タイルのマスを
		transform.position 		= s_model.GetTilePosiotion( tile_no );
	}
}
