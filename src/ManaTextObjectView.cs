/*
 * Starts an endless up-and-down bob of 15 units on this object when it starts.
 */
using UnityEngine;


public class ManaTextObjectView : MonoBehaviour
{
	private void Start () 
	{
		// 自身をiTween用ハッシュテーブルにセットして
		iTween.MoveBy(gameObject,iTween.Hash(
			"y",15,
			"loopType", "pingPong",
			"easeType", "easeOutSine"));
	}
}
