/*
 * Animates a dice-activation button through three child objects: Normal for idle, Push for the
 * pressed animation and EndAnimation for the exit. DisplayBtn moves the button into place and
 * reports readiness through display_comp. OnDown and OnUp play a press that is cancelled through
 * dice_btn_cancel and then returns to idle. OnCrick reports the click to click_btn with kind,
 * plays the press once, then fades and enlarges EndAnimation, calls dice_complete and destroys the
 * button.
 */
using UnityEngine;
using System.Collections;


//発動したいサイコロをセットするために使用するボタン
public class DiceBtnObjectView : MonoBehaviour {
    

    public GameObject Normal;
    public GameObject Push;
    public GameObject EndAnimation;

    public delegate void funcDelegate( GameObject obj, bool flg );
    public funcDelegate display_comp = null;

    public delegate void clickDelegate( GameObject obj, bool flg, int kind );
    public clickDelegate click_btn = null;

    public delegate void compDelegate();
    public compDelegate dice_complete = null;

    public compDelegate dice_btn_cancel = null;
    #region ユーザー定義変数
    /// <summary>
    /// Passed unchanged to click_btn, so the listener receives this button's kind value.
    /// </summary>
    public int kind;
    #endregion

    #region ユーザー定義メソッド

    //指定のポジションまで上から落ちてくる
    public void DisplayBtn(float x_pos)
    {
        //通常オブジェクトのポモーション再生開始
        Normal.SetActive(true);

        //クリック演出用オブジェクトの非アクティブ化
        Push.SetActive(false);
        //起動終了演出オブジェクトの非アクティブ化
        EndAnimation.SetActive(false);


        //位置をかえる
        this.transform.localPosition = new Vector3(x_pos, -1000f, -3f);

        //ボタンを押した演出の表示をやめる
        Push.renderer.enabled = false;
        //通常時のボタンを表示する
        Normal.renderer.enabled = true;

        // Starting from y -1000, the button tweens to y -200 over 0.5 s; only then does the idle
        // animation start and display_comp get called.
        Hashtable ht = new Hashtable();
        ht.Add("y", -200);
        ht.Add("time",0.5f);
        ht.Add("oncomplete", "DisplayBtnComplete");
        ht.Add("oncompletetarget", this.gameObject);
        iTween.MoveTo(this.gameObject, ht);
    }

    //ボタン出現演出完了時に呼ばれるコールバック
    private void DisplayBtnComplete()
    {

        //通常オブジェクトのポモーション再生開始
        Normal.GetComponent<SsSprite>().Play();
        display_comp(this.gameObject, true);
    }

    //ボタンをユーザーが押下したときの処理
    public void OnDown()
    {
        // Swapping which child is active switches the visible state. The Push animation is rewound
        // to frame 0 but not played yet.
        Normal.SetActive(false);
        Push.SetActive(true);
        //ボタンクリック演出用オブジェクトを表示
        Push.renderer.enabled = true;
        //ボタンクリック演出のアニメーションフレームを0に戻す

        Push.GetComponent<SsSprite>().AnimFrame = 0;


    }

    //ボタンから指を放したときには、標準の演出のアニメーションを始動する
    public void OnUp()
    {

        dice_btn_cancel();
        // dice_btn_cancel runs first. Push then plays a single time, and its end restores the idle
        // Normal state.
        Push.GetComponent<SsSprite>().PlayCount = 1;
        //一連の動きの再生を終了したらnormalに戻す
        Push.GetComponent<SsSprite>().Play();
        Push.GetComponent<SsSprite>().AnimationFinished = ClickBtnAnimComplete;

    }

    private void ClickBtnAnimComplete(SsSprite sprite)
    {
        //コールバック完了時にボタンのオブジェクトをいじるとエラーがでるため、オブジェクトを操作
        Normal.SetActive(true);
        Push.SetActive(false);

        Push.renderer.enabled = false;
        Normal.renderer.enabled = true;

        Normal.GetComponent<SsSprite>().Play();
    }

    //クリックされたらダイスの出目が進む時にガラスが割られるアニメーションを行う
    //ボタン発動時に呼ばれるアニメーション
    public void OnCrick()
    {
        // The listener is notified before the press animation starts, with false and this button's
        // kind.
        click_btn(this.gameObject, false, this.kind);



        Normal.SetActive(false);
        Push.SetActive(true);
        //ボタンクリック演出用オブジェクトを表示
        Push.renderer.enabled = true;
        //ボタンクリック演出のアニメーションフレームを0に戻す

        Push.GetComponent<SsSprite>().AnimFrame = 0;
        //なんか無かったらフレームがおかしくなったからおいておく
        Push.GetComponent<SsSprite>().PlayCount = 1;
        //一連の動きの再生を終了したらnormalに戻す
        Push.GetComponent<SsSprite>().Play();
        Push.GetComponent<SsSprite>().AnimationFinished = DiceBtnClilckAnimComplete;


    }

    private void DiceBtnClilckAnimComplete(SsSprite sprite)
    {
        Normal.SetActive(false);
        Push.SetActive(false);

        EndAnimation.SetActive(true);
        EndAnimation.GetComponent<AnimationAlphaDecrease>().Display();
        EndAnimation.GetComponent<AnimationAlphaDecrease>().func = dummy;

        Hashtable ht = new Hashtable();
        // EndAnimation grows to this button's scale plus 1 on each axis, for example from 1 to 2,
        // over 0.5 s. Its completion calls DestroyObject on this object.
        ht.Add("scale", new Vector3(this.transform.localScale.x + 1, this.transform.localScale.y + 1, this.transform.localScale.z + 1));
        ht.Add("time", 0.5f);
        ht.Add("oncomplete", "DestroyObject");
        ht.Add("oncompletetarget", this.gameObject);
        iTween.ScaleTo(EndAnimation, ht);
    }

    //デバック用ハイエンドのみ
    public void SetBossBattleDiceSize()
    {
        Normal.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        Push.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        EndAnimation.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
    }

    //オブジェクトの削除
    private void DestroyObject()
    {
        //コールバックへ通知
        dice_complete();

        //削除
        Destroy(this.gameObject);
    }

    //コールバック用の何もしないメソッド
    private void dummy()
    {

    }

    #endregion
}
