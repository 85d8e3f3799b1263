/*
 * Shows one mana purchase option. SetPurchaseInfo stores the price, amount and product id, and
 * writes the amount and the yen price to text meshes. The button sprite changes on press and
 * release, and a click passes the stored product id and amount to click_btn, which the owner must
 * assign first.
 */
using UnityEngine;

//<summary>
//マナ課金項目のView
//</summary>
public class BuyManaObjectView : MonoBehaviour {
	
	int price;
	int count;
	string product_id;
	
	public GameObject BuyBtn;
	public GameObject ManaCount;
	public GameObject Price;
	public GameObject Count;
	
	public delegate void funcDelegate(string product_id,int count);
	
	public funcDelegate click_btn = null;
	
	//<summary>
	//表示データをセット
	//</summary>
	public void SetPurchaseInfo(int t_price,int t_cnt,string t_product_id){
		price		= t_price;
		count		= t_cnt;
		product_id	= t_product_id;
		
		ManaCount.GetComponent<tk2dTextMesh>().text = t_cnt.ToString();
		ManaCount.GetComponent<tk2dTextMesh>().Commit();
		// The price is prefixed with an arrow and a yen sign, so a price of 120 reads "→ ¥120".
		Price.GetComponent<tk2dTextMesh>().text = "→ ¥"+price.ToString();
		Price.GetComponent<tk2dTextMesh>().Commit();
	}
	
	//action
	private void OnDown(){
		BuyBtn.GetComponent<tk2dSprite>().SetSprite("b_007_1");
	}
	
	//action
	private void OnUp(){
		BuyBtn.GetComponent<tk2dSprite>().SetSprite("b_007");
	}
	
	//action
	private void OnClick(){
		click_btn(product_id,count);
	}
}
