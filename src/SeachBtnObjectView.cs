/*
 * Acts as a search button. It shows button_02 while pressed and button_01 when released, and a
 * click calls pushed_btn, which must be assigned first.
 */
using UnityEngine;

public class SeachBtnObjectView : MonoBehaviour {

    // ビュー内でコールバック可能にするためのデリゲートを宣言
    public delegate void funcDelegate();

    // 呼び出したい関数を実際に入れる変数
    public funcDelegate pushed_btn;

    // 自身を下に押された時の挙動を定義
    private void OnDown()
    {
        (GetComponent("tk2dSprite") as tk2dSprite).SetSprite("button_02");
    }

        // 自身を離した時の挙動を定義
        private void OnUp()
    {
        (GetComponent("tk2dSprite") as tk2dSprite).SetSprite("button_01");
    }

        // 自身を押して離した時の選択ボタンのトリガーや選択時間表示時のトリガは
        private void OnClick()
    {
        pushed_btn();
    }
}
