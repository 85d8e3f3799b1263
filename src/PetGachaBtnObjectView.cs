using UnityEngine;

public class PetGachaBtnObjectView : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		float btn_y = this.transform.position.y;
		iTween.MoveBy(this.gameObject,iTween.Hash("y", 10 ,"speed",20,"loopType", "pingPong" ,"easeType","linear"));
	}

}
