/*
 * Four-tab menu: each click plays the button sound, pushes all four tabs back to z 0.6, raises the
 * clicked one to z -1, and reports its PetDetailModel tab constant and GameObject through
 * click_btn.
 */
using UnityEngine;

public class MenuTabBtnObjectView : MonoBehaviour {

	// Property Area

	public GameObject MoveTab;
	public GameObject BattleTab;
	public GameObject GrowthTab;
	public GameObject AchievementTab;
	
	public delegate void funcDelegate(int tab_kind, GameObject obj);
	/// <summary>
	/// Receives the tab constant together with the tab GameObject that was just raised.
	/// </summary>
	public funcDelegate click_btn;

	private SoundManager s_soundManager;
	
	// Method Area

	private void Awake()
	{
		s_soundManager = SoundManager.GetInstance();
	}

	public void OnMoveClick()
	{
		s_soundManager.playSE(define.SE_BTN, 0);
		// Must run before the raise below, or the reset would overwrite it; for example, pressing
		// Battle leaves Move, Growth and Achievement at z 0.6 and Battle at z -1.
		SetPostionInit ();
		MoveTab.transform.localPosition = new Vector3 (MoveTab.transform.localPosition.x, MoveTab.transform.localPosition.y,-1f);
		click_btn (PetDetailModel.TAB_MOVE, MoveTab);
	}

	public void OnBattleClick()
	{
		s_soundManager.playSE(define.SE_BTN, 0);
		SetPostionInit ();
		BattleTab.transform.localPosition = new Vector3 (BattleTab.transform.localPosition.x, BattleTab.transform.localPosition.y, -1f);
		click_btn (PetDetailModel.TAB_BATTLE, BattleTab);
	}

	public void OnGrowthClick()
	{
		s_soundManager.playSE(define.SE_BTN, 0);
		SetPostionInit ();
		GrowthTab.transform.localPosition = new Vector3 (GrowthTab.transform.localPosition.x, GrowthTab.transform.localPosition.y, -1f);
		click_btn (PetDetailModel.TAB_GROWTH, GrowthTab);
	}

	public void OnAchievementClick()
	{
		s_soundManager.playSE(define.SE_BTN, 0);
		SetPostionInit ();
		AchievementTab.transform.localPosition = new Vector3 (AchievementTab.transform.localPosition.x, AchievementTab.transform.localPosition.y, -1f);
		click_btn (PetDetailModel.TAB_Achievement, AchievementTab);
	}

	public void SetPostionInit()
	{
		// Only z changes, and each tab keeps its x and y; calling this directly puts all four tabs
		// at the same depth with none raised.
		MoveTab.transform.localPosition = new Vector3 (MoveTab.transform.localPosition.x, MoveTab.transform.localPosition.y, 0.6f);
		BattleTab.transform.localPosition = new Vector3 (BattleTab.transform.localPosition.x, BattleTab.transform.localPosition.y, 0.6f);
		GrowthTab.transform.localPosition = new Vector3 (GrowthTab.transform.localPosition.x, GrowthTab.transform.localPosition.y, 0.6f);
		AchievementTab.transform.localPosition = new Vector3 (AchievementTab.transform.localPosition.x, AchievementTab.transform.localPosition.y, 0.6f);
	}
	
}
