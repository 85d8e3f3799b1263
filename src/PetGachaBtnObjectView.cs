/*
 * On Start, moves this object 10 units up and back forever with a linear, looping iTween MoveBy at
 * speed 20.
 */
using UnityEngine;

public class PetGachaBtnObjectView : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		iTween.MoveBy(this.gameObject,iTween.Hash("y", 10 ,"speed",20,"loopType", "pingPong" ,"easeType","linear"));
	}

}
