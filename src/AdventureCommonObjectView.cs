/*
 * Holds scene references for a background layer, a background and a header, and lets callers show
 * or hide the background object.
 */
using UnityEngine;

public class AdventureCommonObjectView : MonoBehaviour {

	public GameObject BackGroundLayer; //èƒŒæ™¯ãƒ¬ã‚¤ãƒ¤ãƒ¼
	public GameObject BackGround;      //ã‚­ãƒ£ãƒ³ã‚»ãƒ«èƒŒæ™¯
	public GameObject Head;            //åŸºæœ¬æƒ…å ±ãƒ˜ãƒƒãƒ€ãƒ¼

	// èƒŒæ™¯èƒŒæ™¯ã®æä¾›è¨­å®š
	public void SetActiveBackGround( bool flg ){
		// Deactivating the object also hides all of its children.
		BackGround.SetActive( flg );
	}
}
