/*
 * Shows the icon for one result item, taking the sprite family from the item's kind in
 * ResultModel.
 */
using UnityEngine;

public class ResultGetItemIconObjectView : MonoBehaviour
{
	public GameObject Icon;

	public GameObject Frame;

	public void SetItemIcon(tk2dSpriteCollectionData col, int item_no)
	{
		ResultModel r_model = GameObject.Find (define.RESULT_MAIN_OBJECT_NAME).GetComponent<ResultModel > ();

		int kind = r_model.ItemKind(item_no);

		if (define.ITEM_KIND_CHARA == kind) 
		{
			// The item number includes its kind's base value; subtracting ITEM_KIND_CHARA leaves
			// the index used in the sprite name.
			item_no -= define.ITEM_KIND_CHARA;
			Icon.GetComponent<tk2dSprite>().SetSprite(col, "pet_icon_" + item_no);
		}
		
		else if (define.ITEM_KIND_ANIMAL == kind) 
		{
			item_no -= define.ITEM_KIND_ANIMAL;
			Icon.GetComponent<tk2dSprite>().SetSprite(col, "owner_icon_" + item_no);
			// Only owner and evolution icons hide the frame. Pet icons keep it, and a kind that
			// matches none of the three leaves the sprite unchanged.
			Frame.renderer.enabled = false;
		}
		
		else if (define.ITEM_KIND_EVOLUTION == kind) 
		{
			item_no -= define.ITEM_KIND_EVOLUTION;
			Icon.GetComponent<tk2dSprite>().SetSprite(col, "evo_" + item_no);
			Frame.renderer.enabled = false;
		}
	}
}
