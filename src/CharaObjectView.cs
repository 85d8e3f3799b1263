/*
 * Positions a character sprite and animates a short hop together with its shadow.
 * SetCharaTransformAndShadowObject must run first, because it places the character at main_pos and
 * stores the shadow that CharaJump scales. StartCharaSS resumes the sprite animation afterwards.
 */
using UnityEngine;
using System.Collections;

public class CharaObjectView : MonoBehaviour {

    //キャラクタのSSがタッチされた際に、位置とScaleを初期化するために保存する場所
    private GameObject CharaShadow;
    /// <summary>
    /// Resting position; the hop rises from y 0.1 to 0.3 and returns here.
    /// </summary>
    private Vector3 main_pos = new Vector3(0f, 0.1f, 1f);

    #region ユーザー定義メソッド

    //キャラクタのオブジェクトの位置を設定
    public void SetCharaTransformAndShadowObject(GameObject shadow)
    {
        this.transform.position = main_pos;
        this.transform.localScale = new Vector3(0.0012f, 0.0012f, 0.0012f);
        //影もついでに変数リンク
        this.CharaShadow = shadow;
    }

    //最初にキャラクタが動き出す時の処理
    public void CharaJump()
    {
        //アニメーションを指定のコマで止める
        GetComponent<SsSprite>().StartFrame = 17f;
        GetComponent<SsSprite>().Pause();

        //プレイヤーキャラクタが飛び上がる
        Hashtable ht = new Hashtable();
        ht.Add("y", this.main_pos.y + 0.2f);
        ht.Add("time", 0.1f);
        ht.Add("easetype", iTween.EaseType.easeInOutSine);
        ht.Add("oncomplete", "JumpAnimDown");
        ht.Add("oncompletetarget", this.gameObject);
        iTween.MoveTo(this.gameObject, ht);

        //影  キャラの上にめり込まない用に、キャラが出てきた場所と統一
        Hashtable ht2 = new Hashtable();
        ht2.Add("scale", new Vector3(0.8f, 0.8f, 0.8f));
        ht2.Add("time", 0.1f);
        // The descent is started by the shadow's tween finishing, which calls CharaJumpDown on
        // this object, so the rise and the fall each take 0.1 s.
        ht2.Add("oncomplete", "CharaJumpDown");
        ht2.Add("oncompletetarget", this.gameObject);
        iTween.ScaleTo(this.CharaShadow, ht2);
    }

    //ジャンプアニメーションの終了後のアニメーション
    private void CharaJumpDown()
    {
        //プレイヤーキャラクタが飛び降りる
        Hashtable ht = new Hashtable();
        ht.Add("y", this.main_pos.y);
        ht.Add("time", 0.1f);
        ht.Add("easetype", iTween.EaseType.easeInOutSine);
        iTween.MoveTo(this.gameObject, ht);

        //影
        Hashtable ht2 = new Hashtable();
        // Both the character's height and the shadow's scale return to their resting values,
        // undoing the 0.8 shrink.
        ht2.Add("scale", new Vector3(1, 1, 1));
        ht2.Add("time", 0.1f);
        iTween.ScaleTo(this.CharaShadow, ht2);
    }

    //キャラクターのアニメーションを始動するメソッド
    public void StartCharaSS()
    {
        //アニメーションSS始動
        GetComponent<SsSprite>().Play();
    }

    #endregion
}
