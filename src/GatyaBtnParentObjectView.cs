/*
 * Connects three child draw buttons to one handler and tags each with its define position
 * constant. A press first notifies pushed_btn and then plays the matching child's SsSprite
 * animation. When that animation finishes, pushed_anim_comp fires, so listeners receive two events
 * per press. SetBtnCallBack must run before any press.
 */
using UnityEngine;

public class GatyaBtnParentObjectView : MonoBehaviour {

    public GameObject Left_Btn;
    public GameObject Center_Btn;
    public GameObject Righe_Btn;

    public delegate void funcDelegate();
    public funcDelegate pushed_btn;
    public funcDelegate pushed_anim_comp;

    public void SetBtnCallBack()
    {
        Left_Btn.GetComponent<GatyaBtnObjectView>().position = define.LEFT;
        Left_Btn.GetComponent<GatyaBtnObjectView>().pushed_btn = PushedGatyaBtn;
        Center_Btn.GetComponent<GatyaBtnObjectView>().position = define.CENTER;
        Center_Btn.GetComponent<GatyaBtnObjectView>().pushed_btn = PushedGatyaBtn;
        Righe_Btn.GetComponent<GatyaBtnObjectView>().position = define.RIGHT;
        Righe_Btn.GetComponent<GatyaBtnObjectView>().pushed_btn = PushedGatyaBtn;
    }

    /// <summary>
    /// Gives all three children this same handler, so the position argument is the only thing that
    /// tells them apart.
    /// </summary>
    private void PushedGatyaBtn(int position)
    {
        // This fires before any animation starts, even for a position that matches none of the
        // three constants.
        pushed_btn( );
        // A position other than LEFT, CENTER or RIGHT plays nothing, so pushed_anim_comp is never
        // called for it.
        if(define.LEFT == position)
        {
            Left_Btn.GetComponent<SsSprite>().Play();
            Left_Btn.GetComponent<SsSprite>().AnimationFinished = BtnAnimComplete;

        }else if(define.CENTER == position)
        {
            Center_Btn.GetComponent<SsSprite>().Play();
            Center_Btn.GetComponent<SsSprite>().AnimationFinished = BtnAnimComplete;

        }else if(define.RIGHT == position)
        {
            Righe_Btn.GetComponent<SsSprite>().Play();
            Righe_Btn.GetComponent<SsSprite>().AnimationFinished = BtnAnimComplete;
        }
    }

        /**
         * ボタンのアニメーションの再生完了した際のCallBack関数
         * @method BtnAnimComplete
         * @param {SsSprite} sprite
         */
    private void BtnAnimComplete(SsSprite sprite)
    {
        pushed_anim_comp();
    }


}
