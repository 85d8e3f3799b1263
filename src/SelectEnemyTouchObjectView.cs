using UnityEngine;

public class SelectEnemyTouchObjectView : MonoBehaviour {

	public delegate void funcDelegate (int position);
	
	public int pos_no;
	
	public funcDelegate func;
	
	public void OnClick() {
		// pos_no comes from the inspector; func must be assigned before a click.
		func(pos_no);
	}
	
	public void OnDowm() {
		
	}
	
	public void OnUp() {
	}
}
