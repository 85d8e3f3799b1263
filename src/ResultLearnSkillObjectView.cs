/*
 * Lays learned-skill objects out in a row under this object, 300 units apart. It sets the scroll
 * area's length to match and shows the left and right arrows according to position.
 * ResultScrollArrowObject moves this object in steps of 300 and calls Onscroll again.
 */
using System.Collections.Generic;
using UnityEngine;


public class ResultLearnSkillObjectView : MonoBehaviour
{
	// スクロールの管理オブジェクト
	public GameObject ScrollObjec;
	
	// 左スクロールの矢印
	public GameObject LeftScrollArrowObject;
	
	// 右スクロールの矢印
	public GameObject RightScrollArrowObject;

	// Iconのカウント
	private int cnt;

	// スキルオブジェクトのポジションを指定する
	public void SetPosition(List <GameObject> skillList)
	{
		foreach(GameObject skill in skillList)
		{
			skill.transform.parent = transform;
			// cnt carries over between calls, so a second call places skills after the ones
			// already laid out.
			skill.transform.localPosition = new Vector3 (300 * cnt, 0, -1);

			cnt ++;
		}
		// The length is the distance to the last skill, e.g. 4 skills give 900.
		ScrollObjec.GetComponent<tk2dUIScrollableArea> ().ContentLength = 300 * (cnt - 1);
		Onscroll ();
	}

	#region スクロール
	
	// 習得スキルのリストをスクロールしたときの処理
	public void Onscroll()
	{
		// With fewer than two skills there is nothing to scroll, so both arrows hide.
		if (2 > cnt) 
		{
			LeftScrollArrowObject.SetActive(false);
			RightScrollArrowObject.SetActive(false);
		}

		else if (ScrollObjec.GetComponent<tk2dUIScrollableArea>().ContentLength == transform.localPosition.x * -1) 
		{
			// At the far end the content's x equals minus the length, e.g. -900 for 4 skills.
			LeftScrollArrowObject.SetActive(true);
			RightScrollArrowObject.SetActive(false);
		} 

		else if (0 == transform.localPosition.x) 
		{
			LeftScrollArrowObject.SetActive(false);
			RightScrollArrowObject.SetActive(true);
		} 

		else 
		{
			LeftScrollArrowObject.SetActive(true);
			RightScrollArrowObject.SetActive(true);
		}
	}
	
	#endregion
}
