/*
 * Forwards the detail screen's back-button press to func, which must be set before a click; the
 * other two handlers do nothing.
 */
using UnityEngine;

//マップ詳細画面のビュー
public class DetailMapObjectView : MonoBehaviour {

    public delegate void funcDelegate();
    public funcDelegate func;

    #region ユーザー定義メソッド
    //詳細画面からもとに戻るボタンを押したらビューコントロールに通知
    public void OnClickBackBtn()
    {
        //デリゲートに登録されているメソッドを呼び出す
        func();
    }

    //ハイエンドのみ専用
    public void OnUpBackBtn()
    {

    }

    //ハイエンドのみ専用
    public void OnDownkBackBtn()
    {

    }
    #endregion
}
