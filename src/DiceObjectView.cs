/*
 * Reads a rolled die's result. Start gives the die a random rotation and fetches its Die_d6
 * component, then Update waits past a 2-second guard time before taking the face value once. A
 * value of 0 is replaced with a random 1 to 6, the result goes to decision_value with this die's
 * number, and the component then destroys itself. Collisions are reported separately through func.
 */
using UnityEngine;

public class DiceObjectView : MonoBehaviour {

	public delegate void funcDelegate( GameObject obj, int dice_no );
	public funcDelegate func;

	// å‡ºç›®ã®æ±ºå®šã‚³ãƒ¼ãƒ«ãƒãƒƒã‚¯å‡¦ç†
	public delegate void funcDelegate2( int dice_no, int value );
	public funcDelegate2 decision_value;

	public int dice_no;


	// å‡ºç›®ã®æ•°å€¤
	private int value;
	// åˆ¤å®šç”¨ãƒ€ã‚¤ã‚¹å‡ºç›®å‡¦ç†ã‚¯ãƒ©ã‚¹
	private Die_d6 die;
	// åˆ¤å®šè‡ªå‹•ãŠçŸ¥ã‚‰ã›ç”¨ã‚¿ã‚¤ãƒžãƒ¼ç§’
	private float gard_time = 2.0f;
	// åˆ¤å®šçµŒéŽæ™‚é–“
	private float timer;
	// ãƒ€ã‚¤ã‚¹å‡ºç›®åˆ¤å®šç¢ºå®šæ¨©é™
	private bool timer_end_flg;

	// Use this for initialization
	void Start () {
		transform.rotation = Random.rotation;
		die = this.gameObject.GetComponent<Die_d6>();
	}

	void Update () {

		// åˆ¤å®šã‚’æ±ºã‚ã‚‹æ¨©åˆ©ã‚’æŒã£ã¦ã„ã‚‹ã®ã§ã‚ã‚Œã°
		if( !timer_end_flg ){
			// åˆ¤å®šã®è‡ªå‹•ãŠçŸ¥ã‚‰ã›ç”¨æ™‚é–“è¨ˆæ¸¬
			timer += Time.deltaTime;

			// ã‚¿ã‚¤ãƒžãƒ¼ãŒã‚¬ãƒ¼ãƒ‰ã‚¿ã‚¤ãƒ ã‚’è¶…ãˆãŸæ™‚(å‡ºç›®ã‚¬ãƒ¼ãƒ‰ã‚¿ã‚¤ãƒ ã®è¶…ãˆãŸæ™‚)
			if( timer > gard_time ){
				timer_end_flg = true;

				// The flag is set first, so after about 2.0 s later frames skip this block even
				// before Destroy takes effect.
				value = die.value;

				// å‡ºç›®ã‚’å–å¾—ã§ããªãã¦å€¤ãŒ0ã§ã‚ã‚Œã°
				if( value == 0 ){
					// ãƒ©ãƒ³ãƒ€ãƒ ã®å€¤ã‚’è¨­å®š
					value = Random.Range(1, 7);
				}
				// å‡ºç›®ç¢ºå®šã‚³ãƒ¼ãƒ«ãƒãƒƒã‚¯å‡¦ç†å®Ÿè¡Œ
				decision_value( dice_no, value );
				// å‡ºç›®åˆ¤å®šå‡¦ç†å‰Šé™¤
				Destroy( this );
			}
		}
	}

	void OnCollisionEnter( Collision col ){
		// ã‚³ãƒ¼ãƒ«ãƒãƒƒã‚¯å‘¼ã³å‡ºã—
		func( this.gameObject, dice_no );
	}
}
