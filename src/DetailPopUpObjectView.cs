/*
 * Fills a detail popup with a name, description and count, parents a character object under Base,
 * then slides Base into view; OK hands the popup's root back through click_btn. Calls go in order:
 * SetDetailData, which parks Base off-screen, then SetCharaSS, then DisplayAnim.
 */
using UnityEngine;
using System.Collections;

public class DetailPopUpObjectView : MonoBehaviour 
{
	public GameObject Base;
	public GameObject Name;
	public GameObject Discription;
	public GameObject Value;
	public GameObject OKBtn;

	public delegate void funcDelegate(GameObject obj);
	public funcDelegate click_btn;

	// BaseのObject整理
	public void SetDetailData(string name, string discript, int value, int kind)
	{
		// Parks Base well above the view so DisplayAnim can slide it down to y 90.
		Base.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);

		// 名前
		Name.GetComponent<tk2dTextMesh>().text = name;
		Name.GetComponent<tk2dTextMesh>().Commit();

		// 説明
		Discription.GetComponent<tk2dTextMesh>().text = discript;
		Discription.GetComponent<tk2dTextMesh>().Commit();

		// 数
		if(kind == CastleModel.BTN_PET)
		{
			Value.GetComponent<tk2dTextMesh>().text = "仕官数:" + value.ToString();
		}
		else
		{
			Value.GetComponent<tk2dTextMesh>().text = "討伐数:" + value.ToString();
		}
		Value.GetComponent<tk2dTextMesh>().Commit();
	}

	// Set Charactor SS
	public void SetCharaSS(GameObject obj)
	{
		obj.transform.parent = Base.transform;
		obj.transform.localPosition = new Vector3(0, 0, -1);
		// Scaled to 0.4 of its own scale and pushed to z -1 so it draws in front of Base.
		obj.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);//補正

	}

	// 表示されてくるアニメ
	public void DisplayAnim()
	{
		Hashtable hash = new Hashtable();
		hash.Add("y", 90);
		hash.Add("time", 0.2f);
		iTween.MoveTo(Base, hash);
	}

	// ボタンおし
	private void OnOKDown()
	{
	
	}

	// ボタンあげ
	private void OnOKUp()
	{
	
	}

	// ボタンクリック
	private void OnOKClick()
	{
		// Passes the popup root, not Base, so the owner can destroy the whole popup.
		click_btn(this.gameObject);
	}
}
