/*
 * Confirmation pop-up for spending one mana: it shows the model's current mana and that value
 * minus one. Both buttons go through one handler that passes the choice and this pop-up's
 * GameObject to click_btn.
 */
using UnityEngine;

public class FoodRecoveryConfirmPopUpObjectView : MonoBehaviour 
{
	public delegate void funcDelegate(bool flg, GameObject obj);

	public GameObject Yesbtn;
	public GameObject Nobtn;
	public GameObject BeforeMana;
	public GameObject AfterMana;

	public funcDelegate	click_btn;
	
	public void SetContent(SelectAdventureModel s_model)
	{
		BeforeMana.GetComponent<tk2dTextMesh>().text = s_model.GetMana().ToString();
		BeforeMana.GetComponent<tk2dTextMesh>().Commit();

		// No lower bound is applied: 5 mana shows 4, and 0 mana would show -1.
		AfterMana.GetComponent<tk2dTextMesh>().text = (s_model.GetMana() - 1).ToString();
		AfterMana.GetComponent<tk2dTextMesh>().Commit();
		
		SetPopUpBtn();
	}

	private void SetPopUpBtn()
	{
		Yesbtn.GetComponent<YesNoObjectView>().func = new YesNoObjectView.funcDelegate(DeterminationChoice);
		Yesbtn.GetComponent<YesNoObjectView>().on_sprite_name = "btn_on_yes";
		Yesbtn.GetComponent<YesNoObjectView>().off_sprite_name = "btn_yes";
		
		Nobtn.GetComponent<YesNoObjectView>().func = new YesNoObjectView.funcDelegate(DeterminationChoice);
		Nobtn.GetComponent<YesNoObjectView>().on_sprite_name = "btn_on_leave";
		Nobtn.GetComponent<YesNoObjectView>().off_sprite_name = "btn_leave";
	}

	/// <summary>
	/// click_btn must be set before either button fires.
	/// </summary>
	private void DeterminationChoice(bool selection)
	{
		this.click_btn(selection, this.gameObject);
	}

}
