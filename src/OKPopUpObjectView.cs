/*
 * Plain OK popup. SetText sets and commits the message, press and release swap the button sprite,
 * and a click plays the button sound and destroys the popup.
 */
using UnityEngine;

public class OKPopUpObjectView : MonoBehaviour {
	
	public GameObject Text;
	public GameObject OKBtn;
	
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
		SoundManager sm = SoundManager.GetInstance();
		sm.playSE(define.SE_BTN,0.0f);
        Destroy(this.gameObject);
    }

}
