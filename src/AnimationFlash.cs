//点滅アニメーション（透明度を上げ下げし、1回ごとにfuncを呼ぶ）
using UnityEngine;

public class AnimationFlash : MonoBehaviour {

	public delegate void funcDelegate();
	public funcDelegate func;

	public float time = 0.5f;
	private float timer = -1;

	public void DisplayStart(){
		timer = 0;
	}

	void Update(){
		if(timer < 0) return;
		timer += Time.deltaTime;
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		// Alpha runs from 1 down to 0 over one time span, then back up to 1 over the next. With
		// time 0.5, a timer of 0.75 gives 0.5.
		float alpha = Mathf.Abs(timer / time - 1.0f);
		if(sprite != null) sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
		if(timer >= time * 2){
			// Resetting to zero loops the flash forever and calls func once per cycle.
			timer = 0;
			if(func != null) func();
		}
	}
}
