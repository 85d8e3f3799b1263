/*
 * Scrolling news ticker. SetNewsText sets the text, sizes the scroll area from the character count
 * and rewinds it, and Update advances the scroll value until it wraps back to the start.
 */
using UnityEngine;

public class MypageHeadNewsObjectView : MonoBehaviour {
	public GameObject NewsText;

	// ãƒ‹ãƒ¥ãƒ¼ã‚¹ã®å†…å®¹ã‚’è¨­å®š
	public void SetNewsText( string content ){

		// ãƒ‹ãƒ¥ãƒ¼ã‚¹ã®å†…å®¹ã‚’è¨­å®š
		NewsText.GetComponent<tk2dTextMesh>().text = content;
		NewsText.GetComponent<tk2dTextMesh>().Commit();

		// æ–‡å­—ã®é•·ã•ã‚’å–å¾—
		int length = content.Length;

		// ãƒ‹ãƒ¥ãƒ¼ã‚¹ã®ç¯„å›²ã‚’æ–‡å­—æ•°ã‹ã‚‰æŠŠæ¡
		GetComponent<tk2dUIScrollableArea>().ContentLength = ( length * 20 ) + 800;
		GetComponent<tk2dUIScrollableArea>().Value = 0.0f;
	}


	void Update () {
		if ( GetComponent<tk2dUIScrollableArea>().Value < 1.0f ) {
			// Adding deltaTime / 10 means one pass from 0 to 1 takes about 10 seconds before the
			// value resets to 0.
			GetComponent<tk2dUIScrollableArea>().Value += Time.deltaTime / 10.0f;
		} else {
			GetComponent<tk2dUIScrollableArea>().Value = 0.0f;
		}
	}
}
