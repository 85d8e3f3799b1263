/*
 * Turns its transform every frame to face a point 2 units above target, shifted along x by pos_x.
 */
using UnityEngine;

public class DiceCamaraObjectView : MonoBehaviour {

    //ビュー用パラメーター
    #region プロパティ
    public int pos_x;
    #endregion

    public GameObject target;

    private void Update()
    {
        //カメラが移動する方向に対して常に正面を向く
        transform.LookAt(new Vector3( target.transform.position.x + pos_x, target.transform.position.y + 2, target.transform.position.z ));
    }
}
