/*
 * Parent view for the credit list that sets the scrollable content length and slides the list and
 * its scroll bar off screen and back together. UndisplayAnim sends the list to x = -1000 and moves
 * the scroll bar 1000 left of where it is now. DisplayAnim returns the list to x = 0 and moves the
 * bar 1000 right.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ã‚¯ãƒ¬ã‚¸ãƒƒãƒˆã®è¦ªView
/// </summary>
public class CreditParentObjectView : MonoBehaviour {
	public GameObject ScrollObjec = null;
	public GameObject ScrollBar = null;

	// ã‚¹ã‚¯ãƒ­ãƒ¼ãƒ«ç¯„å›²ã®è¨­å®š
	public void SetScrollContentSize( int posY ){
		// posY is used directly as the scroll area's content length.
		ScrollObjec.GetComponent<tk2dUIScrollableArea>().ContentLength = posY;
	}

	// éžè¡¨ç¤ºã‚¢ãƒ‹ãƒ¡ãƒ¼ã‚·ãƒ§ãƒ³
	public void UndisplayAnim(){
		Hashtable data = new Hashtable();
		data.Add("x", -1000);
		data.Add("time", 0.5f);
		iTween.MoveTo( gameObject, data );
		Hashtable data1 = new Hashtable();
		// The bar's target is relative to its current x, so hide and show calls must alternate, or
		// each extra call shifts the bar another 1000.
		data1.Add("x", ScrollBar.transform.localPosition.x - 1000);
		data1.Add("time", 0.5f);
		iTween.MoveTo( ScrollBar, data1 );
	}

	// è¡¨ç¤ºã‚¢ãƒ‹ãƒ¡ãƒ¼ã‚·ãƒ§ãƒ³
	public void DisplayAnim(){
		Hashtable data = new Hashtable();
		data.Add("x", 0);
		data.Add("time", 0.5f);
		iTween.MoveTo( gameObject, data );
		Hashtable data1 = new Hashtable();
		data1.Add("x", ScrollBar.transform.localPosition.x + 1000);
		data1.Add("time", 0.5f);
		iTween.MoveTo( ScrollBar, data1 );
	}
}
