/*
 * Shows one pet's icon and count and reports that pet's kind through click_btn when tapped;
 * SetIconSprite must run before any click, or pet_kind stays 0.
 */
using UnityEngine;

public class OfficerPetIconObjectView : MonoBehaviour 
{
	private int pet_kind;
	public GameObject Icon;
	public GameObject Count;

	public delegate void funcDelegate(int pet_kind);
	public funcDelegate click_btn;

	// ボタン押し
	private void OnDown()
	{
	}
	// ボタンあげ
	private void OnUp()
	{
	}

	private void OnClick()
	{	
		click_btn(pet_kind);
	}

	// アイコンSprite
	public void SetIconSprite(int kind, int count)
	{
		pet_kind = kind;

		// Sprite name is built from the kind, e.g. kind 3 selects "pet_icon_3".
		Icon.GetComponent<tk2dSprite>().SetSprite("pet_icon_" + kind.ToString());

		Count.GetComponent<tk2dTextMesh>().text = count.ToString();
		Count.GetComponent<tk2dTextMesh>().Commit();
	}

	// 破棄
	private void DestroyIcon()
	{
		Destroy(this.gameObject);
	}
}
