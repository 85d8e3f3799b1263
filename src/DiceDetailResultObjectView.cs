/*
 * Fills and animates a result panel for the two adventure dice, with self-destruction as a
 * fallback. Awake groups the D1 and D2 objects so that index 0 is DICE_KIND_ADVENTURE_1 and index
 * 1 is DICE_KIND_ADVENTURE_2. SetResultSkillInfo then writes icons, level text, fonts and kind
 * labels from AdventureModel through the parent's helpers. MoveObject chains tweens that raise the
 * panel, drop it away and destroy it, while Update destroys it after two seconds regardless.
 */
using UnityEngine;
using System.Collections;

//真ん中に表示される詳細のリザルト演出
public class DiceDetailResultObjectView : DiceResultObjectViewParent {

    #region ユーザー変数

    //ダイス1の関連オブジェクト
    public GameObject D1_skill_icon;
    public GameObject D1_skill_lv_sprite;
    public GameObject D1_skill_lv;
    public GameObject D1_skill_kind_txt_sprite;
    public GameObject D1_ownerskill_plus;

    //ダイス2の関連オブジェクト
    public GameObject D2_skill_icon;
    public GameObject D2_skill_lv_sprite;
    public GameObject D2_skill_lv;
    public GameObject D2_skill_kind_txt_sprite;
    public GameObject D2_ownerskill_plus;


    public GameObject move_font;
    public GameObject enemy_font;
    public GameObject item_font;

    private GameObject[] skill_icon_array;
    private GameObject[] lv_sprite_array;
    private GameObject[] skill_lv_array;
    private GameObject[] skill_kind_txt_sprite;
    private GameObject[] ownerskill_plus_array;

    private float timer = 0f;
    private bool timer_end_flg = false;
    /// <summary>
    /// Lifetime limit in seconds, measured from the first Update and not from MoveObject. The tween
    /// chain takes 0.4 + 0.5 + 0.4 = 1.3 s, so it completes only if MoveObject starts within about
    /// 0.7 s.
    /// </summary>
    private float gard_time = 2f;

    #endregion

    #region 組み込み関数群
    private void Awake()
    {
        skill_icon_array = new GameObject[] { D1_skill_icon, D2_skill_icon };
        lv_sprite_array = new GameObject[] { D1_skill_lv_sprite, D2_skill_lv_sprite };
        skill_lv_array = new GameObject[] { D1_skill_lv, D2_skill_lv };
        skill_kind_txt_sprite = new GameObject[] { D1_skill_kind_txt_sprite, D2_skill_kind_txt_sprite };
        ownerskill_plus_array = new GameObject[] { D1_ownerskill_plus, D2_ownerskill_plus };
    }

    private void Update()
    {
        //アニメーションを終了しても消えない場合は強制的に消す
        //経過時間を足し算し続ける
        timer += Time.deltaTime;

        //ギリギリの時間を越したら消す
        if (timer > gard_time )
        {
            Destroy(this);
            //オブジェクト本体の削除
            Destroy(this.gameObject);
        }
    }
    #endregion

    #region ユーザー定義メソッド

    /// <summary>
    /// テキストのスキルイラストとフォントを割り当て
    /// </summary>
    public void SetResultSkillInfo()
    {
        AdventureModel model = GameObject.Find(define.ADVENTURE_MAIN_OBJECT_NAME).GetComponent<AdventureModel>();

        //スキルの種類
        int[] skill = new int[2];
        skill[0] = model.GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_1);
        skill[1] = model.GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_2);

        //スキルのイラスト設定
        for (int i = 0; i < skill_icon_array.Length; i++)
        {
            SetSkillIconSprite(skill_icon_array[i], skill[i]);
        }

        //移動スキルの場合のみフォントの色が違って表現する
        for (int i = 0; i < lv_sprite_array.Length; i++)
        {
            // The level sprite is shown for every kind except move, where it is hidden.
            if (define.FIELD_SKILL_MOVE != skill[i])
            {
                SetSkillLvSpriteRenderer(lv_sprite_array[i], true);
            }
            else
            {
                SetSkillLvSpriteRenderer(lv_sprite_array[i], false);
            }
        }
        //テキストのLVをスキルに合わせて設定
        int[] skill_lv = new int[2];
        skill_lv[0] = model.GetDependMapDiceLv(define.DICE_KIND_ADVENTURE_1);
        skill_lv[1] = model.GetDependMapDiceLv(define.DICE_KIND_ADVENTURE_2);

        //追加レベル分
        int[] skill_plus_lv = new int[2];
        skill_plus_lv[0] = model.GetOwnerskillPlus(define.DICE_KIND_ADVENTURE_1);
        skill_plus_lv[1] = model.GetOwnerskillPlus(define.DICE_KIND_ADVENTURE_2);

        // Each kind gets its own font. A kind outside move, item and enemy gets no level text or
        // font update at all.
        for (int i = 0; i < skill_icon_array.Length; i++)
        {
            //テキストのLVを設定
            if (define.FIELD_SKILL_MOVE == skill[i])
            {
                SetSkillLvNumber(skill_lv_array[i], skill_lv[i], skill[i], move_font, ownerskill_plus_array[i], skill_plus_lv[i]);
            }
            else if (define.FIELD_SKILL_ITEM == skill[i])
            {
                SetSkillLvNumber(skill_lv_array[i], skill_lv[i], skill[i], item_font, ownerskill_plus_array[i], skill_plus_lv[i]);
            }
            else if (define.FIELD_SKILL_ENEMY == skill[i])
            {
                SetSkillLvNumber(skill_lv_array[i], skill_lv[i], skill[i], enemy_font, ownerskill_plus_array[i], skill_plus_lv[i]);
            }
        }

        //スキルの種類テキスト
        for (int i = 0; i < skill_kind_txt_sprite.Length; i++)
        {
            SetSkillKindTxtSprite(skill_kind_txt_sprite[i], skill[i]);
        }

        //オーナースキルの加算値を設定を上書きする    
        //追加レベル分
        int[] skill_plus = new int[2];
        // These values overwrite the bonus text that SetSkillLvNumber just wrote from
        // GetOwnerskillPlus, so the walk-count bonus is what stays visible.
        skill_plus[0] = model.GetOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_1);
        skill_plus[1] = model.GetOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_2);

        for (int i = 0; i < ownerskill_plus_array.Length; i++)
        {
            tk2dTextMesh obj = ownerskill_plus_array[i].GetComponent<tk2dTextMesh>();
            //マイナスなら頭に何もつけない
            if (skill_plus[i] < 0)
            {
                obj.text = skill_plus[i].ToString();
            }
            else
            {
                obj.text = "+" + skill_plus[i].ToString();
            }
            obj.Commit();
        }

    }

    //スキルの種類に応じてスキルレベルのスプライトを変更するメソッド
    public void SetSkillKindTxtSprite(GameObject obj, int kind)
    {
        //立ち絵を差し替え
        if (define.FIELD_SKILL_MOVE == kind)
        {
            obj.GetComponent<tk2dSprite>().SetSprite("letter_move");
        }
        else if (define.FIELD_SKILL_ITEM == kind)
        {
            obj.GetComponent<tk2dSprite>().SetSprite("letter_item");
        }
        else if (define.FIELD_SKILL_ENEMY == kind)
        {
            obj.GetComponent<tk2dSprite>().SetSprite("letter_monster");
        }
    }

    //サイコロのリザルトを上に移動させるためのメソッド
    public void MoveObject()
    {
        Hashtable ht = new Hashtable();
        // The panel rises to y 0 over 0.4 s. FadeOutObject then waits 0.5 s and sinks it to y -500
        // over 0.4 s before DestaroyObject removes it.
        ht.Add("y", 0f);
        ht.Add("time", 0.4f);
        ht.Add("easetype", iTween.EaseType.easeInOutSine);
        ht.Add("oncomplete", "FadeOutObject");
        ht.Add("oncompletetarget", this.gameObject);
        iTween.MoveTo(this.gameObject, ht);
    }

    //下に消えていく
    private void FadeOutObject()
    {
        Hashtable ht = new Hashtable();
        ht.Add("delay",0.5f);
        ht.Add("y", -500f);
        ht.Add("time", 0.4f);
        ht.Add("easetype", iTween.EaseType.easeInOutSine);
        ht.Add("oncomplete", "DestaroyObject");
        ht.Add("oncompletetarget", this.gameObject);
        iTween.MoveTo(this.gameObject, ht);
    }

    //オブジェクト削除
    private void DestaroyObject()
    {
        Destroy(this.gameObject);
    }

    #endregion
}
