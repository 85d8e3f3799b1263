/*
 * Shows current and maximum food as text and as a clipped meter, reading both from a CommonModel
 * passed in. SetFoodInit writes both numbers, SetFood updates only the current value, and both
 * redraw the meter.
 */
using UnityEngine;

public class FoodObjectView : MonoBehaviour {
	public GameObject Food_Max;
	public GameObject Food;
	public GameObject FoodMeter;

	public void SetFoodInit( CommonModel s_model ){
		Food_Max.GetComponent<tk2dTextMesh>().text = "/" + s_model.GetFoodMax().ToString();
		Food_Max.GetComponent<tk2dTextMesh>().Commit();

		Food.GetComponent<tk2dTextMesh>().text = s_model.GetFood().ToString();
		Food.GetComponent<tk2dTextMesh>().Commit();

		SetFoodMeter( s_model );
	}

	public void SetFood( CommonModel s_model ){
		Food.GetComponent<tk2dTextMesh>().text = s_model.GetFood().ToString();
		Food.GetComponent<tk2dTextMesh>().Commit();

		SetFoodMeter( s_model );
	}

	public void SetFoodMeter( CommonModel s_model ){
		tk2dClippedSprite sp = FoodMeter.GetComponent<tk2dClippedSprite>();
		float max = s_model.GetFoodMax();
		float now = s_model.GetFood();
		// Both values are floats, so the division keeps fractions. For example, 30 of 120 gives
		// 0.25, and clipTopRight of (0.25, 1) shows the left quarter of the meter.
		float ratio = now / max;

		sp.clipTopRight = new Vector2(ratio, 1.0f);
	}
}
