/*
 * Icon for a friend's stage: it fills the name, title, food cost, turn limit, login time and a pet
 * icon from the passed data. It caches the map number, user name, title and user id so OnClick can
 * hand all four to btn_click.
 */
using UnityEngine;

public class FriendStageIconObjectView : MonoBehaviour 
{

	public delegate void funcDelegate(string map_no, string user_name, string title, int user_id);

	public GameObject Name;
	public GameObject Title;
	public GameObject NeedFood;
	public GameObject LimitTurn;
	public GameObject LoginTime;
	public GameObject PetIcon;

	private string map_no;
	private string user_name;
	private string title;
	private int user_id;
	public funcDelegate	btn_click;

	public void SetFriendStageInfo(string t_map_no, FriendMapInfoData data, SelectAdventureModel s_model, string name, string login_text, int t_user_id)
	{
		this.user_id = t_user_id;
		this.map_no = t_map_no;
		this.user_name = name;
		this.title = data.Title;
		
		this.GetComponent<tk2dSprite>().SetSprite("stage_" + data.place_kind);
		
		Name.GetComponent<tk2dTextMesh>().text = name;
		Name.GetComponent<tk2dTextMesh>().Commit();
		
		Title.GetComponent<tk2dTextMesh>().text = data.Title;
		Title.GetComponent<tk2dTextMesh>().Commit();
		
		// Food cost is shown as NeedFood, then " + ", then the pet's food use, for example "4 +
		// 2", not as a sum.
		NeedFood.GetComponent<tk2dTextMesh>().text = data.NeedFood.ToString() + " + " + s_model.GetPlayPetEatFood().ToString();
		NeedFood.GetComponent<tk2dTextMesh>().Commit();
		
		LimitTurn.GetComponent<tk2dTextMesh>().text = data.LimitTurn.ToString();
		LimitTurn.GetComponent<tk2dTextMesh>().Commit();
		
		// The model formats login_text and writes it into the LoginTime object itself.
		s_model.SetLoginTime(login_text, LoginTime);
		
		// The pet icon is keyed by the map number, not by the user id.
		PetIcon.GetComponent<tk2dSprite>().SetSprite("pet_icon_" +  map_no);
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
		this.btn_click(map_no, user_name, title, user_id);
	}
	
}
