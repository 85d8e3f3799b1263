/*
 * Base behaviour for scene controllers, with shared helpers. SceneChangeAnim spawns the
 * "SceneChange" prefab and, when its animation ends, calls the virtual CreateScneneController so a
 * subclass can build the next scene. SceneChangeAnimFadeIn removes an existing "SceneChange"
 * object, then plays a fresh one that is destroyed when it finishes. The other helpers switch
 * colliders or layers across a hierarchy, open tips, and refresh the adventure header counts.
 */
using UnityEngine;

//全コントローラーの基底クラス
public class CommonController : MonoBehaviour {

	//シーン遷移アニメーションの後に呼ばれる（各コントローラーで上書き）
	public virtual void CreateScneneController(){
	}

	//タッチの可・不可を子オブジェクトも含めて切り替える
	protected void SetClickWork(GameObject obj, bool flg){
		// Passing true includes inactive children, so their colliders are switched too.
		foreach(Collider col in obj.GetComponentsInChildren<Collider>(true)){
			col.enabled = flg;
		}
	}

	//シーン遷移アニメーション（閉じる）、終了後に遷移処理
	protected void SceneChangeAnim(){
		SsSprite ss = CreateSceneChangeObject();
		// The finish callback is attached before Play, so it is in place when the animation ends.
		ss.AnimationFinished = SceneChangeAnimComplete;
		ss.Play();
	}

	void SceneChangeAnimComplete(SsSprite sprite){
		CreateScneneController();
	}

	//シーン遷移アニメーション（開く）、終了後に破棄
	protected void SceneChangeAnimFadeIn(){
		// Find returns a single object, so each call removes at most one leftover transition
		// object.
		if(null != GameObject.Find("SceneChange")){
			Destroy(GameObject.Find("SceneChange"));
		}
		SsSprite ss = CreateSceneChangeObject();
		ss.AnimationFinished = SceneChangeAnimFadeInComplete;
		ss.Play();
	}

	void SceneChangeAnimFadeInComplete(SsSprite sprite){
		Destroy(sprite.gameObject);
	}

	private SsSprite CreateSceneChangeObject(){
		GameObject obj = Instantiate(Resources.Load("Common/Prefab/SceneChange"), new Vector3(0, 0, -10), Quaternion.identity) as GameObject;
		// SceneChangeAnimFadeIn finds the object by this fixed name.
		obj.name = "SceneChange";
		return obj.GetComponent<SsSprite>();
	}

	//レイヤーを子オブジェクトも含めて変更する
	protected void ChangeLayersRecursively(Transform t, string layerName){
		t.gameObject.layer = LayerMask.NameToLayer(layerName);
		// Recurses depth-first, so every descendant gets the layer.
		foreach(Transform child in t){
			ChangeLayersRecursively(child, layerName);
		}
	}

	//画面ごとのTipsを表示する
	protected void DisplayTips(){
		GameObject tutorial = Instantiate(Resources.Load("SceneLayer/Tutorial"), Vector3.zero, Quaternion.identity) as GameObject;
		tutorial.name = define.TUTORIAL_OBJECT_NAME;
		tutorial.GetComponent("TutorialMypageController").SendMessage("TipsInit");
	}

	//連れて行くペットのアイコンを設定
	protected void SetPlayPetIcon(GameObject icon){
		icon.GetComponent<PlayPetIconObjectView>().SetPetIcon();
	}

	//冒険中のヘッダー（敵・アイテム・動物の数）を更新
	protected void SetHeadInfo(){
		HeadObjectView head = GameObject.Find(define.ADVENTURE_COMMON_OBJECT_NAME).GetComponent<AdventureCommonObjectView>().Head.GetComponent<HeadObjectView>();
		head.SetEnemyCount();
		head.SetItemCount();
		head.SetAnimalCount();
	}
}
