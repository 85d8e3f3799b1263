/*
 * Fills in and animates a detail popup for one animal. SetDetailData writes the texts and the icon
 * and parks the popup base away from view. SetCharaSS hangs a character object under that base,
 * DisplayAnim slides the base into place, and the OK button reports back through click_btn.
 */
using UnityEngine;
using System.Collections;

public class AnimalDetailPopUpObjectView : MonoBehaviour {

	public delegate void funcDelegate(GameObject obj);
	
	public GameObject Base;
	public GameObject Name;
	public GameObject Discription;
	public GameObject Icon;
	public GameObject OKBtn;
	int u_id;

	public funcDelegate click_btn;

	public void SetDetailData(string name, string discript, int kind, AnimalModel s_model){

		// Starting at y = 1000 keeps the base away until DisplayAnim tweens it to y = 90 over 0.2
		// seconds.
		Base.transform.localPosition = new Vector3(0,1000,0);

		Icon.GetComponent<tk2dSprite>().SetSprite("owner_icon_" + s_model.GetOriginalOwnerID(kind).ToString());

		Name.GetComponent<tk2dTextMesh>().text = name;
		Name.GetComponent<tk2dTextMesh>().Commit();

		Discription.GetComponent<tk2dTextMesh>().text = discript;
		Discription.GetComponent<tk2dTextMesh>().Commit();

	}

	public void SetCharaSS(GameObject obj){
		obj.transform.parent = Base.transform;
		obj.transform.localPosition = new Vector3(0,0,-1f);
		obj.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
	}

	public void DisplayAnim(){
		Hashtable h1 = new Hashtable();
		h1.Add("y", 90);
		h1.Add("time", 0.2f);

		iTween.MoveTo(Base, h1);
	}

	void OnOKDown(){
	}
	
	void OnOKClick(){
		// click_btn must be assigned before the button is clicked, since invoking a null delegate
		// throws.
		click_btn(this.gameObject);
	}
	
	void OnOKUp(){
	}
}
