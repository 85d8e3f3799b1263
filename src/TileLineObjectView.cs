/*
 * Stretches a tiled line sprite from one tile to the next. Each method places the object at the
 * start tile, rotates it about z to face the next tile, and sets the tiled width to distance
 * divided by the sprite's texel width. The three methods differ only in which AdventureModel
 * position table they read. The two mini-map versions flatten z to 0.1 and multiply the current
 * height by 30. The mini-map version also swaps in fixed widths for warp links and finally
 * recentres the object.
 */
using UnityEngine;

public class TileLineObjectView : MonoBehaviour
{
	public void SetTileLineTransform( int this_tile, int next_tile )
	{
		AdventureModel s_model 	= GameObject.Find( define.ADVENTURE_MAIN_OBJECT_NAME ).GetComponent<AdventureModel>();

		//フィールド配置位置を取得
		transform.position 		= s_model.GetTilePosiotion( this_tile );
		Vector3 end_position 	= s_model.GetTilePosiotion( next_tile );
		
		//顕在したタイルから次に出現することのできるタイルを参照
		Vector3 tyling_vector = end_position - transform.position;
		// Atan2(y, x) measures from +x; a next tile straight above gives 90°, applied as a
		// rotation about z.
		float tyling_angle = Mathf.Atan2(tyling_vector.y, tyling_vector.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(tyling_angle, Vector3.forward);
					
		//移動距離の長さからタイリングする
		float line_dis = (transform.position - end_position).magnitude;
		//タイルの幅(dimensionsの元のサイズ)で割って
		float tiling_x = line_dis / GetComponent<tk2dTiledSprite>().CurrentSprite.texelSize.x;
		// Height is kept as it was, so only the length changes.
		Vector2 scale = new Vector2(tiling_x, GetComponent<tk2dTiledSprite>().dimensions.y);			
			
		GetComponent<tk2dTiledSprite>().dimensions = scale;
	}
	
	public void SetDetailMapTileLineTransform( int this_tile, int next_tile )
	{
		AdventureModel s_model 	= GameObject.Find( define.ADVENTURE_MAIN_OBJECT_NAME ).GetComponent<AdventureModel>();

		//フィールド配置位置を取得
		transform.position 		= s_model.GetMiniMapDetailPosiotion( this_tile );
		// Both ends are set to z 0.1, so the angle and length depend only on x and y.
		transform.position = new Vector3(transform.position.x, transform.position.y, 0.1f); 
		Vector3 end_position 	= s_model.GetMiniMapDetailPosiotion( next_tile );
		end_position 			= new Vector3(end_position.x, end_position.y, 0.1f);
		
		//顕在したタイルから次に出現することのできるタイルを参照
		Vector3 tyling_vector = end_position - transform.position;
		float tyling_angle = Mathf.Atan2(tyling_vector.y, tyling_vector.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(tyling_angle, Vector3.forward);
					
		//移動距離の長さからタイリングする
		float line_dis = (transform.position - end_position).magnitude;
		//タイルの幅(dimensionsの元のサイズ)で割って
		float tiling_x = line_dis / GetComponent<tk2dTiledSprite>().CurrentSprite.texelSize.x;
		// Height becomes the current height times 30 each time this runs.
		Vector2 scale = new Vector2(tiling_x, GetComponent<tk2dTiledSprite>().dimensions.y*30.0f);			
			
		GetComponent<tk2dTiledSprite>().dimensions = scale;
	}
	
	public void SetMiniMapTileLineTransform( int this_tile, int next_tile )
	{
		AdventureModel s_model 	= GameObject.Find( define.ADVENTURE_MAIN_OBJECT_NAME ).GetComponent<AdventureModel>();

		//フィールド配置位置を取得
		transform.position 		= s_model.GetMiniMapLinePosiotion( this_tile );
		transform.position = new Vector3(transform.position.x, transform.position.y, 0.1f);
		Vector3 end_position 	= s_model.GetMiniMapLinePosiotion( next_tile );
		end_position			= new Vector3(end_position.x, end_position.y, 0.1f);
		
		//顕在したタイルから次に出現することのできるタイルを参照
		Vector3 tyling_vector = end_position - transform.position;
		float tyling_angle = Mathf.Atan2(tyling_vector.y, tyling_vector.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(tyling_angle, Vector3.forward);
					
		//移動距離の長さからタイリングする
		float line_dis = (transform.position - end_position).magnitude;
		//タイルの幅(dimensionsの元のサイズ)で割って
		float tiling_x = line_dis / GetComponent<tk2dTiledSprite>().CurrentSprite.texelSize.x;
		
		// Warp detection uses GetMiniMapPosiotion, a different table from the line positions
		// above.
		Vector3 this_tile_pos = s_model.GetMiniMapPosiotion(this_tile);
		Vector3 next_tile_pos = s_model.GetMiniMapPosiotion(next_tile);

        //ワープを含んでいる場合は別処理を行う
        //扉ワープ
		if(this_tile_pos.x >= 39.0f && next_tile_pos.x > 40.0f)
		{
			Vector2 scale = new Vector2(100.0f, GetComponent<tk2dTiledSprite>().dimensions.y*30.0f);			
			GetComponent<tk2dTiledSprite>().dimensions = scale;
		}
		//上下反転ワープ
		else if(this_tile_pos.x <= -40.0f && next_tile_pos.x < -40.0f )
		{
			Vector2 scale = new Vector2(100.0f, GetComponent<tk2dTiledSprite>().dimensions.y*30.0f);			
			GetComponent<tk2dTiledSprite>().dimensions = scale;
		}
		//顕在のタイルは本だながなものの最後(一番下)で次に現れるタイルは一番上の場合はLineだけ一マスにする
		else if(this_tile_pos.y == -36.0f && next_tile_pos.y < -76.0f )
		{
			Vector2 scale = new Vector2(300.0f, GetComponent<tk2dTiledSprite>().dimensions.y*30.0f);			
			GetComponent<tk2dTiledSprite>().dimensions = scale;
		}
        //扉
		else if(-76.0f > next_tile_pos.y)
		{
			Vector2 scale = new Vector2(100.0f, GetComponent<tk2dTiledSprite>().dimensions.y*30.0f);			
			GetComponent<tk2dTiledSprite>().dimensions = scale;
		}
		//それ以外の一般的なワープ
		else
		{
			Vector2 scale = new Vector2(tiling_x, GetComponent<tk2dTiledSprite>().dimensions.y*30.0f);			
			GetComponent<tk2dTiledSprite>().dimensions = scale;
		}

		//念の為中央に再度セット
		transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
	}
}
