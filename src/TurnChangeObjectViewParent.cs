/*
 * Helpers for the turn-change banner. They show and slide head, foot and board objects with iTween
 * and send the completion messages "PlaySetNextAnimation" and "DestroyObject" to a main object
 * that runs the steps in sequence. SetTurnCount writes the model's current turn number into a text
 * mesh.
 */
using UnityEngine;
using System.Collections;

public class TurnChangeObjectViewParent : MonoBehaviour 
{
	public void SetTransform(GameObject obj)
	{
		obj.transform.localPosition		= new Vector3(0,0, -2);
	}
	
	
	public void DisplayHeadAndFoot(GameObject Head, GameObject Foot, GameObject main)
	{
		Head.renderer.enabled			= true;
		// The head tween has no callback; main advances when the foot's 0.1 s tween ends, while
		// the head's 0.2 s move is still running.
		iTween.MoveTo(Head, iTween.Hash("y",500, "time",0.2f));

		Foot.renderer.enabled			= true;
		Hashtable	ht 					= new Hashtable ();
		ht.Add ("y", -350);
		ht.Add ("time", 0.1f);
		ht.Add ("oncomplete", "PlaySetNextAnimation" );
		ht.Add ("oncompletetarget", main );
		iTween.MoveTo(Foot, ht );
	}

	public void DisplayTurnBord(GameObject Bord, GameObject main)
	{
		Hashtable	ht 					= new Hashtable ();
		ht.Add ("y", -265);
		ht.Add ("time", 0.2f);
		ht.Add ("oncomplete", "PlaySetNextAnimation" );
		ht.Add ("oncompletetarget", main );
		iTween.MoveTo(Bord, ht );
	}

	public void DisplayTitleEffect(GameObject Effect)
	{
		// Every direct child of Effect must carry a ParticleSystem.
		foreach (Transform child in Effect.transform ){child.gameObject.GetComponent<ParticleSystem>().Play();}
	}
	
	public void FadeOut(GameObject Head, GameObject DownObj, GameObject main)
	{
		// Both objects move after a 0.5 s delay; only the DownObj tween reports completion.
		iTween.MoveTo(Head, iTween.Hash("delay", 0.5f, "y",850, "time",0.1f));

		Hashtable	ht 					= new Hashtable ();
		ht.Add ("delay", 0.5f);
		ht.Add ("y", -1000);
		ht.Add ("time", 0.1f);
		ht.Add ("oncomplete", "DestroyObject" );
		ht.Add ("oncompletetarget", main );
		iTween.MoveTo(DownObj, ht );
	}
	
	public void SetTurnCount(GameObject Font)
	{
		tk2dTextMesh Count_Text 			= Font.GetComponent<tk2dTextMesh>();
		AdventureModel s_model 				= GameObject.Find( define.ADVENTURE_MAIN_OBJECT_NAME ).GetComponent<AdventureModel>();
		
		Count_Text.text						= s_model.GetTurnCount().ToString();
		// The tk2d text mesh shows the new number only after Commit.
		Count_Text.Commit();
	}
}
