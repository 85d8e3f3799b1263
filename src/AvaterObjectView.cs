/*
 * Picks the avatar's body and eye sprites from the owner's character kind, sex and eye number,
 * using one sprite collection per sex.
 */
using UnityEngine;

public class AvaterObjectView : MonoBehaviour 
{
	public tk2dSpriteCollectionData woman_col = null;		// 女アバターのスプライトコレクションデータ
	public tk2dSpriteCollectionData man_col = null;			// 男アバターのスプライトコレクションデータ
	public GameObject Eye = null;
	
	public void SetAvaterSprite(OwnerMainModel s_model)
	{
		int avater_kind = s_model.GetPlayOwnerOriginalKind();	//キャラの種類

		int sex = s_model.GetOwnerSex();	// 性別
		
		// 男アバター設定スプライト種類
		if (define.OWNER_SEX_MAN == sex)
		{
			// Sprite names are a prefix plus the number, e.g. kind 3 gives "m3" and eye 2 gives
			// "m_eye2". A sex value matching neither constant leaves both sprites unchanged.
			this.GetComponent<tk2dSprite>().SetSprite(man_col,"m"+ avater_kind.ToString());
			Eye.GetComponent<tk2dSprite>().SetSprite(man_col,"m_eye" + s_model.GetOwnerEye().ToString());	//アバターの中に入っているEye部分を再設定
		}
		
		// 女アバター設定スプライト種類
		else if (define.OWNER_SEX_WOMAN == sex)
		{
			this.GetComponent<tk2dSprite>().SetSprite(woman_col,"w"+ avater_kind.ToString());
			Eye.GetComponent<tk2dSprite>().SetSprite(woman_col,"w_eye" + s_model.GetOwnerEye().ToString());	//女Eye
		}

	}

}
