/*
 * Copies the current play character's hp, power and defence from the AdventureModel on the main
 * adventure object into three text meshes, committing each so its new text is rebuilt.
 */
using UnityEngine;


public class PetStatusObjectVIew : MonoBehaviour
{
 	public GameObject HP;
 	public GameObject Power;
	public GameObject Defence;
 	
	public void SetStatusValue()
    {
		PlayCharaData data = GameObject.Find(define.ADVENTURE_MAIN_OBJECT_NAME).GetComponent<AdventureModel>().GetPlayCharaInfo();
		tk2dTextMesh hp = HP.GetComponent<tk2dTextMesh>();
		hp.text = data.hp.ToString();
		hp.Commit();
		
		tk2dTextMesh power = Power.GetComponent<tk2dTextMesh>();
		power.text = data.power.ToString();
		power.Commit();
		
		tk2dTextMesh defence = Defence.GetComponent<tk2dTextMesh>();
		defence.text = data.defence.ToString();
		defence.Commit();
    }
    
}
