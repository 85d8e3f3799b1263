/*
 * Places an enemy above a map tile and moves it between tiles, using positions from
 * AdventureModel. The model is cached in Awake, before either method runs.
 */
using UnityEngine;
using System.Collections;

//敵キャラのビュー
public class EnemyObjectView : MonoBehaviour {
    #region メンバー変数
    private int tile_no;

    private AdventureModel s_model = null;
    #endregion

    #region 組み込みメソッド
    private void Awake()
    {
        s_model = GameObject.Find(define.ADVENTURE_MAIN_OBJECT_NAME).GetComponent<AdventureModel>();
    }
    #endregion

    #region ユーザー定義メソッド
    //敵キャラの位置を設定する
    public void SetEnemyTransform(int t_tile_no)
    {
        tile_no = t_tile_no;
        Vector3 pos = s_model.GetTilePosiotion(tile_no);
        // Enemies sit 1.3 units above the tile position, both when placed and when moved.
        pos.y += 1.3f;
        this.transform.position = pos;
        this.transform.localScale = new Vector3(0.01f,0.01f,1f);
    }

    //敵をタイルを介して移動させる
    public void MoveEnemy(int next_tile)
    {
        //親子関係を結び移動先のアクティブにリンクさせる
        transform.parent = s_model.GetTileObject(next_tile).transform;
        // The enemy is reparented to the destination tile before the 0.2 s tween, so it follows
        // that tile's transform from the start of the move.
        Vector3 pos = s_model.GetTilePosiotion(next_tile);
        pos.y += 1.3f;
        //tileの上部まで移動させる演出
        Hashtable args = new Hashtable();
        args.Add("x",pos.x);
        args.Add("y", pos.y);
        args.Add("z", pos.z);
        args.Add("time", 0.2f);
        iTween.MoveTo(this.gameObject, args);
    }
    #endregion
}
