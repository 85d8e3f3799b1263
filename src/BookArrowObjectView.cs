/*
 * Handles the up and down page arrows of a book screen. The Down and Up handlers only swap each
 * arrow's sprite between pressed and normal. A click reports a page step of +1 or -1 through
 * click_btn. SetArrow shows or hides the arrows from the current and last page numbers, with pages
 * counted from 0.
 */
using UnityEngine;

public class BookArrowObjectView : MonoBehaviour {
	
	public GameObject NextArrow;
	public GameObject PrevArrow;
	
	public delegate void funcDelegate(int page_add );
	
	public funcDelegate click_btn;
	
	
	//
	// 下矢印が押されたときの画像変更
	//
	private void OnNextDown() {
		NextArrow.GetComponent<tk2dSprite>().SetSprite("oshiro_arrow_on");
	}

	//
	// 下矢印が離されたときの画像変更
	//
	private void OnNextUp() {
		NextArrow.GetComponent<tk2dSprite>().SetSprite("oshiro_arrow");	
	}
	
	//
	// 上矢印が押されたときの画像変更
	//
	private void OnPrevDown() {
		PrevArrow.GetComponent<tk2dSprite>().SetSprite("oshiro_arrow_on");
	}

	//
	// 上矢印が離されたときの画像変更
	//
	private void OnPrevUp() {
		PrevArrow.GetComponent<tk2dSprite>().SetSprite("oshiro_arrow");	
	}
	
	//
	// 下矢印が押されたときの処理
	//
	void OnNextClick() {
		// click_btn must be assigned before a click arrives, or the call throws.
		click_btn( 1 );
	}
	void OnPrevClick() {
		click_btn( -1 );
	}
	
	//
	// ページ数に応じて矢印の表示非表示を設定
	//
	public void SetArrow( int now_page, int max_page ) {
		
		// Example: now_page 0, max_page 3 hides Prev and shows Next. When now_page and max_page
		// are both 0, both arrows are hidden. When now_page equals max_page 3, only Prev is shown.
		if( 0 == now_page ) {
			PrevArrow.SetActive( false );
			NextArrow.SetActive( max_page != now_page );
		}
		else if( max_page == now_page ) {
			NextArrow.SetActive( false );
			PrevArrow.SetActive( true );
		}
		else {
			NextArrow.SetActive( true );
			PrevArrow.SetActive( true );
		}
	}
}
