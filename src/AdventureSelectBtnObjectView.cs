/*
 * Pauses the SsSprite animation while the button is held and resumes it on release; a click
 * reports the adventure-select constant through click_btn.
 */
using UnityEngine;


public class AdventureSelectBtnObjectView : MonoBehaviour 
{
	public delegate void funcDelegate(int scene);
	public funcDelegate click_btn;
	
	//ボタンを上げた
	void OnUp()
	{
		GetComponent<SsSprite>().Play();
	}
	
	//ボタンを踏んでいる
	void OnDown()
	{
		GetComponent<SsSprite>().Pause();
	}
	
	//ボタンを押した
	void OnClick() 
	{
		click_btn(PetMainModel.BTN_SELECT_ADVENTURE);//select_scene
	}
}
