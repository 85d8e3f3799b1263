/*
 * Shows one favorite slot as a pet icon with its attribute badge, or as an owner icon, reading the
 * slot's contents from the CommonModel on the manager object. Each Set method looks up the ID
 * stored at position favorite_no and picks a state. An ID of 0 hides the icon and disables the
 * slot. For pets, a kind lookup of -1 does the same. The pet or owner currently in play is drawn
 * but disabled, and any other ID is drawn and enabled. enable_btn is invoked while drawing, and
 * pushed_btn on a click, so both must be assigned first.
 */
using System;
using UnityEngine;

// MainMenu画面のアイコン表示を管理するクラス
public class FavoriteIconObjectView : MonoBehaviour
{
	// お気に入りに登録されている要素のナンバー
	public int favorite_no;
	
	// 属性
	public GameObject Attribute;
	
	// ペットのアイコン、お気に入り画面ボタン処理クラス
	public funcDelegate pushed_btn;
	
	// ペットの登録が未登録の箇所やお気に入りタブのない暑さのボタンを押すことができないように制御するクラス
	public funcUnableDelegate enable_btn;
	
	// ペットのアイコンを表示する
	public void SetFavoritePetIcon()
	{
		// 引継ぎデータのロード
		CommonModel s_model = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CommonModel>();

		// ユニークID検索
		int p_id = s_model.GetFavoritePetUniqueIDByFavoritePlace(favorite_no);
		
		// ペットが未登録の場合
		// 属性アイコン、ペットのアイコン共に非表示にする
		// ペットのアイコンの入っているオブジェクトの当たり判定を削除する
		if (0 == p_id)
		{
			// Hiding the renderer only hides the sprite; the click is switched off separately
			// through enable_btn.
			renderer.enabled = false;
			Attribute.renderer.enabled = false;

			enable_btn(gameObject, false);
		}
		
		// 削除されているペットを登録していた場合
		// 属性アイコン、ペットのアイコン共に非表示にする
		// ペットのアイコンの入っているオブジェクトの当たり判定を削除する
		else if (-1 == s_model.GetPetKindByUniqueID(p_id))
		{
			renderer.enabled = false;
			Attribute.renderer.enabled = false;

			enable_btn(gameObject, false);
		}
		
		// 現在ペットマイページで設定しているペットの場合
		// ペットアイコンを触れないようにする
		else if (s_model.GetPlayPetUniqueID() == p_id)
		{
			renderer.enabled = true;
			enable_btn(gameObject, false);
			// The sprite name is built from the pet kind, e.g. kind 3 gives "pet_icon_3".
			gameObject.GetComponent<tk2dSprite> ().SetSprite("pet_icon_" + s_model.GetPetKindByUniqueID(p_id));

			Attribute.renderer.enabled = true;
			// GetAttribute takes the pet kind, so the kind lookup runs again here; the badge
			// sprite is "attribute_" followed by that result.
			Attribute.GetComponent<tk2dSprite> ().SetSprite("attribute_" + s_model.GetAttribute(s_model.GetPetKindByUniqueID(p_id)));
		}
		
		// 正常にペットが登録されている場合
		// アイコンを表示する
		// 当たり判定を追加する
		else
		{
			renderer.enabled = true;
			enable_btn(gameObject, true);
			gameObject.GetComponent<tk2dSprite> ().SetSprite("pet_icon_" + s_model.GetPetKindByUniqueID(p_id));

			Attribute.renderer.enabled = true;
			Attribute.GetComponent<tk2dSprite>().SetSprite("attribute_" + s_model.GetAttribute(s_model.GetPetKindByUniqueID(p_id)));
		}
	}

	// オーナーのアイコン表示クラス
	public void SetFavoriteAnimalIcon()
	{
		// 引継ぎデータのロード
		CommonModel s_model = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CommonModel>();
		
		// ユニークID検索
		int a_id = s_model.GetFavoriteAnimalByFavoritePlace(favorite_no);
		
		// ペットが未登録の場合
		// 属性アイコン、ペットのアイコン共に非表示にする
		// ペットのアイコンの入っているオブジェクトの当たり判定を削除する
		if (0 == a_id) 
		{
			// Owner slots have no attribute badge, so only this object's renderer is switched.
			renderer.enabled = false;
			enable_btn(gameObject, false);
		}
		
		else if (s_model.GetPlayOwnerID() == a_id) 
		{
			renderer.enabled = true;
			enable_btn(gameObject, false);
			// The owner in play is drawn but disabled, with a sprite named from
			// GetOwnerOriginalKind, e.g. 2 gives "owner_icon_2".
			gameObject.GetComponent<tk2dSprite> ().SetSprite("owner_icon_" + s_model.GetOwnerOriginalKind(a_id).ToString());

		} 

		else 
		{
			renderer.enabled = true;
			enable_btn(gameObject, true);
			gameObject.GetComponent<tk2dSprite> ().SetSprite("owner_icon_" + s_model.GetOwnerOriginalKind(a_id).ToString());
		}
	}
	#region イベントハンドラ

	// アイコンを押した際の処理
	private void OnDown()
	{
	}
	
	// アイコンから指を離した際の処理
	private void OnUp()
	{
	}

	// アイコンを押したことを通知する
	private void OnClick()
	{
		// Only the slot position is reported, not the pet or owner ID stored there.
		pushed_btn (favorite_no);
	}

	#endregion

	#region Delegate

	// ペットのアイコンボタン処理クラス
	public delegate void funcDelegate(int favorite_no);

	// ペットの登録が未登録の箇所やお気に入りタブのない箇所のの処理クラス
	public delegate void funcUnableDelegate(GameObject obj, bool flg);

	#endregion
}
