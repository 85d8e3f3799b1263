/*
 * Drives the help list screen. It sets the scroll area's content length from a caller-computed
 * value and slides MainObject between x -1000 and x 0 over half a second. It also fills its own
 * Title and Content labels, committing each text.
 */
using UnityEngine;
using System.Collections;

public class HelpParentObjectView : MonoBehaviour
{
	public GameObject ScrollObjec;
	public GameObject ScrollBar;
	public GameObject MainObject;
	public GameObject Title;
	public GameObject Content;


	//スクロールエリアの長さ設定（タイトル数で長さを変える必要があるため）
	public void SetScrollContentSize(int posY)
	{
		ScrollObjec.GetComponent<tk2dUIScrollableArea>().ContentLength = posY;
	}

	public void UndisplayAnim()
	{
		Hashtable hash = new Hashtable();
		// Moves MainObject to an absolute x, so repeated calls leave it at the same place.
		hash.Add ("x",-1000);
		hash.Add ("time",0.5f);
		iTween.MoveTo(MainObject,hash);
	}
	public void DisplayAnim()
	{
		Hashtable hash = new Hashtable();
		hash.Add ("x",0);
		hash.Add ("time",0.5f);
		iTween.MoveTo(MainObject,hash);

	}

	public void SetContentData(string title, string content)
	{
		Title.GetComponent<tk2dTextMesh>().text = title;
		Title.GetComponent<tk2dTextMesh>().Commit();
		Content.GetComponent<tk2dTextMesh>().text = content;
		Content.GetComponent<tk2dTextMesh>().Commit();
	}

}
