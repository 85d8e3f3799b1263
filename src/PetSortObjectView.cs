/*
 * Acts as the sort button for the pet list. Press and release swap the button's own sprite, and a
 * click plays the button sound and then calls func. SetSortBtnIcon sets the label sprite to match
 * the model's current sort kind.
 */
using UnityEngine;

public class PetSortObjectView : MonoBehaviour {

    public GameObject SortText;

    // ビュー内でコールバック可能にするためのデリゲートを宣言
    public delegate void funcDelegate();

    // 呼び出したい関数を実際に入れる変数
    public funcDelegate func;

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
        SoundManager so_manager = SoundManager.GetInstance();
        so_manager.playSE(define.SE_BTN, 0.0f);
        // func must be assigned before a click. The sound plays even if the callback then fails.
        func();
    }

    //ソートアイコン切り替え
    public void SetSortBtnIcon(FarmModel s_model){

        // A sort kind other than the three FarmModel constants leaves the label sprite unchanged.
        int sort_kind = s_model.GetSortKind();
        if(sort_kind == FarmModel.SORT_OBTAINING){
            SortText.GetComponent<tk2dSprite>().SetSprite("obtaining");

        }else if(sort_kind == FarmModel.SORT_KIND){
            SortText.GetComponent<tk2dSprite>().SetSprite("kind");

        }else if(sort_kind == FarmModel.SORT_LV){
            SortText.GetComponent<tk2dSprite>().SetSprite("level");

        }
    }

}
