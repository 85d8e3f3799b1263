/*
 * Builds the pet-detail screen's UI pieces from prefabs. Each method loads one named prefab from
 * the Resources folder under a shared path, clones it at the world origin with no rotation, and
 * returns the clone. Nothing is parented or cached, so every call makes a new object, and the
 * caller must place it and later destroy it. The methods share no state except the path prefix.
 */
using UnityEngine;

public class PetDetailObjectFactory : MonoBehaviour {
	
	/// <summary>
	/// Prefix joined to every prefab name, so each asset must sit under
	/// Resources/PetDetail/Prefab/.
	/// </summary>
	private string path = "PetDetail/Prefab/";
	
	/// <summary>
	/// The clone has no parent and sits at Vector3.zero, so the caller sets its parent and
	/// position.
	/// </summary>
	public GameObject CreateMoveSkillIconObject()
	{
		GameObject skill_icon = Instantiate(Resources.Load(path + "SkillIcon"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return skill_icon;
	}
	
	/// <summary>
	/// The selected-skill frame is built from the PlayPetFrame prefab, not from an asset named
	/// after the method.
	/// </summary>
	public GameObject CreateSelecyedSkillFrameObject()
	{
		GameObject frame = Instantiate(Resources.Load(path + "PlayPetFrame"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return frame;
	}

	/// <summary>
	/// Battle icons come in two prefabs, one per battle die; 102 loads the second.
	/// </summary>
	public GameObject CreateBattle1SkillIconObject()
	{
		GameObject skill_icon = Instantiate(Resources.Load(path + "Battle1SkillIcon"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return skill_icon;
	}	
	
	public GameObject CreateBattle2SkillIconObject()
	{
		GameObject skill_icon = Instantiate(Resources.Load(path + "Battle2SkillIcon"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return skill_icon;
	}
	
	public GameObject CreateWarningPopUpObject()
	{
		GameObject warning_pop = Instantiate(Resources.Load(path + "WarningPopup"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return warning_pop;
	}
	
	public GameObject CreatePetIconObject()
	{
		GameObject icon = Instantiate(Resources.Load(path + "PetIcon"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return icon;
	}
	
	/// <summary>
	/// The growth popup, its animation and its effect (130, 137) are three separate clones that the
	/// caller combines.
	/// </summary>
	public GameObject CreateGrowthPopupObject()
	{
		GameObject popup = Instantiate(Resources.Load(path + "GrowthPopUp"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return popup;
	}	
	
	public GameObject CreateGrowthAnimObject()
	{
		GameObject anim = Instantiate(Resources.Load(path + "GrowthAnim"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return anim;
	}
	
	public GameObject CreateGrowthEffectObject()
	{
		GameObject effect = Instantiate(Resources.Load(path + "GrowthEffect"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return effect;
	}
	
	public GameObject CreateSkillNameObject()
	{
		GameObject Name = Instantiate(Resources.Load(path + "SkillName"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return Name;
	}

	/// <summary>
	/// The evolution icon and its selection frame (158) are separate prefabs, so each selectable
	/// icon and its highlight are created independently.
	/// </summary>
	public GameObject CreateEvolutionIconObject()
	{
		GameObject icon = Instantiate(Resources.Load(path + "EvolutionIcon"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return icon;
	}
	
	public GameObject CreateSelectedEvolutionFrameObject()
	{
		GameObject frame = Instantiate(Resources.Load(path + "EvolutionSelectedFrame"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return frame;
	}
	
	//選択している進化後のポケモンのポップアップ
	public GameObject CreateEvolutionPopupObject()
	{
		GameObject popup = Instantiate(Resources.Load(path + "EvolutionPopUp"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return popup;
	}
	
	//選択中の進化後のポケモンのアニメーション再生用のオブジェ
	public GameObject CreateEvolutionAnimObject()
	{
		// The prefab name uses an underscore, unlike most names here, so the asset file must match
		// this spelling exactly.
		GameObject anim = Instantiate(Resources.Load(path + "Evolution_Anim"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return anim;
	}

	/// <summary>
	/// Loads the prefab named AchievementStmp; the string must match the asset file name as
	/// written.
	/// </summary>
	public GameObject CreateAchievementSatmpObject()
	{
		GameObject stamp = Instantiate(Resources.Load(path + "AchievementStmp"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return stamp;
	}
	
	#region officer
	/// <summary>
	/// Error popup for the officer section, which shares the same prefab folder as the rest of the
	/// screen.
	/// </summary>
	public GameObject CreateOfficerErrorPopUpObject()
	{
		GameObject error = Instantiate(Resources.Load(path + "OfficerError"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return error;
	}	

	//使用するスキルやオフィサースキル発動で使うアニメーションをここに！
	public GameObject CreateOfficerAnimObject()
	{
		GameObject anim = Instantiate(Resources.Load(path + "OfficerAnim"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return anim;
	}	
	
	//オフィサースキルを外す時に表示するポップアップ
	public GameObject CreateOfficerConfirmPopupObject()
	{
		GameObject popup = Instantiate(Resources.Load(path + "OfficerPopUp"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return popup;
	}	
	#endregion	

	public GameObject CreateGrowthHelpPopupObject()
	{
		GameObject popup =  Instantiate(Resources.Load(path + "GrowthHelp"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return popup;
	}
	

	/// <summary>
	/// The two evolution sequence prefabs, EvolutionBackEnd1 and EvolutionBackEnd2 (228), are
	/// created by separate calls, and the caller decides their order.
	/// </summary>
	public GameObject CreateEvolutionAnim1Object()
	{
		GameObject anim = Instantiate(Resources.Load(path + "EvolutionBackEnd1"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return anim;
	}
	
	public GameObject CreateEvolutionAnim2Object()
	{
		GameObject anim = Instantiate(Resources.Load(path + "EvolutionBackEnd2"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return anim;

	}

	/// <summary>
	/// Each call creates a new DetailPopUp, so repeated calls stack popups unless the caller
	/// destroys the old one.
	/// </summary>
	public GameObject CreateDetailPopUpObject()
	{
		GameObject popup = Instantiate(Resources.Load(path + "DetailPopUp"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return popup;

	}
	
	public GameObject CreatePresentGetPopUpObject()
	{
		GameObject popup = Instantiate(Resources.Load(path + "PresentGetPopUp"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return popup;

	}
}
