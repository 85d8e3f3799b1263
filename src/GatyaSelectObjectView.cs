using UnityEngine;

//<summary>
//ガチャ選択画面のViewクラス
//</summary>
public class GatyaSelectObjectView : MonoBehaviour {
	
	//<summary>
	//マナガチャ消費マナ数
	//</summary>
	public GameObject PayText;
	//<summary>
	//マナガチャボタン
	//</summary>
	public GameObject PayBtn;
	//<summary>
	//エサガチャボタン
	//</summary>
	public GameObject FoodBtn;
	//<summary>
	//エサガチャ終了テキスト
	//</summary>
	public GameObject FoodEndtext;
	//<summary>
	//ペットガチャボタン
	//</summary>
	public GameObject PetBtn;
	//<summary>
	//ペットガチャ終了テキスト
	//</summary>
	public GameObject PetEndText;
	//<summary>
	//バナー画像
	//</summary>
	public GameObject Banner;
	//<summary>
	//戻るボタン
	//</summary>
	public GameObject BackBtn;
	
	//<summary>
	//ボタンに割り当てる関数
	//</summary>
	public delegate void funcDelegate(int kind);
	/// <summary>
	/// Receives one of ShopModel.GATYA_PAY, GATYA_FOOD or GATYA_PET, depending on the button.
	/// </summary>
	public funcDelegate click_btn = null;
	
	public delegate void funcDelegate2();
	/// <summary>
	/// Called from OnBackCLick after Destroy has been requested on this object.
	/// </summary>
	public funcDelegate2 click_back_btn = null;
	
	//<summary>
	//マナガチャボタン離した時のView
	//</summary>
	private void OnPayBtnUp()
	{
		// All three gacha buttons share the sprite names: "_01" when released, "_02" while
		// pressed.
		PayBtn.GetComponent<tk2dSprite>().SetSprite("button_gacha_01");
	}
	
	//<summary>
	//マナガチャボタン押した時のView
	//</summary>
	private void OnPayBtnDown()
	{
		PayBtn.GetComponent<tk2dSprite>().SetSprite("button_gacha_02");
	}
	
	//<summary>
	//マナガチャボタン押した時の挙動
	//</summary>
	private void OnPayBtnClick()
	{
		click_btn(ShopModel.GATYA_PAY);
	}
	
	//<summary>
	//エサガチャボタン離した時のView
	//</summary>
	private void OnFoodBtnUp()
	{
		FoodBtn.GetComponent<tk2dSprite>().SetSprite("button_gacha_01");
	}
	
	//<summary>
	//エサガチャボタン押した時のView
	//</summary>
	private void OnFoodBtnDown()
	{
		FoodBtn.GetComponent<tk2dSprite>().SetSprite("button_gacha_02");
	}
	
	//<summary>
	//エサガチャボタン押した時の挙動
	//</summary>
	private void OnFoodBtnClick()
	{
		click_btn(ShopModel.GATYA_FOOD);
	}
	
	//<summary>
	//ペットガチャボタン離した時のView
	//</summary>
	private void OnPetBtnUp()
	{
		PetBtn.GetComponent<tk2dSprite>().SetSprite("button_gacha_01");
	}
	
	//<summary>
	//ペットガチャボタン押した時のView
	//</summary>
	private void OnPetBtnDown()
	{
		PetBtn.GetComponent<tk2dSprite>().SetSprite("button_gacha_02");
	}
	
	//<summary>
	//ペットガチャボタン押した時の挙動
	//</summary>
	private void OnPetBtnClick()
	{
		click_btn(ShopModel.GATYA_PET);
	}
	
	//<summary>
	//マナガチャの消費マナ表示をセット
	//</summary>
	public void SetPayGachaText(ShopModel s_model){
		// The label is "消費マナ：" followed by whatever GetPayGatyaNeccesaryMana returns.
		this.PayText.GetComponent<tk2dTextMesh>().text = "消費マナ："+s_model.GetPayGatyaNeccesaryMana();
		this.PayText.GetComponent<tk2dTextMesh>().Commit();	
	}
	
	//<summary>
	//ペットガチャ本日終了テキストをセット
	//</summary>
	public void SetPetGachaTodayEndText(){
		// Nothing in this class turns the button back on or hides the end text again.
		this.PetBtn.SetActive(false);
		this.PetEndText.SetActive(true);
	}
	
	//<summary>
	//エサガチャ本日終了テキストをセット
	//</summary>
	public void SetFoodGachaTodayEndText(){
		// Nothing in this class turns the button back on or hides the end text again.
		this.FoodBtn.SetActive(false);
		this.FoodEndtext.SetActive(true);
	}
	
	//<summary>
	//ガチャ選択画面を削除
	//</summary>
	private void DestroyGachaSelect(){
		Destroy(this.gameObject);
	}
		
	//<summary>
	//戻るボタン押した時のView
	//</summary>
	private void OnBackDown()
	{
		BackBtn.GetComponent<tk2dSprite>().SetSprite("b_001_1");
	}
	
	
	//<summary>
	//戻るボタン押した時の挙動
	//</summary>
	private void OnBackCLick()
	{
		// Unity destroys the object only at the end of the frame, so click_back_btn below still
		// runs while this object exists.
		Destroy(this.gameObject);
		click_back_btn();
	}
	
	//<summary>
	//戻るボタン離した時のView
	//</summary>
	private void OnBackUp()
	{
		BackBtn.GetComponent<tk2dSprite>().SetSprite("b_001");
	}
}
