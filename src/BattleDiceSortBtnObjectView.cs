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
		func();
	}


	// ソートボタンのアイコン変更
	public void SetSortBtnIcon(PetDetailModel s_model)
	{
		int sort_kind = s_model.GetSortKind();

		if (sort_kind == 1)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_all");
		}

		else if (sort_kind == 2)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_normal");
		}

		else if (sort_kind == 3)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_thuder");
		}

		else if (sort_kind == 4)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_green");
		}

		else if (sort_kind == 5)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_water");
		}

		else if (sort_kind == 6)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_fire");
		}

		else if (sort_kind == 7)
		{
			this.GetComponent<tk2dSprite>().SetSprite("sort_attackkind");
		}
	}



	public delegate void funcDelegate();
}
