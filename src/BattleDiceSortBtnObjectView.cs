/*
 * Forwards clicks to a callback set by the owner and shows the icon for the model's current sort
 * kind.
 */
using UnityEngine;

public class BattleDiceSortBtnObjectView : MonoBehaviour
{

	public funcDelegate func;

	void OnDown()
	{

	}

	void OnUp()
	{

	}

	void OnClick()
	{
		// func must be assigned before the first click, or this call throws.
		func();
	}


	// ソートボタンのアイコン変更
	public void SetSortBtnIcon(PetDetailModel s_model)
	{
		// Each sort constant maps to one sprite name in the sprite's current collection. A value
		// matching none of them keeps the icon already shown.
		int sort_kind = s_model.GetSortKind();

		if (sort_kind == PetDetailModel.SORT_ALL)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_all");
		}

		else if (sort_kind == PetDetailModel.SORT_NORMAL)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_normal");
		}

		else if (sort_kind == PetDetailModel.SORT_THUNDER)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_thuder");
		}

		else if (sort_kind == PetDetailModel.SORT_GREEN)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_green");
		}

		else if (sort_kind == PetDetailModel.SORT_WATER)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_water");
		}

		else if (sort_kind == PetDetailModel.SORT_FIRE)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_fire");
		}

		else if (sort_kind == PetDetailModel.SORT_ATTACK_KIND)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_attackkind");
		}
	}



	public delegate void funcDelegate();
}
