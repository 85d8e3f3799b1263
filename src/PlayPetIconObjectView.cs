/*
 * Shows the play pet's icon by looking up the pet's kind from its unique id in the CommonModel.
 */
using UnityEngine;

/// <summary>
/// ãƒžã‚¤ãƒšãƒ¼ã‚¸ã‚·ãƒ¼ãƒ³ã®å¸¸ã«ç¨¼åƒã™ã‚‹ãƒ˜ãƒƒãƒ€ãƒ¼ãƒ‘ãƒ¼ãƒ„View
/// </summary>
public class PlayPetIconObjectView : MonoBehaviour {
	public GameObject PetIcon;

	// ãƒšãƒƒãƒˆã®å›³é‘‘ç•ªå·å–å¾—
	public void SetPetIcon(){
		// ãƒ¢ãƒ‡ãƒ«å–å¾—
		CommonModel c_model = GameObject.Find( define.MANAGER_OBJECT_NAME ).GetComponent<CommonModel>();

		// Appending the kind builds a sprite name such as "pet_icon_5" for kind 5.
		PetIcon.GetComponent<tk2dSprite>().SetSprite( "pet_icon_" + c_model.GetPetKindByUniqueID( c_model.GetPlayPetUniqueID() ) );
	}
}
