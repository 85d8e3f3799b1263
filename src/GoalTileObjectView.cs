/*
 * Removes the goal tile's game object when DestroyGoalSS is called.
 */
using System;
using UnityEngine;


public class GoalTileObjectView : MonoBehaviour
{
	public void DestroyGoalSS()
    {
    	UnityEngine.Object.Destroy(this.gameObject);
    }
}
