/*
 * A button that swaps its tk2dSprite to on_sprite_name on press and to off_sprite_name on release,
 * skipping empty names, and on click passes its fixed selection flag to func.
 */
using UnityEngine;

public class YesNoObjectView : MonoBehaviour {

	public delegate void funcDelegate(bool flg);
	public funcDelegate func;
	public bool selection;

	public string off_sprite_name = string.Empty;
	public string on_sprite_name = string.Empty;

	private void OnDown(){
		if (string.Empty != this.on_sprite_name) {
			this.GetComponent<tk2dSprite>().SetSprite(this.on_sprite_name);
		}
	}

	private void OnUp(){
		if (string.Empty != this.off_sprite_name) {
			this.GetComponent<tk2dSprite>().SetSprite(this.off_sprite_name);
		}
	}

	private void OnClick(){
		func(selection);
	}
}
