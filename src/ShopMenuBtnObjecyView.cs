using UnityEngine;

//<summary>
//ショップメニューのView
//</summary>
public class ShopMenuBtnObjecyView : MonoBehaviour {
	
	//<summary>
	//マナボタン
	//</summary>
	public GameObject ManaBtn;
	//<summary>
	//ガチャボタン
	//</summary>
	public GameObject GatyaBtn;
	//<summary>
	//フレンドボタン
	//</summary>
	public GameObject FriendBtn;
	//<summary>
	//ごはんボタン
	//</summary>
	public GameObject FoodBtn;
	//<summary>
	//ファームボタン
	//</summary>
	public GameObject FarmBtn;
	
	//<summary>
	//ボタンに割り当てる関数
	//</summary>
	public delegate void funcDelegate(int kind);
	/// <summary>
	/// Receives one of the ShopModel.MENU_* values, depending on the button.
	/// </summary>
	public funcDelegate click_btn = null;
	
	//<summary>
	//マナボタン押した時のView
	//</summary>
	private void OnManaDown()
	{
		// Each menu button uses "_02" while pressed and "_01" when released.
		ManaBtn.GetComponent<tk2dSprite>().SetSprite("button_shop_mana_02");
	}
	
	//<summary>
	//マナボタン離した時のView
	//</summary>
	private void OnManaUp()
	{
		ManaBtn.GetComponent<tk2dSprite>().SetSprite("button_shop_mana_01");
	}
	
	//<summary>
	//マナボタン押した時の挙動
	//</summary>
	private void OnManaClick()
	{
		click_btn(ShopModel.MENU_MANA);
	}
	
	//<summary>
	//ガチャボタン押した時のView
	//</summary>
	private void OnGatyaDown()
	{
		// The gacha button uses the "pet" sprite names, not "gatya" ones.
		GatyaBtn.GetComponent<tk2dSprite>().SetSprite("button_shop_pet_02");
	}
	
	//<summary>
	//ガチャボタン離した時のView
	//</summary>
	private void OnGatyaUp()
	{
		GatyaBtn.GetComponent<tk2dSprite>().SetSprite("button_shop_pet_01");
	}
	
	//<summary>
	//ガチャボタン押した時の挙動
	//</summary>
	private void OnGatyaClick()
	{
		click_btn(ShopModel.MENU_GATYA);
	}
		
	//<summary>
	//フレンドボタン押した時のView
	//</summary>
	private void OnFriendDown()
	{
		FriendBtn.GetComponent<tk2dSprite>().SetSprite("button_shop_friend_02");
	}
	
	//<summary>
	//フレンドボタン離した時のView
	//</summary>
	private void OnFriendUp()
	{
		FriendBtn.GetComponent<tk2dSprite>().SetSprite("button_shop_friend_01");
	}
	
	//<summary>
	//フレンドボタン押した時の挙動
	//</summary>
	private void OnFriendClick()
	{
		click_btn(ShopModel.MENU_FRIEND);
	}
	
	//<summary>
	//ごはんボタン押した時のView
	//</summary>
	private void OnFoodDown()
	{
		FoodBtn.GetComponent<tk2dSprite>().SetSprite("button_shop_food_02");
	}
	
	//<summary>
	//ごはんボタン離した時のView
	//</summary>
	private void OnFoodUp()
	{
		FoodBtn.GetComponent<tk2dSprite>().SetSprite("button_shop_food_01");
	}
	
	//<summary>
	//ごはんボタン押した時の挙動
	//</summary>
	private void OnFoodClick()
	{
		click_btn(ShopModel.MENU_FOOD);
	}
	
	//<summary>
	//ファームボタン押した時のView
	//</summary>
	private void OnFarmDown()
	{
		FarmBtn.GetComponent<tk2dSprite>().SetSprite("button_shop_farm_02");
	}
	
	//<summary>
	//ファームボタン離した時のView
	//</summary>
	private void OnFarmUp()
	{
		FarmBtn.GetComponent<tk2dSprite>().SetSprite("button_shop_farm_01");
	}
	
	//<summary>
	//ファームボタン押した時の挙動
	//</summary>
	private void OnFarmClick()
	{
		click_btn(ShopModel.MENU_FARM);
	}
}
