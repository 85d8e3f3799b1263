using UnityEngine;

public class MoveDiceSortBtnObjectView : MonoBehaviour
{
	// Property Area
	
	public delegate void funcDelegate();
	public funcDelegate func;
	
	// Method Area
	
	private void OnDown()
	{
		
	}
	
	private void OnUp()
	{
		
	}
	
	private void OnClick()
	{
		func();
	}
	
	public void SetSortBtnIcon(PetDetailModel s_model)
	{
		var kind = s_model.GetSortKind();
		if (kind == 1) {
			this.GetComponent<tk2dSprite> ().SetSprite ("sort_all");
		} else if (kind == 2) {
			this.GetComponent<tk2dSprite> ().SetSprite ("sort_move");
		} else if (kind == 3) {
			this.GetComponent<tk2dSprite> ().SetSprite ("sort_search");
		} else if (kind == 4) {
			this.GetComponent<tk2dSprite> ().SetSprite ("sort_monster");
		}
	}
}
