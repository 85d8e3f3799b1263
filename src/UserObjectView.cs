/*
 * User info panel. Awake caches the CommonModel, and SetUserInfo shows the player name and user id
 * from it. The back button swaps sprites and, on click, notifies click_btn and destroys the panel.
 */
using UnityEngine;

/// <summary>
/// ãƒ¦ãƒ¼ã‚¶ãƒ¼æƒ…å ±ã®View
/// </summary>
public class UserObjectView : MonoBehaviour {

	public delegate void funcDelegate();
	public funcDelegate click_btn;

	public GameObject UserName;
	public GameObject UserID;
	public GameObject BackBtn;
	private CommonModel s_model;

	void Awake () {
		// Awake runs on instantiation, so the model is ready for a SetUserInfo call made right
		// after the panel is created.
		s_model = GameObject.Find( define.MANAGER_OBJECT_NAME ).GetComponent<CommonModel>();
	}

	// userã‚¤ãƒ³ãƒ•ã‚©ãƒ¼ãƒžãƒ¼ã‚·ãƒ§ãƒ³ã®è¨­å®š
	public void SetUserInfo(){
		// ãƒ¦ãƒ¼ã‚¶ãƒ¼ã®åå‰
		UserName.GetComponent<tk2dTextMesh>().text = s_model.GetPlyerName();
		UserName.GetComponent<tk2dTextMesh>().Commit();

		// ãƒ¦ãƒ¼ã‚¶ãƒ¼IDã®è¨­å®š
		UserID.GetComponent<tk2dTextMesh>().text = s_model.GetUserId().ToString();
		UserID.GetComponent<tk2dTextMesh>().Commit();
	}

	// ã®ãƒœã‚¿ãƒ³ã®ã‚¯ãƒªãƒƒã‚¯
	void OnDown(){
		// Press and release messages arrive on this object, but they change the sprite on BackBtn.
		BackBtn.GetComponent<tk2dSprite>().SetSprite( "b_001_1" );
	}

	void OnUp(){
		BackBtn.GetComponent<tk2dSprite>().SetSprite( "b_001" );
	}

	void OnClick(){
		click_btn();
		Destroy( gameObject );
	}
}
