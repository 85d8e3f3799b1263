/*
 * Pet icon that tells a tap from a long press. OnDown records the time and arms tapFlg. Update
 * fires long_pushed_btn once the press lasts longer than define.LONG_TAP_TIME and sets longTapFlg,
 * so the click that follows is ignored. Otherwise OnClick sends pushed_btn with the stored unique
 * id.
 */
using UnityEngine;

public class PetIconObjectView : MonoBehaviour {
	public GameObject Icon;
	public GameObject Lv;

	public delegate void funcDelegate( int u_id );
	public funcDelegate pushed_btn;
	public funcDelegate long_pushed_btn;

	private int u_ID;
	private float lastTap;		// æœ€å¾Œã«ã‚¯ãƒªãƒƒã‚¯ã—ãŸæ™‚é–“ã‚’è¨˜éŒ²ã™ã‚‹
	private bool tapFlg;		// ãƒ­ãƒ³ã‚°ã‚¿ãƒƒãƒ—ç›£è¦–å¯¾è±¡ã‹ã©ã†ã‹
	private bool longTapFlg;
	private float longTapDuration = define.LONG_TAP_TIME;

	void Update() {
		// realtimeSinceStartup ignores Time.timeScale, so the hold is measured in real seconds.
		if ( tapFlg && (Time.realtimeSinceStartup - lastTap) > longTapDuration ) {
			long_pushed_btn( u_ID );
			// Clearing tapFlg makes the long press fire only once per press.
			tapFlg = false;
			longTapFlg = true;
		}
	}

	public void SetUniqueID( int id ){
		u_ID = id;
	}

	// ãƒšãƒƒãƒˆã®ã‚¢ã‚¤ã‚³ãƒ³ã‚’å„ãƒ‡ãƒ¼ã‚¿ã®ã‚»ãƒƒãƒˆ
	public void SetPetIcon( int kind, int lv ){
		// The sprite name is built from kind, so kind 3 selects "pet_icon_3".
		Icon.GetComponent<tk2dSprite>().SetSprite( "pet_icon_" + kind.ToString() );
		Lv.GetComponent<tk2dTextMesh>().text = lv.ToString();
		Lv.GetComponent<tk2dTextMesh>().Commit();
	}

	// ã‚¢ã‚¤ã‚³ãƒ³èƒŒæ™¯ã‚’å¤‰æ›´
	public void SetGrowthPetBackLayer(){
		GetComponent<tk2dSprite>().SetSprite( "base_skill" );
	}

	// ãƒœã‚¿ãƒ³ã‚’æŠ¼ã—ãŸæ™‚(ãƒã‚¦ã‚¹ãŒã‹ã‹ã£ãŸæ™‚)
	void OnDown(){
		tapFlg = true;
		// This is reset on every press so that an earlier long press does not block this click.
		longTapFlg = false;
		lastTap = Time.realtimeSinceStartup;
	}

	void OnUp() {
		// Releasing before the threshold disarms the timer and leaves longTapFlg false, so OnClick
		// goes ahead.
		tapFlg = false;
	}

	// ãƒœã‚¿ãƒ³ã‚’ã‚¯ãƒªãƒƒã‚¯ã—ãŸæ™‚
	void OnClick() {
		if ( longTapFlg ) return;
		pushed_btn( u_ID );
	}
	

	void DestroyIcon(){
		Destroy( gameObject );
	}
}
