/*
 * Fills four labels from OwnerMainModel: the player name, then the animal name, skill name and
 * skill effect for the kind from GetPlayOwnerKind, committing each.
 */
using UnityEngine;

public class OwnerBlackBordObjectView : MonoBehaviour
{
	public GameObject Name;				// フレンドの名前
	public GameObject Animal;			// 親ペットの名前
	public GameObject Skill;			// 親ペットのスキル名
	public GameObject SkillEffect;		// スキルの効果文字
	
	public void SetOwnerStatus(OwnerMainModel s_model)
	{

		Name.GetComponent<tk2dTextMesh>().text = s_model.GetPlyerName();
		Name.GetComponent<tk2dTextMesh>().Commit();

		// Each of the three lookups reads GetPlayOwnerKind again for the same kind value.
		Animal.GetComponent<tk2dTextMesh>().text = s_model.GetOwnerAnimalName(s_model.GetPlayOwnerKind());
		Animal.GetComponent<tk2dTextMesh>().Commit();

		Skill.GetComponent<tk2dTextMesh>().text = s_model.GetOwnerSkillName(s_model.GetPlayOwnerKind());
		Skill.GetComponent<tk2dTextMesh>().Commit();

		SkillEffect.GetComponent<tk2dTextMesh>().text = s_model.GetOwnerSkillContent(s_model.GetPlayOwnerKind());
		SkillEffect.GetComponent<tk2dTextMesh>().Commit();


	}


}
