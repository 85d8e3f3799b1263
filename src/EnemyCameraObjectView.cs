/*
 * Each frame, looks up AdventureModel and moves this transform to the model's tile camera
 * position.
 */
using UnityEngine;

public class EnemyCameraObjectView : MonoBehaviour {

    private void Update()
    {
        AdventureModel model = GameObject.Find(define.ADVENTURE_MAIN_OBJECT_NAME).GetComponent<AdventureModel>();
        transform.position = model.GetTileCameraPosition();
    }
}
