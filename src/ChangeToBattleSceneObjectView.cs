/*
 * Runs the battle-start sequence. A SetOrder method stores who moves first in AdventureModel and
 * picks the Order sprite, then DisplayBattleStartAnimation plays the start animation while Order
 * grows. When that animation ends, a coroutine waits 0.3 s and plays the scene-change layer
 * animation, and the end of that animation passes this GameObject to func. The meeting variant
 * follows the model's play turn, the disaster variant always lets the enemy move first, and the
 * skill variant asks the model to calculate the order.
 */
using UnityEngine;
using System.Collections;

//戦闘開始演出とそのままシーン変更する制御オブジェクトのビュー
public class ChangeToBattleSceneObjectView : MonoBehaviour {

    //戦闘開始演出用アニメーション
    public GameObject BattleStartSS = null;

    //先攻か後攻か演出用アニメーション
    public GameObject Order = null;

    //シーン変更用レイヤーアニメーションSS
    public GameObject SceneChangeLayerSS = null;

    /// <summary>
    /// Receives this view's GameObject once the scene-change layer animation ends. func is called
    /// without a null check, so it must be set beforehand.
    /// </summary>
    public delegate void funcDelegate( GameObject obj );
    public funcDelegate func = null;

    #region ユーザー定義メソッド

    //先攻か後攻かを決め、それに合わせてボトムとトップの画像名を変える
    //接敵用
    public void SetOrderHappenToMeet()
    {
        //再生したタイミングで画像を取得して更新
        AdventureModel model = GameObject.Find(define.ADVENTURE_MAIN_OBJECT_NAME).GetComponent<AdventureModel>();
        // If it is currently the pet's turn, the pet moves first and gets the battle_first sprite;
        // any other value gives the enemy the first move.
        if (define.TURN_PET == model.GetPlayTurn())
        {
            model.SetBattleTurn(define.TURN_PET);
            Order.GetComponent<tk2dSprite>().SetSprite("battle_first");
        }
        else
        {
            model.SetBattleTurn(define.TURN_ENEMY);
            Order.GetComponent<tk2dSprite>().SetSprite("battle_bottom");
        }
    }

    //先攻か後攻かを決め、それに合わせてボトムとトップの画像名を変える
    //災厄用
    public void SetOrderHappenToDisaster()
    {
        AdventureModel model = GameObject.Find(define.ADVENTURE_MAIN_OBJECT_NAME).GetComponent<AdventureModel>();
        model.SetBattleTurn(define.TURN_ENEMY);
        Order.GetComponent<tk2dSprite>().SetSprite("battle_bottom");
    }

    //先攻か後攻かを決め、それに合わせてボトムとトップの画像名を変える
    //スキル用
    public void SetOrderDiceSkill()
    {
        //再生したタイミングで先攻後攻の計算をし画像を取得して更新
        AdventureModel model = GameObject.Find(define.ADVENTURE_MAIN_OBJECT_NAME).GetComponent<AdventureModel>();
        // The calculation runs once, and the same result sets both the stored battle turn and the
        // sprite, so the two cannot disagree.
        int now_turn = model.CalculationBattingFirst();
        if (define.TURN_PET == now_turn)
        {
            model.SetBattleTurn(define.TURN_PET);
            Order.GetComponent<tk2dSprite>().SetSprite("battle_first");
        }
        else
        {
            model.SetBattleTurn(define.TURN_ENEMY);
            Order.GetComponent<tk2dSprite>().SetSprite("battle_bottom");
        }
    }

    //バトル開始演出表示
    public void DisplayBattleStartAnimation()
    {
        //演出アニメーションSS再生
        BattleStartSS.GetComponent<SsSprite>().Play();
        //コールバックメソッドを設定
        BattleStartSS.GetComponent<SsSprite>().AnimationFinished = BattleStartAnimComplete;

        //先攻か後攻かを演出SSを小から大へ

        //拡大アニメーション
        Hashtable ht = new Hashtable();
        // With only x and y given, iTween scales Order to 1 on those axes over 0.5 s and leaves z
        // as it is.
        ht.Add("x", 1);
        ht.Add("y", 1);

        ht.Add("time", 0.5f);
        iTween.ScaleTo(Order, ht);
    }

    //バトル開始演出表示コールバック
    private void BattleStartAnimComplete(SsSprite sprite)
    {
        //シーン変更アニメーションSSのタイミング調整を行う
        StartCoroutine(AdjustSceneChangeAnim());
    }

    //シーン変更アニメーションのタイミング調整
    private IEnumerator AdjustSceneChangeAnim()
    {
        //シーン変更アニメーションを少し遅らせて表示
        yield return new WaitForSeconds(0.3f);

        //シーン変更レイヤー用SS演出の始動
        SceneChangeLayerSS.GetComponent<SsSprite>().Play();

        //コールバック
        SceneChangeLayerSS.GetComponent<SsSprite>().AnimationFinished = DisplayChangeLayerComplete;
    }

    //シーン変更用レイヤーアニメーション終了時のコールバック
    private void DisplayChangeLayerComplete(SsSprite sprite)
    {
        //デリゲートメソッドの実行
        func( this.gameObject );
    }

    #endregion
}
