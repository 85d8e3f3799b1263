/*
 * Slides this result panel down to y -1000 over 0.2 seconds and then calls result_complete.
 */
using System.Collections;
using UnityEngine;

public class ResultContentObjectView : MonoBehaviour
{
	public funcDelegate result_complete;

	public void FadeOut()
	{	
		Hashtable table = new Hashtable ();
		table.Add ("y", -1000);
		table.Add ("time", 0.2f);
		// iTween calls FadeOutComplete by name on the oncompletetarget object, so that method name
		// must stay as it is.
		table.Add ("oncomplete", "FadeOutComplete");
		table.Add ("oncompletetarget", gameObject);	
		iTween.MoveTo (gameObject, table);
	}
	
	private void FadeOutComplete()
	{
		result_complete ();
	}
	
	public delegate void funcDelegate();
}
