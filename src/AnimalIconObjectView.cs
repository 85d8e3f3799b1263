/*
 * Turns presses on an animal icon into two callbacks keyed by the icon's id. A short press fires
 * pushed_btn on click. Holding past the long-tap time fires long_pushed_btn from Update and
 * suppresses the click that follows.
 */
using UnityEngine;

public class AnimalIconObjectView : MonoBehaviour {

	public delegate void funcDelegate(int u_id);
	
	public GameObject Icon;
	public funcDelegate pushed_btn;
	public funcDelegate long_pushed_btn;

	int u_ID;
	float lastTap = 0;
	bool tapFlg = false;
	bool longTapFlg = false;
	float longTapDuration = define.LONG_TAP_TIME;

	void Update(){
		if (tapFlg){
			// realtimeSinceStartup times the hold in real seconds, independent of Time.timeScale.
			// With a threshold T, a press at 10.0 fires on the first frame after 10.0 + T.
			if (Time.realtimeSinceStartup - lastTap > longTapDuration){
				long_pushed_btn(u_ID);
				tapFlg = false;
				longTapFlg = true;
			}
		}
	}

	public void SetUniqueID(int id){
		u_ID = id;
	}

	public void SetAnimalIcon(int kind, AnimalModel s_model){
		Icon.GetComponent<tk2dSprite>().SetSprite("owner_icon_" + s_model.GetOriginalOwnerID(kind).ToString());
	}

	void OnDown(){
		tapFlg = true;
		longTapFlg = false;
		lastTap = Time.realtimeSinceStartup;
	}
	
	void OnClick(){
		if (longTapFlg) return;
		pushed_btn(u_ID);
	}
	
	void OnUp(){
		tapFlg = false;
	}

	void DestroyIcon(){
		Destroy(this.gameObject);
	}
}
