/*
 * Plays the enemy turn-start banner as a numbered sequence of steps.
 * AnimationInStartEnemyTurnStart records the step in now_anim_no and starts it. Completion
 * callbacks from the fade-in, the board SS and the title SS call it again with now_anim_no + 1, so
 * the steps chain forward from DISPLAY_BackLayer toward FADEOUT. The head, foot, board and
 * fade-out routines are inherited from TurnChangeObjectViewParent. func is called when the banner
 * ends, either through DestroyObject or a click, and display_title is called as the title appears.
 */
using UnityEngine;
using System.Collections;

//敵キャラのアクティブ表記ビュー
public class EnemyTurnStartObjectView : TurnChangeObjectViewParent {

    #region 組み込みメソッド
    //1回目に再生するアニメーションSS
    public GameObject Head;

    //一番最初に再生するアニメーションSS
    public GameObject Foot;

    //一番最初に再生するアニメーションSS
    public GameObject Bord;

    //最初に再生するアニメーションSS
    public GameObject Turn_Font;

    //2回目に再生するアニメーションSS
    public GameObject Title;

    //3回目に再生するアニメーションSS(戦闘開始のみしか表示しない)
    public GameObject DownObj;

    //3回目に再生するアニメーションSS
    public GameObject Effect;

    //敵キャラのオブジェクトの登録して左右から出てくる演出をさせる
    public GameObject Enemy;

    public GameObject Back;

    #endregion

    //完了時用のdelegate
    public delegate void funcDelegate();
    public funcDelegate func;

    /// <summary>
    /// Called at the start of DisplayTitle, before the title sprite is shown. It is invoked without
    /// a check, so it must be set.
    /// </summary>
    public funcDelegate display_title;

    //ユーザー定義定数 再生すべきアニメーションの指定用  //順番を管理しやすく数値を変更
    private const int DISPLAY_BackLayer = 1;
    private const int DISPLAY_HEAD_AND_FOOT = 2;
    private const int DISPLAY_TURN_BORD = 3;
    private const int ANIMATION_BORD = 4;
    private const int DISPLAY_TITLE_AND_ENEMY = 5;
    private const int DISPLAY_TITLE_EFFECT = 6;
    private const int FADEOUT = 7;

    //現在実行中のアニメーションナンバー
    private int now_anim_no;

    #region ユーザー定義メソッド

    //アニメーション再生呼び出しメソッド
    //アクティブの演出の場合はターン数を受け取らない
    public void AnimationInStartEnemyTurnStart(int play_anim_num)
    {
        // Stored before dispatch, so a callback that fires later advances from whichever step is
        // current at that moment.
        now_anim_no = play_anim_num;

        switch (play_anim_num)
        {
            //背景を表示させる演出
            case DISPLAY_BackLayer:
                DisplayBackLayer();
                break;

            //ヘッドとフッターを表示させる演出
            case DISPLAY_HEAD_AND_FOOT:
                DisplayHeadAndFoot(Head, Foot, this.gameObject);
                break;

            //ターンの区切りのボードを表示する演出
            case DISPLAY_TURN_BORD:
                DisplayTurnBord(Bord,this.gameObject);
                break;

            //ターンの区切りのボードのアニメーション演出とターンのフォントを表示させる演出
            case ANIMATION_BORD:
                // Step 4 starts the board SS, then DisplayTurnFont advances straight to step 5, so
                // the title and enemy appear while the board is still animating. The board's own
                // completion later advances again from whichever step is current.
                AnimationBord();
                DisplayTurnFont();
                break;

            //タイトルと敵キャラを出す演出
            case DISPLAY_TITLE_AND_ENEMY:
                DisplayTitle();
                DisplayEnemy();
                break;

            //タイトルの周りの装飾演出
            case DISPLAY_TITLE_EFFECT:
                DisplayTitleEffect(Effect);
                break;

            //フェードアウトさせる演出
            case FADEOUT:
                FadeOut(Head, DownObj, this.gameObject);
                break;

            default:
                break;
        }
    }

    //バックレイヤーを表示させるメソッド
    private void DisplayBackLayer()
    {
        Back.GetComponent<AnimationAlphaIncrease>().Display();
        Back.GetComponent<AnimationAlphaIncrease>().func = PlaySetNextAnimation;
    }

    //ボード表示時の演出を始動させるためのメソッド
    private void AnimationBord()
    {
        //アニメーションSS始動
        Bord.GetComponent<SsSprite>().Play();

        //SSのコールバックメソッドに指定
        Bord.GetComponent<SsSprite>().AnimationFinished = PlaySetNextAnimationInSSCallBack;
    }

    //共通で1演出目の終了後にほかの演出を始動するメソッドを次次のアニメーションのために書き換える
    private void PlaySetNextAnimation()
    {
        //演出終了時に再生するようにプレイするアニメーション番号を変更して再生
        AnimationInStartEnemyTurnStart(now_anim_no + 1);
    }

    //SpriteAnimatorのコールバック用
    private void PlaySetNextAnimationInTk2dCallBack(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        //演出終了時に再生するようにプレイするアニメーション番号を変更して再生
        AnimationInStartEnemyTurnStart(now_anim_no + 1);
    }

    //SSAnimatorのコールバック用
    private void PlaySetNextAnimationInSSCallBack(SsSprite sprite)
    {
        //演出終了時に再生するようにプレイするアニメーション番号を変更して再生
        AnimationInStartEnemyTurnStart(now_anim_no + 1);
    }

    //ターンのフォントを表示させるためのメソッド
    private void DisplayTurnFont()
    {
        //ターン表示文についてはターンカウントとターン数に応じて表示を変える
        SetTurnCount(Turn_Font);

        //描画を有効にする
        Turn_Font.renderer.enabled = true;

        PlaySetNextAnimation();
    }

    //タイトルを示すためのメソッド
    private void DisplayTitle()
    {
        display_title();
        //描画機能を有効にする
        Title.renderer.enabled = true;

        //アニメーションSS始動
        Title.GetComponent<SsSprite>().Play();

        //SSのコールバックメソッドに指定
        Title.GetComponent<SsSprite>().AnimationFinished = PlaySetNextAnimationInSSCallBack;
    }

    //敵キャラを左右から出すためのメソッド
    private void DisplayEnemy()
    {
        Hashtable ht = new Hashtable();
        // Slides the enemy to x 0 over 0.1 s.
        ht.Add("x", 0);
        ht.Add("time", 0.1f);

        iTween.MoveTo(Enemy , ht);
    }

    //オブジェクト削除メソッド
    private void DestroyObject()
    {
        func();
        //オブジェクト本体の削除
        Destroy(this.gameObject);
    }

    //下部部分のフォントはクリックすると完了する仕組みにする
    private void OnClick()
    {
        // func is invoked before this object is destroyed, so the listener still sees it during
        // the call.
        func();
        //オブジェクト本体の削除
        Destroy(this.gameObject);
    }

    #endregion
}
