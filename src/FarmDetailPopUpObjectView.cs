/*
 * Popup showing the details of one entry, with a name, a description and a character sprite, plus
 * OK and release buttons. SetDetailData stores the unique id, parks Base at y = 1000 and fills the
 * texts, and DisplayAnim then moves Base to y = 90 over 0.2 s. SetCharaSS parents a supplied
 * object under Base so it moves with the popup. Clicking release destroys the popup and reports
 * the stored id, while clicking OK hands the popup object to click_btn.
 */
using UnityEngine;
using System.Collections;

public class FarmDetailPopUpObjectView : MonoBehaviour {

	// æˆ»ã‚‹ãƒœã‚¿ãƒ³ã®ã‚³ãƒ¼ãƒ«ãƒãƒƒã‚¯
	public delegate void funcDelegate(GameObject obj);
	public funcDelegate click_btn;

	// ãŠæ°—ã«å…¥ã‚Šè§£é™¤å‡¦ç†
	public delegate void funcDelegate2(int u_id);
	public funcDelegate2 release_btn;

	public GameObject Base;
	public GameObject Name;
	public GameObject Discription;
	public GameObject OKBtn;
	public GameObject ReleaseBtn;

	private int u_id;

	// è©³ç´°ç”»é¢ãƒ‡ãƒ¼ã‚¿ã®ã‚»ãƒƒãƒˆ
	public void SetDetailData( string name, string discript, int t_u_id, bool favorite_flg ){
		u_id = t_u_id;
		// ãƒ™ãƒ¼ã‚¹ç”»åƒã®ä½ç½®è¨­å®š
		Base.transform.localPosition = new Vector3( 0, 1000, 0);

		// ãƒãƒƒãƒ—ã‚¢ãƒƒãƒ—ã®å„ãƒ‡ãƒ¼ã‚¿ã®ã‚»ãƒƒãƒˆ
		Name.GetComponent<tk2dTextMesh>().text = name;
		Name.GetComponent<tk2dTextMesh>().Commit();

		Discription.GetComponent<tk2dTextMesh>().text = discript;
		Discription.GetComponent<tk2dTextMesh>().Commit();

		// ãŠæ°—ã«å…¥ã‚Šã§ã‚ã‚Œã°
		if( favorite_flg ){
			// è§£é™¤ãƒœã‚¿ãƒ³ã®å‰Šé™¤
			ReleaseBtn.SetActive( false );
		}
	}

	// ç¸é…µç ”ã‚­ãƒ£ãƒ©ã®ãƒãƒƒãƒ—ã‚¢ãƒƒãƒ—ã«ã‚»ãƒƒãƒˆ
	public void SetCharaSS( GameObject obj ){
		obj.transform.parent = Base.transform;

		// ç¸é…µç ”ä¸­ã®ãƒšãƒƒãƒˆã®SSã®ä½ç½®è¨­å®š
		obj.transform.localPosition = new Vector3( 0, 0, -1);

		obj.transform.localScale = new Vector3( 0.4f, 0.4f, 0.4f );
	}

	// è¡¨ç¤ºã‚¢ãƒ‹ãƒ¡ãƒ¼ã‚·ãƒ§ãƒ³
	public void DisplayAnim(){
		Hashtable data = new Hashtable();
		data.Add("y", 90);
		data.Add("time", 0.2f);
		iTween.MoveTo(Base, data );
	}

	// è§£é™¤ãƒœã‚¿ãƒ³ä¸Š
	void OnReleaseDown(){
		ReleaseBtn.GetComponent<tk2dSprite>().SetSprite( "escape_02" );
	}
	// è§£é™¤ãƒœã‚¿ãƒ³ä¸‹
	void OnReleaseUp(){
		ReleaseBtn.GetComponent<tk2dSprite>().SetSprite( "escape_01" );
	}
	// ãŠæ°—ã«å…¥ã‚Šè§£é™¤æ±ºå®š
	void OnReleaseClick(){
		// Destroy waits for the end of the frame, so release_btn still runs with u_id intact.
		Destroy( gameObject );
		release_btn( u_id );
	}

	void OnOKDown(){
	}

	void OnOKUp(){
	}

	void OnOKClick() {
		click_btn( gameObject );
	}
}
