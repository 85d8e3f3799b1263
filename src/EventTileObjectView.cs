/*
 * Destroys its own GameObject when DestroyEventSS is called.
 */
using UnityEngine;

//起こったイベント用のサインを残すオブジェクトに使うビュー
public class EventTileObjectView : MonoBehaviour {

    //コールバック時にオブジェクトを削除
    public void DestroyEventSS()
    {
        Destroy(this.gameObject);
    }
}
