/*
 * Sort button that forwards clicks to func and shows an icon that matches the model's current sort
 * kind.
 */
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
		// Each of the four PetDetailModel sort constants maps to its own sprite; any other value
		// leaves the current sprite unchanged.
		var kind = s_model.GetSortKind();
		if (kind == PetDetailModel.SORT_ALL) {
			this.GetComponent<tk2dSprite> ().SetSprite ("sort_all");
		} else if (kind == PetDetailModel.SORT_MOVE) {
			this.GetComponent<tk2dSprite> ().SetSprite ("sort_move");
		} else if (kind == PetDetailModel.SORT_ITEM) {
			this.GetComponent<tk2dSprite> ().SetSprite ("sort_search");
		} else if (kind == PetDetailModel.SORT_ENEMY) {
			this.GetComponent<tk2dSprite> ().SetSprite ("sort_monster");
		}
	}
}
