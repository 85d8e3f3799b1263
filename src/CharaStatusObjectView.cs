/*
 * Fills a character's status panel with its attribute icon, HP text, HP meter and name, using the
 * shared helpers of StatusObjectViewParent.
 */
using UnityEngine;

public class CharaStatusObjectView : StatusObjectViewParent {
	
	public GameObject Attribute;
	public GameObject HP;
	public GameObject HPmeter;
	public GameObject Name;
	
	//
	// Chara情報の表示
	//
	public void SetCharaInfo( int attribute, int hp, int max_hp, float hpmeter, string name ) {
		
		SetAttirbute( Attribute, attribute );
		SetHP( HP, hp, max_hp );
		// hpmeter is passed straight to the clip rectangle, so it is expected as a 0 to 1
		// fraction.
		SetHPMeter( HPmeter, hpmeter );
		SetName( Name, name );
	}
}
