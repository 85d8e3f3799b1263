/*
 * Places an enemy power effect, moves it to x 0 and the target's y, and then destroys it.
 */
using UnityEngine;
using System.Collections;

public class EnemyPowerObjectView : MonoBehaviour {
	
	
	public void SetTransform( Vector3 pos ) {
		transform.position = pos;
	}
	
	public void MovePowerAnim( Vector3 target_pos ) {
		
		Hashtable table = new Hashtable();
		table.Add( "delay", 0.2f );
		table.Add( "x", 0 );
		table.Add( "y", target_pos.y );
		table.Add( "time", 0.3f );
		
		iTween.MoveTo( gameObject, table );
		
		// The 0.5-second destroy wait equals the 0.2-second delay plus the 0.3-second move, so the
		// object is removed as the move ends.
		StartCoroutine(DestroyObject());
	}
	
	private IEnumerator DestroyObject() {
		yield return new WaitForSeconds(0.5f);
		Destroy(this.gameObject);
	}
}
