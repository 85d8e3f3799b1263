/*
 * Shows one selectable stage icon: it picks the stage sprite from place_kind and writes the title,
 * food cost and turn limit into child text meshes. It also stores the map number so OnClick can
 * hand it to btn_click, which means one of the two setters must run before a click.
 */
using UnityEngine;

public class EventStageIconObjectView : MonoBehaviour 
{

	public delegate void funcDelegate(string map_no);

	public GameObject Title;
	public GameObject NeedFood;
	public GameObject LimitTurn;

	private string map_no;
	public funcDelegate	btn_click;

	public void SetEventStageInfo(string t_map_no, string place_kind, string title, string need_food, string limit_turn, SelectAdventureModel s_model)
	{

		this.map_no = t_map_no;
		
		this.GetComponent<tk2dSprite>().SetSprite("stage_" + place_kind);

		Title.GetComponent<tk2dTextMesh>().text = title;
		Title.GetComponent<tk2dTextMesh>().Commit();
		
		// The pet's food use is appended as text, not added: need_food "3" with a pet that eats 2
		// shows "3 + 2".
		NeedFood.GetComponent<tk2dTextMesh>().text = need_food + " + " + s_model.GetPlayPetEatFood().ToString();
		NeedFood.GetComponent<tk2dTextMesh>().Commit();
		
		LimitTurn.GetComponent<tk2dTextMesh>().text = limit_turn;
		LimitTurn.GetComponent<tk2dTextMesh>().Commit();
	}

	public void SetTutorialStageInfo(string t_map_no, string place_kind, string title, string need_food, string limit_turn, SelectAdventureModel s_model)
	{
		
		this.map_no = t_map_no;
		
		this.GetComponent<tk2dSprite>().SetSprite("stage_" + place_kind);
		
		Title.GetComponent<tk2dTextMesh>().text = title;
		Title.GetComponent<tk2dTextMesh>().Commit();
		
		// Tutorial stages show need_food alone, without the pet's food use.
		NeedFood.GetComponent<tk2dTextMesh>().text = need_food;
		NeedFood.GetComponent<tk2dTextMesh>().Commit();
		
		LimitTurn.GetComponent<tk2dTextMesh>().text = limit_turn;
		LimitTurn.GetComponent<tk2dTextMesh>().Commit();
	}

	private void DestroyObject()
	{
		Destroy(gameObject);
	}
	
	//ボタン処理
	void OnDown()
	{
	}
	void OnUp()
	{
	}
	void OnClick()
	{
		this.btn_click(map_no);
	}
	
}
