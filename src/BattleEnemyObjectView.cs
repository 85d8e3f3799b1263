/*
 * Drives the enemy model in battle. SetBattleEnemyTransform places it 1.5 units above the given
 * point at a small scale and records a camera. Update then turns the enemy toward that camera
 * every frame. The attack methods run a two-leg tween chain that fires move_to_chara between the
 * legs and anim_complete at the end.
 */
using UnityEngine;
using System.Collections;

public class BattleEnemyObjectView : MonoBehaviour {

	GameObject enemy_camera;
	Vector3 main_pos;

	public delegate void funcDelegate();
	
	public funcDelegate move_to_chara;
	public funcDelegate anim_complete;

	public void SetBattleEnemyTransform(Vector3 pos, GameObject camera){
		transform.position = new Vector3(pos.x, pos.y + 1.5f, pos.z);
		transform.localScale = new Vector3(0.002f, 0.002f, 0.002f);
		enemy_camera = camera;
	}

	void Update(){
		// Without a camera the enemy is not turned and keeps its current rotation.
		if (null != enemy_camera) {
			transform.LookAt(enemy_camera.transform);
		}
	}

	public void DisplayDamageFace(){
		renderer.enabled = false;
		foreach (Transform chi in transform) {
			chi.renderer.enabled = true;
		}
	}

	public void DisplayNormalFace(){
		renderer.enabled = true;
		foreach (Transform chi in transform) {
			chi.renderer.enabled = false;
		}
	}

	public void DestroyObject(){
		Destroy(this.gameObject);
	}

	public void AttackAnimtionStart(){
		// The return point is fixed here at the start of every attack rather than taken from
		// SetBattleEnemyTransform, so after an attack the enemy ends at this point.
		main_pos = new Vector3(0.05f, 3.54f, 0.4f);
		Vector3[] path1 = new Vector3[2];
		path1[0].Set(1, 0, 0);
		path1[1].Set(0, -2, 0);

		Hashtable h1 = new Hashtable();
		h1.Add("delay", 0.5f);
		h1.Add("path", path1);
		h1.Add("time", 0.2f);
		h1.Add("easetype", iTween.EaseType.easeInOutSine);
		h1.Add("oncomplete", "AttackAnimMoveComplete");
		h1.Add("oncompletetarget", this.gameObject);
		
		iTween.MoveTo(this.gameObject, h1);
		// The scale tween takes 0.002 seconds against the 0.2-second move, so the size jumps to
		// 0.0025 almost at once after the 0.5-second delay.
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.0025f, "y", 0.0025f, "z", 0.0025f, "time", 0.002f, "delay", 0.5f));
	}
	
	public void AttackAnimMoveComplete(){
		//ダメージカウンターの処理を走らせる
		move_to_chara();
		//キャラクターをもとの位置に戻す
		Vector3[] path1 = new Vector3[3];
		// Retraces the outward path in reverse before ending at main_pos, then shrinks back to
		// 0.002.
		path1[0].Set(0, -2, 0);
		path1[1].Set(1, 0, 0);
		path1[2].Set(main_pos.x, main_pos.y, main_pos.z);
		
		Hashtable h1 = new Hashtable();
		h1.Add("delay", 0.5f);
		h1.Add("path", path1);
		h1.Add("time", 0.2f);
		h1.Add("easetype", iTween.EaseType.easeInOutSine);
		h1.Add("oncomplete", "AttackAnimComplete");
		h1.Add("oncompletetarget", this.gameObject);
		
		iTween.MoveTo(this.gameObject, h1);
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.002f, "y", 0.002f, "z", 0.002f, "time", 0.002f, "delay", 0.5f));
	}
	
	public void AttackAnimComplete(){
		//すべての戦闘表示演出に終了を伝える
		anim_complete();
	}
}
