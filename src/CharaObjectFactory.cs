/*
 * Turns an integer character number into newly instantiated scene objects: a character object
 * loaded from a Resources path, and a damage-face sprite cloned from one of four
 * Inspector-assigned templates. It also creates two shared popups loaded from Resources. Both
 * character methods compare the number against define constants in a fixed if-else order, so the
 * first constant that matches decides the branch. The two lookups are separate: one maps the
 * number to a resource path, the other to a template field plus a tk2dSprite sprite name, so
 * adding a character means adding a branch to both. Every object is created at the world origin,
 * with identity rotation and no parent, and the caller owns it, including positioning and
 * destroying it.
 */
using UnityEngine;

/// <summary> 
/// キャラオブジェクトファクトリー
/// </summary>
public class CharaObjectFactory : MonoBehaviour
{
	//キャラスプライト
	private GameObject Chara;
	//キャラのダメージ表情スプライト
	private GameObject Damageface;
	//ダメージ表情スプライトの元オブジェクト
	public GameObject damageface_chara_20;
	/// <summary>
	/// Template cloned for the second block of numbers, BIBIRINEZUMI through WANDAHO. Like
	/// damageface_chara_20 above, it is a public field, so Unity serializes it and it is assigned
	/// in the Inspector. It must carry a tk2dSprite component, because GetCharaDamageFaceObject
	/// calls GetComponent&lt;tk2dSprite&gt;() on every clone and uses the result without a null
	/// check.
	/// </summary>
	public GameObject damageface_chara_40;
	/// <summary>
	/// Template for the block from HIYO through TOGENASISABOTEN. If it is left unassigned,
	/// Instantiate receives null and throws for every number in that block.
	/// </summary>
	public GameObject damageface_chara_60;
	/// <summary>
	/// Template for SUTONKAGE through SIROBOKUMA. It is also used for every number that matches
	/// none of the branches, because the final else in GetCharaDamageFaceObject falls back to it.
	/// </summary>
	public GameObject damageface_chara_80;
	/// <summary>
	/// キャラオブジェクトの取得
	/// </summary>
	/// <returns>The chara object.</returns>
	/// <param name="num">キャラナンバー</param>
 	public GameObject GetCharaObject(int num)
	{	
		// Each branch compares one define constant with num and, on the first match, loads the
		// prefab at a hard-coded Resources path and instantiates it. If two constants shared a
		// value, only the earlier branch could ever run. If num matches no constant, no branch
		// assigns Chara. The method then returns whatever Chara already held: the object from the
		// previous successful call (which may have been destroyed since), or null if no call has
		// matched yet.
		if(define.WANNYA == num)
		{
			// Resources.Load looks the asset up by its path relative to a Resources folder. If
			// nothing is found it returns null, and Instantiate then throws. If the asset is not a
			// GameObject, the as cast yields null, and that null is stored and returned.
			Chara = Instantiate(Resources.Load("Chara/SS/Wannya"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.RUNYAN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Runyan"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.RURUNYA == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Rurunya"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.WANTYA == num)
		{
			// The path string, not the constant's name, decides which asset is loaded; here the
			// constant WANTYA loads Wancha. Renaming an asset means editing this literal, because
			// nothing checks the path at compile time.
			Chara = Instantiate(Resources.Load("Chara/SS/Wancha"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.WANTYOSU == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Wanchos"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if (define.NYATTO == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Nyat"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.NYATTA == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Nyatta"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.NYARUDO == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Nyarudo"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.HIKEN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Hiken"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.HOMUROU == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Homurou"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.KAGUDUTI == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Kagututi"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.PENTARO == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Pentaro"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.DEMERUSASU == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Demerusasu"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.DAIOUPENGIN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Daioupengin"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.TANEPII == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Tanepi"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.HAPII == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Happi"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.FERITIA == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Feritia"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.MURASAKINOKO == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Murasakinoko"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.TOGEKUSAUSAGI == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Togekusausagi"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.SIROTURABI == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Shiroturabi"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.BIBIRINEZUMI == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Bibirinezumi"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.KINGUBIBIRI == num)
		{
			// As with WANTYA, the constant KINGUBIBIRI and the asset name Kingbibirinezumi are
			// spelled differently. Searches for one spelling will not find the other.
			Chara = Instantiate(Resources.Load("Chara/SS/Kingbibirinezumi"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.ERAGO == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Erago"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.SUPION == num)
		{
			// Worked example: with num equal to define.SUPION, every earlier comparison fails, so
			// this branch loads Chara/SS/Supion and returns the clone. The matching damage face in
			// GetCharaDamageFaceObject is cloned from damageface_chara_40 and set to the sprite
			// supion_damage.
			Chara = Instantiate(Resources.Load("Chara/SS/Supion"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.BOSUPION == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Bosupion"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.SABOTAN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Sabotan"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.ONITAN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Onitan"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.SAGOTAN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Sagotan"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.ENTAN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Entan"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.SIKA == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Shiika"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.ZIKIDO == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Zikido"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.DORAGORI == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Doragori"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.FERURIN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Ferurin"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.TANUTURIABU == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Tanuturiabu"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.WATAWATA == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Watawata"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.IWAZAURA == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Iwazaura"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.WANDAHO == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Wandaho"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.HIYO == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Hiyo"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.HIYODON == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Hiyodon"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.TIRUDO == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Chirudo"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.HUREMU == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Huremu"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.RAITEN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Raiten"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.HUUTENN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Huuten"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.SUITEN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Suiten"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.ENTEN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Enten"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.MEIFIN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Meifin"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.APPURA == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Appura"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.DOPPURA == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Doppura"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.TIMAKAMAKIRI == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Chimakamakiri"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.APUDOP == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Apudoppu"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.TOGEKAMAKIRI == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Togekamakiri"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.KORUBATTO == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Korubatto"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.GURANPAPPA == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Guranpappa"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.GURANMAHHA == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Guranmahha"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.BIBIRISYUUDAN == num)
		{
			// This resource and the sprite bibirinezumi_syudan_damage in the damage-face method
			// must each match an existing asset name. A missing resource fails here at
			// Load/Instantiate time, while a missing sprite name fails only inside SetSprite.
			Chara = Instantiate(Resources.Load("Chara/SS/Bibirinezumi_syudan"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.MARUSABO == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Marusabo"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.TOGENASISABOTEN == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/TogenasiSaboten"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.SUTONKAGE == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/SutonTokage"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.HEBIMETARU == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Hebimetaru"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.SIRONEZUMI == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Shironezumi"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.SIROBOKUMA == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Shirobokuma"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		else if(define.GOZU == num)
		{
			Chara = Instantiate(Resources.Load("Chara/SS/Shirobokuma"),Vector3.zero,Quaternion.identity) as GameObject;
		}
		// Chara is overwritten on each matching call, so the field only ever refers to the newest
		// instance. Callers that need an object later should keep the returned reference
		// themselves.
		return Chara;
	}
	/// <summary>
	/// キャラ達のダメージ表情スプライトの取得
	/// </summary>
	/// <returns>The chara damageface object.</returns>
	/// <param name="num">キャラ番号</param>
	public GameObject GetCharaDamageFaceObject(int num)
	{
		// Uses the same comparison order as GetCharaObject, but each branch clones an Inspector
		// template instead of loading from Resources, then switches the clone's tk2dSprite to a
		// named sprite. The template depends only on which block the constant sits in. The first
		// twenty numbers, WANNYA to SIROTURABI, use damageface_chara_20, followed in turn by the
		// _40, _60 and _80 blocks. Unlike GetCharaObject, a final else means an unmatched num
		// still produces a new object.
		if(define.WANNYA == num)
		{
			// Instantiating a GameObject template copies its whole hierarchy and returns a
			// GameObject. The as cast therefore cannot fail once the field is set, and a null
			// field makes Instantiate throw before the cast.
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			// SetSprite looks the name up in the clone's sprite collection, so the name must exist
			// there. The change applies only to this clone; the template keeps whatever sprite it
			// had, so later clones start from the template again.
			Damageface.GetComponent<tk2dSprite>().SetSprite("wannya_damage") ;
		}
		else if(define.RUNYAN == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("runyan_damage") ;
		}
		else if(define.RURUNYA == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("rurunya_damage") ;
		}
		else if(define.WANTYA == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			// The sprite name follows the same spelling as the resource path in GetCharaObject
			// (wancha, not wantya). Both strings must be kept in step when an asset is renamed.
			Damageface.GetComponent<tk2dSprite>().SetSprite("wancha_damage") ;
		}
		else if(define.WANTYOSU == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("wanchos_damage") ;
		}
		else if(define.NYATTO == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("nyat_damage") ;
		}
		else if(define.NYATTA == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("nyatta_damage") ;
		}
		else if(define.NYARUDO == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("nyarudo_damage") ;
		}
		else if(define.HIKEN == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("hiken_damage") ;
		}
		else if(define.HOMUROU == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("homurou_damage") ;
		}
		else if(define.KAGUDUTI == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("kagututi_damage") ;
		}
		else if(define.PENTARO == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("pentaro_damage") ;
		}
		else if(define.DEMERUSASU == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("demerusasu_damage") ;
		}
		else if(define.DAIOUPENGIN == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("daioupengin_damage") ;
		}
		else if(define.TANEPII == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("tanepi_damage") ;
		}
		else if(define.HAPII == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("happi_damage") ;
		}
		else if(define.FERITIA == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("feritia_damage") ;
		}
		else if(define.MURASAKINOKO == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("murasakinoko_damage") ;
		}
		else if(define.TOGEKUSAUSAGI == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("togekusausagi_damage") ;
		}
		else if(define.SIROTURABI == num)
		{
			Damageface = Instantiate(damageface_chara_20, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("shiroturabi_damage") ;
		}
		else if(define.BIBIRINEZUMI == num)
		{
			// From here the branches switch to damageface_chara_40. Moving a character to another
			// template block means changing only the template field in its branch; the sprite name
			// stays the same.
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("bibirinezumi_damage") ;
		}
		else if(define.KINGUBIBIRI == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("king_bibirinezumi_damage") ;
		}
		else if(define.ERAGO == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("erago_damage") ;
		}
		else if(define.SUPION == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("supion_damage") ;
		}
		else if(define.BOSUPION == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("bosupion_damage") ;
		}
		else if(define.SABOTAN == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("sabotan_damage") ;
		}
		else if(define.ONITAN == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("onitan_damage") ;
		}
		else if(define.SAGOTAN == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("sagotan_damage") ;
		}
		else if(define.ENTAN == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("entan_damage") ;
		}
		else if(define.SIKA == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("shiika_damage") ;
		}
		else if(define.ZIKIDO == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("zikido_damage") ;
		}
		else if(define.DORAGORI == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("doragori_damage") ;
		}
		else if(define.FERURIN == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("ferurin_damage") ;
		}
		else if(define.TANUTURIABU == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("tanuturiabu_damage") ;
		}
		else if(define.WATAWATA == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("watawata_damage") ;
		}
		else if(define.IWAZAURA == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("iwazaura_damage") ;
		}
		else if(define.WANDAHO == num)
		{
			Damageface = Instantiate(damageface_chara_40, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("wandaho_damage") ;
		}
		else if(define.HIYO == num)
		{
			// First branch of the damageface_chara_60 block, which runs through TOGENASISABOTEN.
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("hiyo_damage") ;
		}
		else if(define.HIYODON == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("hiyodon_damage") ;
		}
		else if(define.TIRUDO == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("chirudo_damage") ;
		}
		else if(define.HUREMU == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			// The sprite name hure_mu_damage has an underscore that the resource path Huremu does
			// not. Sprite names are matched as written, not derived from the path.
			Damageface.GetComponent<tk2dSprite>().SetSprite("hure_mu_damage") ;
		}
		else if(define.RAITEN == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("raiten_damage") ;
		}
		else if(define.HUUTENN == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("huuten_damage") ;
		}
		else if(define.SUITEN == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("suiten_damage") ;
		}
		else if(define.ENTEN == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("enten_damage") ;
		}
		else if(define.MEIFIN == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("meifin_damage") ;
		}
		else if(define.APPURA == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("appura_damage") ;
		}
		else if(define.DOPPURA == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("doppura_damage") ;
		}
		else if(define.TIMAKAMAKIRI == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("chimakamakiri_damage") ;
		}
		else if(define.APUDOP == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("apudoppu_damage") ;
		}
		else if(define.TOGEKAMAKIRI == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("togekamakiri_damage") ;
		}
		else if(define.KORUBATTO == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("korubatto_damage") ;
		}
		else if(define.GURANPAPPA == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("guranpappa_damage") ;
		}
		else if(define.GURANMAHHA == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("guranmahha_damage") ;
		}
		else if(define.BIBIRISYUUDAN == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			// Sprite names for multi-word characters separate the words with underscores
			// (bibirinezumi_syudan_damage), while the matching Resources path uses
			// Bibirinezumi_syudan. Each literal has to match its own asset.
			Damageface.GetComponent<tk2dSprite>().SetSprite("bibirinezumi_syudan_damage") ;
		}
		else if(define.MARUSABO == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("marusabo_damage") ;
		}
		else if(define.TOGENASISABOTEN == num)
		{
			Damageface = Instantiate(damageface_chara_60, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("togenasi_saboten_damage") ;
		}
		else if(define.SUTONKAGE == num)
		{
			// First branch of the damageface_chara_80 block. The remaining constants and the
			// fallback all clone this template.
			Damageface = Instantiate(damageface_chara_80, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("suton_tokage_damage") ;
		}
		else if(define.HEBIMETARU == num)
		{
			Damageface = Instantiate(damageface_chara_80, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("hebimetaru_damage") ;
		}
		else if(define.SIRONEZUMI == num)
		{
			Damageface = Instantiate(damageface_chara_80, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("shironezumi_damage") ;
		}
		else if(define.SIROBOKUMA == num)
		{
			Damageface = Instantiate(damageface_chara_80, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("shirobokuma_damage") ;
		}
		else
		{
			// Fallback for any num not matched above, including numbers outside the defined set.
			// It produces the same template and sprite as the SIROBOKUMA branch, so an unknown
			// number shows that face instead of throwing or returning null.
			Damageface = Instantiate(damageface_chara_80, Vector3.zero, Quaternion.identity) as GameObject;
			Damageface.GetComponent<tk2dSprite>().SetSprite("shirobokuma_damage") ;
		}
		// Damageface is overwritten on every call, so, like Chara, it refers only to the latest
		// clone. Earlier clones stay in the scene until the caller destroys them.
		return Damageface;
	}
	/// <summary>
	/// サーバーエラーのポップアップ作成
	/// </summary>
	public GameObject CreateServerErrorPopUp()
	{
		// Loads the error popup prefab from Resources on every call and instantiates it at the
		// origin. Each call creates another popup, so a caller that shows it repeatedly must
		// destroy the previous one itself.
		GameObject Prefab = Instantiate(Resources.Load("Common/Prefab/ErrorPopUp"),Vector3.zero,Quaternion.identity) as GameObject;
		// Returns the root of the new popup, or null if the asset at that path is not a
		// GameObject. The object is not kept in any field.
		return Prefab;
	}
	/// <summary>
	/// ローディングポップアップ作成
	/// </summary>
	/// <returns>The loading pop up.</returns>
	public GameObject CreateLoadingPopUp()
	{
		// Follows the same pattern as CreateServerErrorPopUp with a different Resources path. It
		// creates a separate instance per call, which only the caller can later remove.
		GameObject Prefab = Instantiate(Resources.Load("Common/Prefab/Loading"),Vector3.zero,Quaternion.identity) as GameObject;
		return Prefab;
	}
}
