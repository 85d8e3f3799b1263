/*
 * Owns the eight favorite slots and the two scroll arrows of the MainMenu favorites list. A Set
 * method collects the slots into icon_list and gives each slot's FavoriteIconObjectView this
 * class's relay methods for enabling and clicking. It then asks each slot to draw itself. Slot
 * events pass up through this class's own delegates, which the caller must assign before drawing.
 * OnScroll shows the left arrow, the right arrow or both, depending on the scroll area's position.
 */
using System.Collections.Generic;
using UnityEngine;

// MainMenu画面のアイコン表示を管理するクラス
public class FavoriteParentObjectView : MonoBehaviour
{
	// スクロールの管理オブジェクト
	public GameObject ScrollObjec;
	
	// 左スクロールの矢印
	public GameObject LeftScrollArrowObject;
	
	// 右スクロールの矢印
	public GameObject RightScrollArrowObject;

	#region Childview

	// お気に入りアイコン１
	public GameObject Icon_1;
	
	// お気に入りアイコン２
	public GameObject Icon_2;
	
	// お気に入りアイコン３
	public GameObject Icon_3;
	
	// お気に入りアイコン４
	public GameObject Icon_4;
	
	// お気に入りアイコン５
	public GameObject Icon_5;
	
	// お気に入りアイコン６
	public GameObject Icon_6;
	
	// お気に入りアイコン７
	public GameObject Icon_7;
	
	// お気に入りアイコン８
	public GameObject Icon_8;

	// ペットアイコンを押した際の処理
	public funcDelegate pushed_btn;

	// スクロール終了時の処理
	public funcDelegate scroll_end;

	// ペットアイコンのボタンを触れるようにする処理
	public funcUnableDelegate enable_btn;
	
	// リスト
	private List <GameObject> icon_list = new List<GameObject> ();

	// リストオブジェクト生成
	private void SetList()
	{
		// The order of Add fixes the order in which slots are set up; each Icon_n must carry a
		// FavoriteIconObjectView, because the loops fetch it without checking.
		icon_list.Add (Icon_1);
		icon_list.Add (Icon_2);
		icon_list.Add (Icon_3);
		icon_list.Add (Icon_4);
		icon_list.Add (Icon_5);
		icon_list.Add (Icon_6);
		icon_list.Add (Icon_7);
		icon_list.Add (Icon_8);
	}

	#endregion

	// ペットのアイコンボタン処理クラス
	public void SetFavoritePetIcon()
	{
		// The list is filled only when a display method runs, not when the object is created.
		SetList ();

		// Callbacks are assigned before the slot draws, because the slot calls enable_btn while
		// drawing.
		foreach (GameObject obj in icon_list) 
		{
			// ペットアイコンのボタンを触れるようにする処理
			obj.GetComponent<FavoriteIconObjectView>().enable_btn = Enable_Favoritebtn;
			
			// ペットアイコンの処理
			obj.GetComponent<FavoriteIconObjectView>().pushed_btn = Pushed_Favoritebtn;

			// ペットアイコンを表示する処理
			obj.GetComponent<FavoriteIconObjectView>().SetFavoritePetIcon();
		}
	}
	
	// オーナーのアイコン表示クラス
	public void SetFavoriteAnimalIcon()
	{
		// Same wiring as the pet version, but each slot draws an owner icon.
		SetList ();
		
		foreach (GameObject obj in icon_list) 
		{
			// ペットアイコンのボタンを触れるようにする処理
			obj.GetComponent<FavoriteIconObjectView>().enable_btn = Enable_Favoritebtn;
			
			// ペットアイコンの処理
			obj.GetComponent<FavoriteIconObjectView>().pushed_btn = Pushed_Favoritebtn;
			
			// ペットアイコンを表示する処理
			obj.GetComponent<FavoriteIconObjectView>().SetFavoriteAnimalIcon();
		}
	}

	// ペットアイコンが入っているオブジェクトのボタンを
	// 触れるようにしたり、触れないようにしたりする
	private void Enable_Favoritebtn(GameObject obj, bool flg)
	{
		// Relays the slot's enable request to the handler assigned from outside, so enable_btn
		// must be set before any slot draws.
		enable_btn (obj, flg);
	}

	#region ペットアイコンボタン処理

	// ペットのアイコンボタン処理クラス
	public delegate void funcDelegate(int cnt);

	// ペットアイコンを押した際の処理
	private void Pushed_Favoritebtn(int favorite_no)
	{
		// Passes the slot number on unchanged.
		pushed_btn (favorite_no);
	}

	#endregion

	#region ペットの登録が未登録の箇所やお気に入りタブのない箇所のの処理クラス

	// ペットの登録が未登録の箇所やお気に入りタブのない箇所のの処理クラス
	public delegate void funcUnableDelegate(GameObject obj, bool flg);

	#endregion

	#region スクロール
	
	// お気に入りペットのリストをスクロールしたときの処理
	public void OnScroll()
	{
		// Value runs from 0 at the start to 1 at the end. At 1.0 only the left arrow shows, at 0.0
		// only the right, and anywhere in between both show. The comparisons are exact, so an
		// arrow hides only when Value is exactly 0 or 1.
		if (ScrollObjec.GetComponent<tk2dUIScrollableArea> ().Value == 1.0f) 
		{
			LeftScrollArrowObject.renderer.enabled = true;
			RightScrollArrowObject.renderer.enabled = false;
		}

		else if (ScrollObjec.GetComponent<tk2dUIScrollableArea>().Value == 0.0f) 
		{
			LeftScrollArrowObject.renderer.enabled = false;
			RightScrollArrowObject.renderer.enabled = true;
		} 

		else 
		{
			LeftScrollArrowObject.renderer.enabled = true;
			RightScrollArrowObject.renderer.enabled = true;
		}
	}
	
	#endregion
}
