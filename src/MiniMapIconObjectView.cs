/*
 * Configures one minimap icon: SetIconSprite picks the tk2d sprite for a kind constant, and
 * SetPosition reparents the icon under a named map group and then places it. The map_kind argument
 * chooses between the simple minimap and the detailed map, which differ in root object and in how
 * the position is applied. Positions come from the AdventureModel on the main adventure object,
 * looked up by tile_no, so tile_no must be set before SetPosition.
 */
using System;
using UnityEngine;


public class MiniMapIconObjectView : MonoBehaviour
{
	public int tile_no;
 	public GameObject SecretBack;
 	
    /// <summary>
    /// A kind matching none of the constants leaves the current sprite unchanged.
    /// </summary>
    public void SetIconSprite(int kind)
    {
		if(define.MINIMAP_NORMAL == kind)
		{
			GetComponent<tk2dSprite>().SetSprite("map_icon_normal");
		}
		else if(define.MINIMAP_EVENT == kind)
		{
			GetComponent<tk2dSprite>().SetSprite("map_icon_event");
		}
		else if(define.MINIMAP_DISASTER == kind)
		{
			GetComponent<tk2dSprite>().SetSprite("map_icon_disaster");
		}
		else if(define.MINIMAP_ENEMY == kind)
		{
			GetComponent<tk2dSprite>().SetSprite("map_icon_monster");
		}
		else if(define.MINIMAP_CHARA == kind)
		{
			GetComponent<tk2dSprite>().SetSprite("map_icon_mark");
		}
		else if(define.MINIMAP_GOAL == kind)
		{
			GetComponent<tk2dSprite>().SetSprite("map_icon_goal");
		}
    }
	
	public void SetPosition(int kind,int map_kind)
   	{
   		string target_obj = string.Empty;
   		if(define.SIMPLAE == map_kind)
   		{
   			target_obj = define.ADVENTURE_MINIMAP_OBJECTNAME;
   		}
   		else
   		{
   			target_obj = define.ADVENTURE_DETAILMAP_OBJECTNAME;
   		}
   		
		// Normal, event, disaster and enemy icons go under a child group named after their kind,
		// while the character and goal icons go directly under the map root; if the target is not
		// found, the parent stays as it was.
		if(define .MINIMAP_NORMAL == kind)
		{
			if(null !=  GameObject.Find(target_obj + "/Normal"))
			{
				this.transform.parent = GameObject.Find(target_obj+ "/Normal").transform;
			}
		}
		else if(define.MINIMAP_EVENT == kind)
		{
			if(null !=  GameObject.Find(target_obj + "/Event"))
			{
				this.transform.parent = GameObject.Find(target_obj + "/Event").transform;
			}
		}
		else if(define.MINIMAP_DISASTER == kind)
		{
			if(null !=  GameObject.Find(target_obj + "/Disaster"))
			{
				this.transform.parent = GameObject.Find(target_obj + "/Disaster").transform;
			}
		}
		else if(define.MINIMAP_ENEMY == kind)
		{
			if(null !=  GameObject.Find(target_obj+ "/Enemy"))
			{
				this.transform.parent = GameObject.Find(target_obj + "/Enemy").transform;
			}
		}
		else if(define.MINIMAP_CHARA == kind)
		{
			if(null !=  GameObject.Find(target_obj))
			{
				this.transform.parent = GameObject.Find(target_obj).transform;
			}
		}
		else if(define.MINIMAP_GOAL == kind)
		{
			if(null !=  GameObject.Find(target_obj))
			{
				this.transform.parent = GameObject.Find(target_obj).transform;
			}
		}
		
		if(define.SIMPLAE == map_kind)
		{
			if(define.MINIMAP_CHARA == kind)
			{
				// On the simple map the character icon sits at its parent's origin; every other
				// kind takes the minimap position for its tile.
				this.transform.localPosition = new Vector3(0,0,0);
			}
			else
			{
				AdventureModel s_model = GameObject.Find(define.ADVENTURE_MAIN_OBJECT_NAME).GetComponent<AdventureModel>();
				this.transform.localPosition = s_model.GetMiniMapPosiotion(this.tile_no);
			}
		}
		else
		{
			AdventureModel s_model = GameObject.Find(define.ADVENTURE_MAIN_OBJECT_NAME).GetComponent<AdventureModel>();
			// The detail map sets world position rather than local position, then shrinks the icon
			// to 0.4 on each axis.
			this.transform.position = s_model.GetMiniMapDetailPosiotion(this.tile_no);
			this.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
		}
   	}
	
	public void DestroyObject()
   	{
   		UnityEngine.Object.Destroy(this.gameObject);
   	}
}
