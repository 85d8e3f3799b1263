/*
 * Two-tab switch: a click plays the button sound, resets both tabs to z -0.6, raises the clicked
 * tab to z -1.1, and reports the PetDetailModel tab constant and the tab object through click_btn.
 */
using UnityEngine;

public class GrowthTabObjectView : MonoBehaviour
{
	
	public GameObject GrowTab;
	public GameObject EvolutionTab;
	
	public delegate void funcDelegate(int tab_kind, GameObject obj);
	public funcDelegate click_btn;

	private SoundManager s_soundManager;
	
	// Method Area

	private void Awake()
	{
		s_soundManager = SoundManager.GetInstance();
	}
	
	public void OnGrowClick()
	{
		s_soundManager.playSE(define.SE_BTN, 0);
		// The reset must come before the raise, or it would overwrite it; for example, pressing
		// Evolution leaves Grow at z -0.6 and Evolution at z -1.1.
		SetPostionInit ();
		GrowTab.transform.localPosition = new Vector3 (GrowTab.transform.localPosition.x, GrowTab.transform.localPosition.y, -1.1f);
		click_btn (PetDetailModel.TAB_GROW, GrowTab);
	}

	public void OnEvolutionClick()
	{
		s_soundManager.playSE(define.SE_BTN, 0);
		SetPostionInit ();
		EvolutionTab.transform.localPosition = new Vector3 (EvolutionTab.transform.localPosition.x, EvolutionTab.transform.localPosition.y, -1.1f);
		click_btn (PetDetailModel.TAB_EVOLUTION, EvolutionTab);
	}

	public void SetPostionInit()
	{
		// Only z changes; each tab keeps its x and y.
		GrowTab.transform.localPosition = new Vector3 (GrowTab.transform.localPosition.x, GrowTab.transform.localPosition.y, -0.6f);
		EvolutionTab.transform.localPosition = new Vector3 (EvolutionTab.transform.localPosition.x, EvolutionTab.transform.localPosition.y, -0.6f);
	}

}
