/*
 * Plays the goal sprite animation and relays its finish to anim_complete, which must be set
 * beforehand.
 */
using UnityEngine;


public class GoalReachingSSObjectView : MonoBehaviour
{
	public GoalReachingSSObjectView.funcDelegate anim_complete;
	
	public void StartReachinGoalAnim()
    {
    	base.GetComponent<SsSprite>().Play();
    	base.GetComponent<SsSprite>().AnimationFinished = this.AnimComplete;
    }
	
	void AnimComplete(SsSprite sprite)
	{
		anim_complete ();
	}

	public delegate void funcDelegate();
}
