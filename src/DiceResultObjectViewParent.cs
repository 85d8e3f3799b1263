/*
 * Shared helpers for the dice result panels. They map a skill kind to an icon sprite, toggle a
 * level sprite, and write level and bonus text. Each helper recognises only the move, item and
 * enemy kinds; any other kind leaves the icon unchanged and the font unassigned.
 */
using UnityEngine;

//左右の余白に大きく表示されるサイコロ演出のリザルト
//変更理由は表示位置と使用されるスキルアイコンが違うため分離したが
//消失問題のため、このクラスのプログラム修正で対応不可能のためハイエンド用とローエンド用で分ける
public class DiceResultObjectViewParent : MonoBehaviour {

    #region ユーザー定義メソッド

    /// <summary>
    /// サイコロスキルハードエンド用ローエンド用
    /// </summary>
    /// <param name="obj">skill_iconオブジェクト</param>
    /// <param name="kind">スキルの種類</param>
    public void SetSkillIconSprite(GameObject obj, int kind)
    {
        //立ち絵を差し替え
        if (define.FIELD_SKILL_MOVE == kind)
        {
            obj.GetComponent<tk2dSprite>().SetSprite("icon_move");
        }
        else if (define.FIELD_SKILL_ITEM == kind)
        {
            obj.GetComponent<tk2dSprite>().SetSprite("icon_item");
        }
        else if (define.FIELD_SKILL_ENEMY == kind)
        {
            obj.GetComponent<tk2dSprite>().SetSprite("icon_monster");
        }
    }

    //サイコロスキルハードエンド用ローエンド用
    //移動の場合はスキルLVのスプライトを非表示にする
    public void SetSkillLvSpriteRenderer(GameObject obj, bool flg)
    {
        // Subclasses call this with false for move skills and true for the rest.
        obj.renderer.enabled = flg;

    }

    /// <summary>
    /// テキストのスキルイラストとフォントを割り当て
    /// </summary>
    /// <param name="obj">スキルのレベル表示オブジェクト</param>
    /// <param name="lv">スキルレベル</param>
    /// <param name="kind">スキルの種類 define.MOVEなど</param>
    /// <param name="font">2に入っているフォントの割り当て</param>
    public void SetSkillLvNumber(GameObject obj, int lv, int kind, GameObject font, GameObject plusobj, int plus)
    {
        tk2dTextMesh obj_mesh = obj.GetComponent<tk2dTextMesh>();
        obj_mesh.text = lv.ToString();
        obj_mesh.Commit();
        
        //プラス表示
        tk2dTextMesh plusobj_mesh = plusobj.GetComponent<tk2dTextMesh>();
        // Negative values already carry a minus sign, so only zero and positive values get a plus:
        // 0 becomes +0 and 5 becomes +5.
        if (plus < 0 )
        {
            plusobj_mesh.text = plus.ToString();
        }
        else
        {
            plusobj_mesh.text = "+" + plus.ToString();
        }
        plusobj_mesh.Commit();

        // The caller picks the font. All three known kinds assign it the same way, reading
        // tk2dFontData from the given object.
        if (define.FIELD_SKILL_MOVE == kind)
        {
            obj_mesh.font = font.GetComponent<tk2dFontData>();
        }
        else if (define.FIELD_SKILL_ITEM == kind)
        {
            obj_mesh.font = font.GetComponent<tk2dFontData>();
        }
        else if (define.FIELD_SKILL_ENEMY == kind)
        {
            obj_mesh.font = font.GetComponent<tk2dFontData>();
        }
    }



    #endregion
}
