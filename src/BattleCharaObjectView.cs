/*
 * Runs the player character's attack as a two-leg tween chain. AttackAnimtionStart moves the
 * character out along a path while shrinking it. AttackAnimMoveComplete fires move_to_enemy and
 * then sends the character back to main_pos while restoring its scale, and AttackAnimComplete
 * fires anim_complete. Both delegates must be set before the chain starts.
 */
using UnityEngine;
using System.Collections;

public class BattleCharaObjectView : MonoBehaviour {
	
	public delegate void funcDelegate();
	
	public funcDelegate move_to_enemy;
	public funcDelegate anim_complete;

	/// <summary>
	/// Home position used both by SetCharaTransform and as the last point of the return path, so
	/// changing it moves both.
	/// </summary>
	Vector3 main_pos = new Vector3(0f, -2f, -3f);

	public void SetCharaTransform(){
		transform.position = main_pos;
		transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
	}

	public void AttackAnimtionStart(){
		Vector3[] path1 = new Vector3[2];
		path1[0].Set(-1, 0, 0);
		path1[1].Set(0, 4, 0);
		
		Hashtable h1 = new Hashtable();
		h1.Add("delay", 0.5f);
		h1.Add("path", path1);
		h1.Add("time", 0.2f);
		h1.Add("easetype", iTween.EaseType.easeInOutSine);
		h1.Add("oncomplete", "AttackAnimMoveComplete");
		h1.Add("oncompletetarget", this.gameObject);
		
		iTween.MoveTo(this.gameObject, h1);
		// The scale tween lasts 1.5 seconds while the move lasts 0.2 seconds, so the shrink is
		// still running when the move completes and the return leg is queued.
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.008f, "y", 0.008f, "z", 0.008f, "time", 1.5f, "delay", 0.5f));
	}

	public void AttackAnimMoveComplete(){
		//ダメージカウンターの処理を走らせる
		move_to_enemy();
		//キャラクターをもとの位置に戻す
		Vector3[] path1 = new Vector3[3];
		path1[0].Set(0, 4, 0);
		path1[1].Set(-1, 0, 0);
		path1[2].Set(main_pos.x, main_pos.y, main_pos.z);
		
		Hashtable h1 = new Hashtable();
		h1.Add("delay", 0.5f);
		h1.Add("path", path1);
		h1.Add("time", 0.2f);
		h1.Add("easetype", iTween.EaseType.easeInOutSine);
		h1.Add("oncomplete", "AttackAnimComplete");
		h1.Add("oncompletetarget", this.gameObject);
		
		iTween.MoveTo(this.gameObject, h1);
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "z", 0.01f, "time", 1.5f, "delay", 0.5f));
	}

	public void AttackAnimComplete(){
		//すべての戦闘表示演出に終了を伝える
		anim_complete();
	}

	public void DisplayDamageFace(){
		// Hides the root renderer and shows the renderer of each direct child, which assumes every
		// child carries a Renderer.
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
}
