/*
 * Swaps the ALL button's sprite between pressed and normal images, and on click reports a button
 * constant that depends on the current scene through click_btn.
 */
using UnityEngine;

public class AllBtnObjectView : MonoBehaviour {

	public delegate void funcDelegate(int scene);
	public funcDelegate click_btn;
	
	//ALLボタンを押した
	void OnDown()
	{
		GetComponent<tk2dSprite>().SetSprite("btn_on_pet_all");
	}
	
	//ALLボタンを上げた
	void OnUp()
	{
		GetComponent<tk2dSprite>().SetSprite("btn_pet_all");	
	}
	
	//ALLボタンを押した
	void OnClick()
	{
		CommonModel c_model = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CommonModel>();
		
		// The manager's current scene picks the code: pet main sends BTN_FARM and owner main sends
		// BTN_ANIMAL; any other scene sends nothing.
		if(define.SCENE_PET_MAIN == c_model.GetScene())
		{
			click_btn(PetMainModel.BTN_FARM);//select_scene
		}
		else if(define.SCENE_OWNER_MAIN == c_model.GetScene())
		{
			click_btn(OwnerMainModel.BTN_ANIMAL);//select_scene	
		}
	}
}
