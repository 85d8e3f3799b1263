/*
 * Runs the top scene: it loads audio, starts the main BGM and preloads the "Loading" scene with
 * activation held back. Taps stay off until the view invokes TouchController; the play callback
 * plays a sound and calls SceneChangeAnim, and CreateScneneController releases the preloaded
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;

public class TopController : CommonController {

	public GameObject SceneChangeBackLayer;
	private CommonModel s_model;
	private AsyncOperation ao;
	private SoundManager s_soundManager;
	
	// Use this for initialization
	void Awake () {
		//モデル取得
		s_model = CommonModel.GetInstance();
		s_soundManager = SoundManager.GetInstance ();
	}
	
	void Start () {
		//シーンを設定	
		s_model.SetScene(define.SCENE_TOP);
		s_soundManager.ReadAudioFile();
		
		ao = Application.LoadLevelAsync ("Loading");
		// Held until CreateScneneController sets it true, so the loaded scene does not switch in
		// early.
		ao.allowSceneActivation = false;
		s_soundManager.playBGM (define.BGM_MAIN);
		SetClickWork (gameObject,false);
		this.GetComponent<TopAnimObjectView> ().touch_enable = TouchController;
		this.GetComponent<TopAnimObjectView> ().click_touch = PlayBtnTouchSE;
		this.GetComponent<TopAnimObjectView> ().AnimationStart (0);

	}
	IEnumerator ShowUser(){		
		Debug.Log ("ShowUser");	
		yield return null;
	}
	//タッチ可と不可を分ける
	void TouchController(){	
		SetClickWork (gameObject, true);
	}
	//PLAYBtnクリック時のSE
	void PlayBtnTouchSE(){
		s_soundManager.playSE(define.SE_START,0f);
		SceneChangeAnim();
	}

	public override void CreateScneneController() {
		// An empty player name plays the intro movie first; activation is allowed in both
		// branches.
		if (string.Empty == s_model.GetPlyerName ()) {
			s_soundManager.stopBgm();
			Handheld.PlayFullScreenMovie("OP.mp4",Color.black, FullScreenMovieControlMode.CancelOnInput);
			ao.allowSceneActivation = true;
		}
		ao.allowSceneActivation = true;
	}
}
