/*
 * Header that shows adventure counters. The turn limit comes from the AdventureModel on the
 * adventure main object, and the turn, enemy, item and animal counts come from the CommonModel on
 * the manager object. Start fills all five once, and each setter is public so one value can be
 * refreshed on its own. Each setter looks up its model by name with GameObject.Find on every call,
 * so the named objects must exist in the scene.
 */
using UnityEngine;

public class HeadObjectView : MonoBehaviour {
	public GameObject LimitTurnCount;
	public GameObject TurnCount;
	public GameObject EnemyCount;
	public GameObject ItemCount;
	public GameObject AnimalCount;

	// Use this for initialization
	void Start () {
		SetLimitTurnCount();
		SetTurnCount();
		SetEnemyCount();
		SetItemCount();
		SetAnimalCount();
	}

	// åˆ¶é™ã‚¿ãƒ¼ãƒ³ã®è¨­å®š
	public void SetLimitTurnCount(){
		tk2dTextMesh ltc_mesh = LimitTurnCount.GetComponent<tk2dTextMesh>();


		// å†’é™ºçŠ¶æ…‹ã®å–å¾—
		AdventureModel a_model = GameObject.Find( define.ADVENTURE_MAIN_OBJECT_NAME ).GetComponent<AdventureModel>();

		ltc_mesh.text = a_model.GetLimitTurnCount().ToString();
		// Commit makes tk2d rebuild the mesh with the new text.
		ltc_mesh.Commit();
	}

	// ã‚¿ãƒ¼ãƒ³æ•°ã®è¨­å®š
	public void SetTurnCount(){
		tk2dTextMesh tc_mesh = TurnCount.GetComponent<tk2dTextMesh>();
		// GameObject.Find searches the scene by name on each call, and nothing is cached between
		// calls.
		CommonModel c_model = GameObject.Find( define.MANAGER_OBJECT_NAME ).GetComponent<CommonModel>();

		tc_mesh.text = c_model.GetTurnCount().ToString();
		tc_mesh.Commit();
	}

	// ã‚¨ãƒãƒŸãƒ¼æ•°ã®è¨­å®š
	public void SetEnemyCount(){
		tk2dTextMesh ec_mesh = EnemyCount.GetComponent<tk2dTextMesh>();
		CommonModel c_model = GameObject.Find( define.MANAGER_OBJECT_NAME ).GetComponent<CommonModel>();

		// Counts are shown as plain integers with no label or padding.
		ec_mesh.text = c_model.GetEnemyCount().ToString();
		ec_mesh.Commit();

	}

	// ã‚¢ã‚¤ãƒ†ãƒ æ•°ã®è¨­å®š
	public void SetItemCount(){
		tk2dTextMesh ic_mesh = ItemCount.GetComponent<tk2dTextMesh>();
		CommonModel c_model = GameObject.Find( define.MANAGER_OBJECT_NAME ).GetComponent<CommonModel>();

		ic_mesh.text = c_model.GetItemCount().ToString();
		ic_mesh.Commit();
	}

	// çŒçŠ¬æ•°ã®è¨­å®š
	public void SetAnimalCount(){
		tk2dTextMesh ac_mesh = AnimalCount.GetComponent<tk2dTextMesh>();
		CommonModel c_model = GameObject.Find( define.MANAGER_OBJECT_NAME ).GetComponent<CommonModel>();

		ac_mesh.text = c_model.GetAnimalCount().ToString();
		ac_mesh.Commit();
	}
}
