/*
 * Represents one draw button identified by position. A click plays the push sound effect and then
 * passes the position to pushed_btn. GatyaBtnParentObjectView sets both of these fields.
 */
using UnityEngine;

public class GatyaBtnObjectView : MonoBehaviour {


    public int position;
    public delegate void funcDelegate(int position);
    public funcDelegate pushed_btn;


    // 自身を下に押された時の挙動を定義
    private void OnDown()
    {
    }

        // 自身を離した時の挙動を定義
    private void OnUp()
    {
    }

        // 自身を押して離した時の選択ボタンのトリガーや選択時間表示時のトリガは
    private void OnClick()
    {
		SoundManager so_manager = SoundManager.GetInstance();
		so_manager.playSE(define.SE_GACHA_PUSH, 0.0f);
		
        pushed_btn(position);

    }
}
