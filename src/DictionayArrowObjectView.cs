/*
 * Sways an arrow 10 units sideways endlessly, outward: right of world x 0 toward +x, otherwise,
 * including exactly 0, toward -x.
 */
using UnityEngine;

public class DictionayArrowObjectView : MonoBehaviour 
{
	void Start () 
	{
		float x = transform.position.x;

		if(0 < x)
		{
			iTween.MoveBy(this.gameObject, iTween.Hash("x", 10, "speed", 30, "loopType", "pingPong", "easeType", "linear"));
		}
		else
		{
			iTween.MoveBy(this.gameObject, iTween.Hash("x", -10, "speed", 30, "loopType", "pingPong", "easeType", "linear"));
		}
	}
}
