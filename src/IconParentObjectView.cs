/*
 * Wraps a tk2d scrollable area that holds a grid of icons and lets the builder set how long its
 * content is.
 */
using UnityEngine;

/// <summary>
/// å›³é‘‘ãªã©ã§åˆ©ç”¨ã™ã‚‹ã‚¢ã‚¤ã‚³ãƒ³ä¸¦ã¹ç®±ç”¨View
/// </summary>
public class IconParentObjectView : MonoBehaviour {
	public GameObject ScrollObjec = null;

	// ã‚¹ã‚¯ãƒ­ãƒ¼ãƒ«ç¯„å›²ã®è¨­å®š
	public void SetScrollContentSize( int posY ){
		// posY is used directly as the content length.
		ScrollObjec.GetComponent<tk2dUIScrollableArea>().ContentLength = posY;
	}
}
