/*
 * Shows an InfoData's title and text, records the key it came with, and slides the panel in to x 0
 * or out to x 1000 over half a second.
 */
using UnityEngine;
using System.Collections;

public class InfoDetailObjectView : MonoBehaviour
{
	public GameObject Title;
	public GameObject Content;


	private int info_key;

	/// <summary>
	/// 全体にかかるタイトル内容とコンテンツ内容
	/// </summary>
	public void SetContentData(int key , InfoData data)
	{
		info_key = key;
		// data must be non-null; its title and text fields go straight into the two labels.
		Title.GetComponent<tk2dTextMesh>().text = data.title;
		Title.GetComponent<tk2dTextMesh>().Commit();
		Content.GetComponent<tk2dTextMesh>().text = data.text;
		Content.GetComponent<tk2dTextMesh>().Commit();
	}


	public void DisplayAnim()
	{
		Hashtable hash = new Hashtable();
		hash.Add ("x",0);
		hash.Add ("time",0.5f);
		iTween.MoveTo(this.gameObject,hash);
	}
	
	public void UndisplayAnim()
	{
		Hashtable hash = new Hashtable();
		hash.Add ("x",1000);
		hash.Add ("time",0.5f);
		iTween.MoveTo(this.gameObject,hash);
	}


}
