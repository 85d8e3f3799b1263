/*
 * Shows a back-layer image. DisplayCharaTurn enables the renderer and starts a fade-in with a
 * no-op completion callback, and EndCharaTurnStartAnim hides the image again.
 */
using UnityEngine;

//セレクターの裏側の画像を制御するオブジェクト
public class CharaBackLayerObjectView : MonoBehaviour {


    #region ユーザー定義メソッド

    //ターン終了時に表示するためのメソッド
    public void DisplayCharaTurn()
    {
        //表示
        renderer.enabled = true;

        //アニメーションを再生させ、完了時コールバックには何もしないメソッドを設定する
        GetComponent<AnimationAlphaIncrease>().Display();
        GetComponent<AnimationAlphaIncrease>().func = dummy;
    }

    //ターン開始演出の終了時に非表示にするためのメソッド
    public void EndCharaTurnStartAnim()
    {
        //非表示
        renderer.enabled = false;
    }

    private void dummy()
    {
    }

    #endregion
}
