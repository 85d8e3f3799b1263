/*
 * Throws two physics dice and reports their values. SetDiceSurface skins the twelve face sprites
 * from the map's dice skills, using surface_array built in Awake. SetDiceMoveing applies force to
 * each die, hooks each DiceObjectView's decision_value to DicisitionValue, and presets orientation
 * during the tutorial. Once both dice have reported a nonzero value, decision_value receives the
 * pair; after 0.5 s shaking_dice_complete fires and this object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class ShakingDiceAllItemobjectView : MonoBehaviour
{
    /// <summary>
    /// Kind codes from GetMapDiceSkillKind that choose the sprite name prefix.
    /// </summary>
    private const int MOVE   = 0;
    private const int ITEM   = 1;
    private const int ENEMY  = 2;
    
	public delegate void funcDelegate();
	public delegate void funcDelegate2(int dice1, int dice2);
	
	/// <summary>
	/// Zero means this die has not reported yet; DicisitionValue waits until both are nonzero.
	/// </summary>
	public int dice1_value;
	public int dice2_value;

	public GameObject Dice_1;
	public GameObject Dice_2;
    
    public GameObject d1_surface_1;
    public GameObject d1_surface_2; 
    public GameObject d1_surface_3; 
    public GameObject d1_surface_4; 
    public GameObject d1_surface_5; 
    public GameObject d1_surface_6; 
		    	   	
    public GameObject d2_surface_1;
    public GameObject d2_surface_2;
    public GameObject d2_surface_3;
    public GameObject d2_surface_4;
    public GameObject d2_surface_5;
    public GameObject d2_surface_6;
	
	public	funcDelegate		shaking_dice_complete;
	public	funcDelegate2		decision_value;
	
	/// <summary>
	/// Indices 0-5 are die 1 faces 1-6 and indices 6-11 are die 2 faces 1-6, matching the loop in
	/// SetDiceSurface.
	/// </summary>
	GameObject[] surface_array;
    
    //音声スプライト設定用
    string sName_move = "move_";
    string sName_item = "item_";
    string sName_enemy = "enemy_";
	
	void Awake()
	{
		//ダイスの面配列化しておく
		surface_array = new GameObject[]{d1_surface_1, d1_surface_2, d1_surface_3, d1_surface_4, d1_surface_5, d1_surface_6, 
										d2_surface_1, d2_surface_2, d2_surface_3, d2_surface_4, d2_surface_5, d2_surface_6 
										};

	}
	
    public void SetDiceSurface()
    {
		AdventureModel s_model 	= GameObject.Find( define.ADVENTURE_MAIN_OBJECT_NAME ).GetComponent<AdventureModel>();
		
		//チュートリアル継続中であれば補正をかける
		if(!s_model.GetTutorialClearFlg())
		{
			// The model adjusts the dice skills for the current turn before any face sprite reads
			// them.
			s_model.SetTutrialDiceSkill(s_model.GetTurnCount());
		}
        int lv = 0;
		
	    // i/6 gives the die (0 or 1) and (i%6)+1 the face; e.g. i = 7 is die 1, face 2, drawn on
	    // d2_surface_2.
	    for(int i=0; i<12; ++i)
        {
            string kind = "";
            lv = s_model.GetMapDiceSkillLv(   s_model.GetMapDiceSkillNo( i/6, (i%6)+1 )); 
            //種別の分岐
            switch(s_model.GetMapDiceSkillKind(s_model.GetMapDiceSkillNo( i/6, (i%6)+1 )))
            {
                case MOVE:
                    kind = sName_move;
                    break;
                case ITEM:
                    kind = sName_item;
                    break;
                case ENEMY:
                    kind = sName_enemy;
                    break;
                default:
                    break;
            }
            // A kind prefix plus level gives names like "item_3"; an unmatched kind leaves only
            // the level digits.
            kind += lv;
			surface_array[i].GetComponent<tk2dSprite>().SetSprite(kind);
        }
			
	}
	
	public void SetDiceMoveing(AdventureModel s_model)
	{
        //---------------------------------
        // ダイスに力を加えて転がす
        //---------------------------------
		Dice_1.rigidbody.AddForce(5.0f, -30.0f, 0.0f,ForceMode.VelocityChange);
		// Each die reports its settled face through this callback with its own dice number.
		Dice_1.GetComponent<DiceObjectView>().decision_value = DicisitionValue;
        //チュートリアル中は1固定
        if (!s_model.GetTutorialClearFlg())
        {
            // Sets the die's rotation to the one SetDiceAngle uses for face 1, then frees its
            // position so it can still move.
            SetDiceAngle(1, Dice_1);       
        }					
		
		Dice_2.rigidbody.AddForce(-5.0f, -30.0f, 0.0f,ForceMode.VelocityChange);
		Dice_2.GetComponent<DiceObjectView>().decision_value = DicisitionValue;
        if (!s_model.GetTutorialClearFlg())
        {
            SetDiceAngle(1, Dice_2);       
        }					
	}
	
    /// <summary>
    /// Maps a face number 1-6 to a fixed euler rotation; any other number leaves the rotation as it
    /// is.
    /// </summary>
    private void SetDiceAngle(int dice_no, GameObject obj)
    {
        //サイコロの面を指定する
        if (dice_no == 1)
        {
            obj.transform.eulerAngles = new Vector3(-90.0f, 0.0f, 0.1f);
        }
        else if (dice_no == 2)
        {
            obj.transform.eulerAngles = new Vector3(180.0f, 0.0f, 0.1f);
        }
        else if (dice_no == 3)
        {
            obj.transform.eulerAngles = new Vector3(0.0f, 0.0f, 270.1f);
        }
        else if (dice_no == 4)
        {
            obj.transform.eulerAngles = new Vector3(0.0f, 0.0f, 90.1f);
        }
        else if (dice_no == 5)
        {
            obj.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.1f);
        }
        else if (dice_no == 6)
        {
            obj.transform.eulerAngles = new Vector3(90.0f, 0.0f, 0.1f);
        }
        // Clears only the three position-freeze bits, so any rotation constraints on the body stay
        // as they were.
        obj.transform.rigidbody.constraints &= ~( RigidbodyConstraints.FreezePositionX|RigidbodyConstraints.FreezePositionY|
                                                  RigidbodyConstraints.FreezePositionZ);
    }
    
    void DicisitionValue( int dice_no, int value )
	{
		if(dice_no == 1)
		{
			dice1_value = value;
		}
		else if(dice_no == 2)
		{
			dice2_value = value;
		}
		
		// Fires only when the second die has reported, whichever order they land in.
		if(dice1_value!=0 && dice2_value !=0)
		{
			decision_value(dice1_value, dice2_value);
			StartCoroutine(DestroyObject());
		}
	}
	
	IEnumerator DestroyObject()
	{
		// The 0.5 s pause lets the result stay visible before the completion callback and
		// destruction.
		yield return new WaitForSeconds(0.5f);
		shaking_dice_complete();
		Destroy(gameObject);
	}
}
