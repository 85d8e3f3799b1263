//表示から透明へのアニメーション（終了後にfuncを呼ぶ）
using UnityEngine;

public class AnimationAlphaDecrease : MonoBehaviour {

	public delegate void funcDelegate();
	public funcDelegate func;

	public float time = 0.5f;
	/// <summary>
	/// A negative timer means idle. Display sets it to zero, which starts a fade.
	/// </summary>
	private float timer = -1;

	public void Display(){
		timer = 0;
		SetAlpha(1.0f);
	}

	void Update(){
		if(timer < 0) return;
		timer += Time.deltaTime;
		// Alpha falls linearly and is clamped at zero. With time 0.5 and timer 0.2, alpha is 0.6.
		SetAlpha(Mathf.Max(1.0f - timer / time, 0.0f));
		if(timer >= time){
			timer = -1;
			if(func != null) func();
		}
	}

	private void SetAlpha(float alpha){
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		if(sprite != null) sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
	}
}
