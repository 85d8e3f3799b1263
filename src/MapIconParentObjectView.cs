/*
 * Sizes the scrollable map-icon area to fit its icons.
 */
using UnityEngine;

//<summary>
//マップアイコンのスクロールエリアのViewクラス
//</summary>
public class MapIconParentObjectView : MonoBehaviour {

	public GameObject ScrollObjec;
	
	//<summary>
	//　コンテンツエリアの大きさを合わせる
	//</summary>
	public void SetScrollContentSize(int posX){		
		// The length is the given position minus 30, so 500 gives a content length of 470.
		ScrollObjec.GetComponent<tk2dUIScrollableArea>().ContentLength = posX - 30;
	}

}
