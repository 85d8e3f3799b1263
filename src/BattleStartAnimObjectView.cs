/*
 * Plays the battle opening by dropping three tiles and then every enemy from 500 units above their
 * resting places. SetModelScript must run first, because both other public methods read enemies
 * from the model. SetAnimPostion must then lift the objects before StartAnimation runs;
 * StartAnimation tweens each object 500 units down from wherever it currently is. Each finished
 * drop reports through fall_tile_end, with 1 to 3 for the tiles, or through fall_enemy_end, with
 * the enemy's dictionary key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleStartAnimObjectView : MonoBehaviour {

	public delegate void funcDelegate (int no);

	public GameObject Tile_1;
	public GameObject Tile_2;
	public GameObject Tile_3;
	
	private BattleModel s_model;
		
	public funcDelegate fall_tile_end;
	public funcDelegate fall_enemy_end;
			
	/// <summary>
	/// Stores the model that supplies the enemy objects; without it SetAnimPostion and the
	/// coroutine fail on a null reference.
	/// </summary>
	public void SetModelScript( BattleModel p_model ) {
		s_model = p_model;
	}
	
	//
	// オブジェクトを隠した場所から下に移動させる
	//
	public void SetAnimPostion() {
		// Shifts each object up by the same 500 units that AnimationTileObject later subtracts, so
		// the objects land exactly on their starting positions.
		Vector3 position;
		
		position = Tile_1.transform.position;
		position.y = position.y + 500f;
		Tile_1.transform.position = position;
		
		position = Tile_2.transform.position;
		position.y = position.y + 500f;
		Tile_2.transform.position = position;
		
		position = Tile_3.transform.position;
		position.y = position.y + 500f;
		Tile_3.transform.position = position;
		
		Dictionary<int, GameObject> enemy_data_dic = s_model.GetAllEnemyObject();
		
		foreach (GameObject enemy in enemy_data_dic.Values) {
			position = enemy.transform.position;
			position.y = position.y + 500f;
			enemy.transform.position = position;
		}	
	}
	
	//
	// アニメーション開始
	// バトルシーンのアニメーションになるので演出処理
	//
	public void StartAnimation() {
		StartCoroutine(AnimationTileObject());
	}
	
	//
	// Tile演出実行
	//
	private IEnumerator AnimationTileObject() {
		// Short pause before any object moves; all delays below count from the end of this wait.
		yield return new WaitForSeconds(0.3f);		
		
		float delay_time = 0;
			
		// 現在のY座標 - 初期配置の座標の差を求めて下に落とす
		Hashtable table_1 = new Hashtable();
		// The target is computed once, when the tween is created, from the current raised
		// position: a tile lifted from y 10 to 510 is sent back to 10.
		table_1.Add( "y", Tile_1.transform.position.y - 500f );
		table_1.Add( "delay", delay_time );
		table_1.Add( "time", 0.1f );
		table_1.Add( "oncomplete", "FallTileObjectEnd");
		table_1.Add( "oncompletetarget", this.gameObject);
		table_1.Add( "oncompleteparams", 1);
		iTween.MoveTo( Tile_1, table_1 );
		
		// Staggers the drops by 0.1 seconds, so the three tiles start at 0, 0.1 and 0.2 seconds.
		delay_time = delay_time + 0.1f;
		
		// 現在のY座標 - 初期配置の座標の差を求めて下に落とす
		Hashtable table_2 = new Hashtable();
		table_2.Add( "delay", delay_time );
		table_2.Add( "y", Tile_2.transform.position.y - 500f );
		table_2.Add( "time", 0.1f );
		table_2.Add( "oncomplete", "FallTileObjectEnd");
		table_2.Add( "oncompletetarget", this.gameObject);
		table_2.Add( "oncompleteparams", 2);
		iTween.MoveTo( Tile_2, table_2 );
		
		delay_time = delay_time + 0.1f;
		
		// 現在のY座標 - 初期配置の座標の差を求めて下に落とす
		Hashtable table_3 = new Hashtable();
		table_3.Add( "delay", delay_time );
		table_3.Add( "y", Tile_3.transform.position.y - 500f );
		table_3.Add( "time", 0.1f );
		table_3.Add( "oncomplete", "FallTileObjectEnd");
		table_3.Add( "oncompletetarget", this.gameObject);
		table_3.Add( "oncompleteparams", 3);
		iTween.MoveTo( Tile_3, table_3 );

		delay_time = delay_time + 0.1f;
		
		// データの取得
		Dictionary<int, GameObject> enemy_data = s_model.GetAllEnemyObject();
		
		foreach ( int key in enemy_data.Keys) {
			
			// Incremented before use, so after the tiles the first enemy starts at 0.4 seconds and
			// the next at 0.5, skipping the 0.3 slot.
			delay_time = delay_time + 0.1f;
			
			// 現在のY座標 - 初期配置の座標の差を求めて下に落とす
			Hashtable enemy_table = new Hashtable();
			enemy_table.Add( "delay", delay_time );
			enemy_table.Add( "y", enemy_data[key].transform.position.y - 500f );
			enemy_table.Add( "time", 0.1f );
			enemy_table.Add( "oncomplete", "FallEnemyObjectEnd");
			enemy_table.Add( "oncompletetarget", this.gameObject);
			// The dictionary key is passed back through oncompleteparams, so the listener learns
			// which enemy landed.
			enemy_table.Add( "oncompleteparams", key);
			iTween.MoveTo( enemy_data[key], enemy_table );
		}
	}
	
	/// <summary>
	/// Reached by name from iTween's oncomplete message; the delegate must be assigned before the
	/// tweens finish, or the call throws.
	/// </summary>
	private void FallTileObjectEnd( int no ) {
		fall_tile_end(no);
	}
	
	private void FallEnemyObjectEnd( int no ) {
		fall_enemy_end(no);
	}
}
