/*
 * Rotates the enemy display by 120 degrees about y toward the chosen side and reports completion
 * through func. SetInitRotate sets the starting tilt of 90 degrees about x.
 */
using UnityEngine;
using System.Collections;

public class EnemyRotateObjectView : MonoBehaviour {
	
	public delegate void funcDelegate ();
	
	public funcDelegate func;
	
	//
	//初期の角度設定
	//
	public void SetInitRotate() {
		transform.rotation = Quaternion.Euler(new Vector3(90,0,0));
	}
	
	//
	// 回転アニメーションをさせる
	// 方向は左から右回転
	//
	public void RotateSelectEnemy( int tile_no ) {
		
		// Only define.LEFT and define.RIGHT start a turn; any other value does nothing, and func
		// is not called.
		if( define.LEFT == tile_no ) {
			Hashtable table = new Hashtable ();
			// 120 degrees is one third of a turn: three steps in the same direction bring the
			// object back to its start angle.
			table.Add ("y", transform.localEulerAngles.y - 120f);
			table.Add ("time", 0.5f);
			table.Add ("oncomplete","RotateAnimComplete");
			table.Add ("oncompletetarget", this.gameObject );
			iTween.RotateTo (this.gameObject, table);
		}
		else if( define.RIGHT == tile_no ) {
			Hashtable table = new Hashtable ();
			table.Add ("y", transform.localEulerAngles.y + 120f);
			table.Add ("time", 0.5f);
			table.Add ("oncomplete","RotateAnimComplete");
			table.Add ("oncompletetarget", this.gameObject );
			iTween.RotateTo (this.gameObject, table);
		}
	}
	
	//
	// 回転アニメーション終了
	//
	private void RotateAnimComplete() {
		// Invoked by name through iTween's oncomplete; func must be set beforehand.
		func ();
	}
}
