/*
 * Shared helpers that write one status value into a tk2d component on the given object: an
 * attribute icon, an "hp/max" text, a horizontal meter clip or a name. Each helper fetches the
 * component it needs from obj, so obj must carry that component.
 */
using UnityEngine;

public class StatusObjectViewParent : MonoBehaviour {
	
	public void SetAttirbute( GameObject obj, int value ) {
		// An attribute value matching none of the five constants leaves the sprite as it was.
		if( define.ATTRIBUTE_FIRE == value ) {
			obj.GetComponent<tk2dSprite>().SetSprite("type_fire");
		}
		else if( define.ATTRIBUTE_GREEN == value ) {
			obj.GetComponent<tk2dSprite>().SetSprite("type_green");
		}
		else if( define.ATTRIBUTE_NONE == value ) {
			obj.GetComponent<tk2dSprite>().SetSprite("type_normal");
		}
		else if( define.ATTRIBUTE_THUNDER == value ) {
			obj.GetComponent<tk2dSprite>().SetSprite("type_thunder");
		}
		else if( define.ATTRIBUTE_WATER == value ) {
			obj.GetComponent<tk2dSprite>().SetSprite("type_water");
		}
	}
	
	public void SetHP( GameObject obj, int value, int max_value ) {
		
		tk2dTextMesh textmesh = obj.GetComponent<tk2dTextMesh>();
		// Example: value 35 and max_value 120 give "35/120".
		textmesh.text = value.ToString() + "/" + max_value.ToString();;
		textmesh.Commit();
	}
	
	public void SetHPMeter( GameObject obj, float value ) {
		
		tk2dClippedSprite clippedsprite = obj.GetComponent<tk2dClippedSprite>();
		// Clips the sprite from the right: 1.0 shows the full bar and 0.5 shows its left half.
		clippedsprite.clipTopRight = new Vector2(value, 1.0f);
	}
	
	public void SetName( GameObject obj, string value ) {
		
		tk2dTextMesh textmesh = obj.GetComponent<tk2dTextMesh>();
		// Commit rebuilds the mesh so the new text is drawn.
		textmesh.text = value;
		textmesh.Commit();
	}
}
