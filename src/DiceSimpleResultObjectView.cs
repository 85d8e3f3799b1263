/*
 * Fills a compact result panel for the two adventure dice and keeps its move counts current. Awake
 * pairs the D1 and D2 objects by index with DICE_KIND_ADVENTURE_1 and DICE_KIND_ADVENTURE_2.
 * SetResultSkillInfo writes icons, levels, fonts and bonuses from AdventureModel through the
 * parent's helpers, without kind labels. UpdateWalkCount can be called later to refresh only the
 * move dice. MoveObject slides the panel to x -320 with no completion step, so the panel remains
 * until DestaroyObject is called.
 */
using UnityEngine;
using System.Collections;

//簡易のリザルト演出
public class DiceSimpleResultObjectView : DiceResultObjectViewParent
{

    #region ユーザー変数

    //ダイス1の関連オブジェクト
    public GameObject D1_skill_icon;
    public GameObject D1_skill_lv_sprite;
    public GameObject D1_skill_lv;
    public GameObject D1_ownerskill_plus;

    //ダイス2の関連オブジェクト
    public GameObject D2_skill_icon;
    public GameObject D2_skill_lv_sprite;
    public GameObject D2_skill_lv;
    public GameObject D2_ownerskill_plus;


    public GameObject move_font;
    public GameObject enemy_font;
    public GameObject item_font;

    private GameObject[] skill_icon_array;
    private GameObject[] lv_sprite_array;
    private GameObject[] skill_lv_array;
    private GameObject[] ownerskill_plus_array;

    #endregion

    #region 組み込み関数群
    /// <summary>
    /// The arrays are built from the scene references when the object is created, so all D1 and D2
    /// fields must be set before SetResultSkillInfo or UpdateWalkCount runs.
    /// </summary>
    private void Awake()
    {
        skill_icon_array = new GameObject[] { D1_skill_icon, D2_skill_icon };
        lv_sprite_array = new GameObject[] { D1_skill_lv_sprite, D2_skill_lv_sprite };
        skill_lv_array = new GameObject[] { D1_skill_lv, D2_skill_lv };
        ownerskill_plus_array = new GameObject[] { D1_ownerskill_plus, D2_ownerskill_plus };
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
            // Move skills hide the level sprite; item, enemy and any other kind show it.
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

        // Logs the bonus read from GetOwnerskillPlus; the loop below writes it, and the later
        // walk-count loop overwrites it.
        Debug.Log("d1_ownerskill_plus:" + skill_plus_lv[0]);
        Debug.Log("d2_ownerskill_plus:" + skill_plus_lv[1]);

        // A kind outside move, item and enemy leaves that dice's level and bonus text as it was.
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


        //オーナースキルの加算値を設定を上書きする    
        //追加レベル分
        int[] skill_plus = new int[2];
        // The walk-count bonus replaces the text just written from GetOwnerskillPlus. A negative
        // value shows its own minus sign; otherwise a plus is added.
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

    //サイコロのリザルトを上に移動させるためのメソッド
    public void MoveObject()
    {
        Hashtable ht = new Hashtable();
        //ポジション設定
        ht.Add("x", -320f);
        // Only x is tweened, to -320 over 0.4 s, and nothing is chained on completion.
        ht.Add("time", 0.4f);
        ht.Add("easetype", iTween.EaseType.easeInOutSine);
        iTween.MoveTo(this.gameObject, ht);
    }

    //walkカウントだけを更新するメソッド
    public void UpdateWalkCount()
    {
        AdventureModel model = GameObject.Find(define.ADVENTURE_MAIN_OBJECT_NAME).GetComponent<AdventureModel>();

        //進む数
        int[] count = new int[2];
        // Walk counts are read for both dice, but only move dice use them.
        count[0] = model.GetWalkCount(define.DICE_KIND_ADVENTURE_1);
        count[1] = model.GetWalkCount(define.DICE_KIND_ADVENTURE_2);

        //スキルの種類
        int[] skill = new int[2];
        skill[0] = model.GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_1);
        skill[1] = model.GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_2);

        for (int i = 0; i < skill_icon_array.Length; i++)
        {
            //移動スキルでない場合は更新しない
            if (define.FIELD_SKILL_MOVE != skill[i])
            {
                continue;
            }
            tk2dTextMesh sklv = skill_lv_array[i].GetComponent<tk2dTextMesh>();
            sklv.text = count[i].ToString();
            sklv.Commit();
        }

        //オーナースキル加算値変更できてなかったため
        int[] owner_skill = new int[2];
        owner_skill[0] = model.GetOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_1);
        owner_skill[1] = model.GetOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_2);

        //オーナースキルの加算値を設定を上書きする
        for (int i = 0; i < ownerskill_plus_array.Length; i++)
        {
            // Index 0 and index 1 are checked against the first and second dice kinds again, so
            // bonus text changes only for move dice. For example, an owner-skill walk count of 2
            // shows +2 and -1 shows -1.
            if ( 0 == i )
            {
                if (define.FIELD_SKILL_MOVE != model.GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_1))
                {
                    continue;
                }
            }
            else
            {
                if (define.FIELD_SKILL_MOVE != model.GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_2))
                {
                    continue;
                }
            }

            tk2dTextMesh obj = ownerskill_plus_array[i].GetComponent<tk2dTextMesh>();
            //マイナスなら頭に何もつけない
            if (owner_skill[i] < 0)
            {
                obj.text = owner_skill[i].ToString();
            }
            else
            {
                obj.text = "+" + owner_skill[i].ToString();
            }
            obj.Commit();
        }
    }

    //オブジェクト削除
    public void DestaroyObject()
    {
        // Nothing in this class calls this, so removal depends on an outside call.
        Destroy(this.gameObject);
    }

    #endregion
}
