/*
 * Fills the enemy status panels: the centre enemy shows attribute, HP text, meter and name, while
 * the left and right enemies show only attribute and meter.
 */
using UnityEngine;

public class EnemyStatusObjectView : StatusObjectViewParent {
	
	public GameObject Center_Attribute;
	public GameObject Center_HP;
	public GameObject Center_HPmeter;
	public GameObject Center_Name;
	
	public GameObject Left_Attribute;
	public GameObject Left_HPmeter;
	
	public GameObject Right_Attribute;
	public GameObject Right_HPmeter;
	
	//
	// 中央に表示されるEnemy情報の表示
	//
	public void SetCenterEnemyInfo( int attribute, int hp, int max_hp, float hpmeter, string name ) {
		
		SetAttirbute( Center_Attribute, attribute );
		SetHP( Center_HP, hp, max_hp );
		SetHPMeter( Center_HPmeter, hpmeter );
		
		// Any name that contains this group label is replaced by the fixed kana display name as a
		// whole, not only the matching part.
		if(name.Contains( "ビビり集団" )) {
			name = "ビビリしゅうだん";
		}
		
		SetName( Center_Name, name );
	}
	
	//
	// 左側に表示されるEnemy情報の表示
	//
	public void SetLeftEnemyInfo( int attribute, float hpmeter ) {
		SetAttirbute( Left_Attribute, attribute );
		SetHPMeter( Left_HPmeter, hpmeter );
	}
	
	//
	// 右側に表示されるEnemy情報の表示
	//
	public void SetRightEnemyInfo( int attribute, float hpmeter ) {
		SetAttirbute( Right_Attribute, attribute );
		SetHPMeter( Right_HPmeter, hpmeter );
	}
}
