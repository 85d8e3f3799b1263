/*
 * Plays this object's SsSprite animation. When it finishes, the object slides down to y -1000 and
 * then anim_complete is called.
 */
using System.Collections;
using UnityEngine;

public class ResultNaviSSObjectView : MonoBehaviour
{
	public funcDelegate anim_complete;
	
	public void PlayNaviSS()
	{
		// ＳＳを描画して
		GetComponent<SsSprite>().Play();

		// ＳＳが終わったらフェードアウトするために
		GetComponent<SsSprite>().AnimationFinished = FadeOutSS;

	}

	private void FadeOutSS(SsSprite sprite)
	{
		Hashtable table = new Hashtable ();
		table.Add ("y", -1000);
		table.Add ("time", 0.2f);
		table.Add ("oncomplete", "FadeOutComplete");
		// iTween calls FadeOutComplete by name on this object.
		table.Add ("oncompletetarget", gameObject);
		iTween.MoveTo (gameObject, table);
	}

	private void FadeOutComplete()
	{
		anim_complete ();
	}
	
	public delegate void funcDelegate();
}
