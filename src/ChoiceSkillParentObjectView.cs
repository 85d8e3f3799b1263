/*
 * Sets the scroll area's content length to the given Y plus 30 units of padding.
 */
using UnityEngine;

public class ChoiceSkillParentObjectView : MonoBehaviour {

	public GameObject ScrollObjec;
	public void SetScrollContentSize(int posY)
	{
		ScrollObjec.GetComponent<tk2dUIScrollableArea>().ContentLength = posY + 30;
	}
}
