/*
 * Fits the stage icons' scroll area to its content by setting its length to the given position
 * minus 30, so 400 becomes 370.
 */
using UnityEngine;

//<summary>
//ステージアイコンのViewクラス
//</summary>
public class StageIconParentObjectView : MonoBehaviour
{
	public GameObject ScrollObjec;

	public void SetScrollContentSize(int posX){
		ScrollObjec.GetComponent<tk2dUIScrollableArea>().ContentLength = posX - 30;
	}
}
