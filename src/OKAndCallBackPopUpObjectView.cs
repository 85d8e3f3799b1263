/*
 * Popup with an OK button. SetText sets and commits the message, press and release swap the button
 * sprite, and a click runs click_btn and then destroys the popup.
 */
using UnityEngine;

public class OKAndCallBackPopUpObjectView : MonoBehaviour {
	
	public GameObject Text;
	public GameObject OKBtn;
	
	public delegate void funcDelegate();
	
	public funcDelegate click_btn;
	
	public void SetText(string text)
	{
		Text.GetComponent<tk2dTextMesh>().text = text;
		Text.GetComponent<tk2dTextMesh>().Commit();
	}
	
	public void OnUp(){
        OKBtn.GetComponent<tk2dSprite>().SetSprite("btn_ok");
    }
	
	public void OnDown() {
        OKBtn.GetComponent<tk2dSprite>().SetSprite("btn_on_ok");
	}

    public void OnClick(){
		click_btn();
        Destroy(this.gameObject);
    }

}
