/*
 * Sets the info list scroll area's content length and slides the list between x -1000 and x 0 over
 * half a second. ScrollBar moves with it by 1000 from wherever it is when the call is made.
 */
using UnityEngine;
using System.Collections;

public class InfoParentObjectView : MonoBehaviour
{
	public GameObject ScrollObjec;
	public GameObject ScrollBar;


	//スクロールエリアの長さ設定（タイトル数で長さを変える必要があるため）
	public void SetScrollContentSize(int posY)
	{
		ScrollObjec.GetComponent<tk2dUIScrollableArea>().ContentLength = posY;
	}

	public void UndisplayAnim()
	{
		Hashtable hash = new Hashtable();
		hash.Add ("x",-1000);
		hash.Add ("time",0.5f);
		iTween.MoveTo(this.gameObject,hash);

		//スクロールエリア表示されている時のスクロールバーの表示位置
		Hashtable hash2 = new Hashtable();
		// The target is relative to the bar's x at call time, so two UndisplayAnim calls in a row
		// take it from 300 to -700 to -1700. Display and undisplay must alternate.
		hash2.Add ("x",ScrollBar.transform.localPosition.x - 1000);
		hash2.Add ("time",0.5f);
		iTween.MoveTo(ScrollBar,hash2);
	}
	public void DisplayAnim()
	{
		Hashtable hash = new Hashtable();
		hash.Add ("x",0);
		hash.Add ("time",0.5f);
		iTween.MoveTo(this.gameObject,hash);

		//スクロールエリア表示されている時のスクロールバーの表示位置
		Hashtable hash2 = new Hashtable();
		// Also relative. While an earlier move is still running, the offset is added to a midway
		// position.
		hash2.Add ("x",ScrollBar.transform.localPosition.x + 1000);
		hash2.Add ("time",0.5f);
		iTween.MoveTo(ScrollBar,hash2);

	}



}
