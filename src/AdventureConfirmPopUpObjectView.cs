/*
 * Fills a confirmation pop-up's text mesh with a destination name followed by a fixed question. It
 * then points the Yes and No buttons' YesNoObjectView callbacks at one private handler and sets
 * their pressed and idle sprite names. The handler passes the chosen boolean and this pop-up's
 * GameObject to click_btn, so the owner can tell which pop-up answered. click_btn must be assigned
 * before either button is pressed, since it is invoked directly.
 */
using UnityEngine;

public class AdventureConfirmPopUpObjectView : MonoBehaviour 
{
	public delegate void funcDelegate(bool flg, GameObject obj);

	public GameObject Content;
	public GameObject Yesbtn;
	public GameObject Nobtn;

	public funcDelegate	click_btn;

	/// <summary>
	/// Builds three lines: the title of the model's currently selected map, the stage title looked
	/// up by map_no, and the question. Commit makes the text mesh rebuild with the new string.
	/// </summary>
	public void SetContent(string map_no, SelectAdventureModel s_model)
	{
		string content = string.Empty;
		content = s_model.GetMapTitleContent(s_model.GetSelectedMapNo()) + "\n";
		content = content + s_model.GetStageTitle(map_no) + "\n";
		content +=  "へおつかいにいきますか？";

		Content.GetComponent<tk2dTextMesh>().text = content;
		Content.GetComponent<tk2dTextMesh>().Commit();

		SetPopUpBtn();

	}

	/// <summary>
	/// Only title reaches the text, so the result is one title line plus the question.
	/// </summary>
	public void SetFriendContent(string map_no, string  title)
	{
		string content = string.Empty;
		content = title + "\n";
		content +=  "へおつかいにいきますか？";

		Content.GetComponent<tk2dTextMesh>().text = content;
		Content.GetComponent<tk2dTextMesh>().Commit();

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
	/// Produces the same text as the two-argument overload and repeats SetPopUpBtn's button setup
	/// inline.
	/// </summary>
	public void SetFriendContent(string title)
	{
		string content = string.Empty;
		content = content + title + "\n";
		content +=  "へおつかいにいきますか？";

		Content.GetComponent<tk2dTextMesh>().text = content;
		Content.GetComponent<tk2dTextMesh>().Commit();
		
		Yesbtn.GetComponent<YesNoObjectView>().func = new YesNoObjectView.funcDelegate(DeterminationChoice);
		Yesbtn.GetComponent<YesNoObjectView>().on_sprite_name = "btn_on_yes";
		Yesbtn.GetComponent<YesNoObjectView>().off_sprite_name = "btn_yes";
		
		Nobtn.GetComponent<YesNoObjectView>().func = new YesNoObjectView.funcDelegate(DeterminationChoice);
		Nobtn.GetComponent<YesNoObjectView>().on_sprite_name = "btn_on_leave";
		Nobtn.GetComponent<YesNoObjectView>().off_sprite_name = "btn_leave";
	}

	/// <summary>
	/// Yes and No share this handler, so the boolean the button passes is the only thing that tells
	/// the two answers apart.
	/// </summary>
	private void DeterminationChoice(bool selection)
	{
		this.click_btn(selection, this.gameObject);
	}

}
