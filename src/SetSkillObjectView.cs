/*
 * Manages the two six-face dice holders on the skill-setting screen. Awake collects the twelve
 * inspector-assigned face objects into two arrays indexed by face number minus one. After
 * SetModelScript supplies the model, SetMoveDiceSkillIcon or SetBattleDiceSkillIcon gives each
 * face's SkillIconObjectView the model, a skill unique ID and relay callbacks, then broadcasts a
 * message so the faces draw their icons. Taps and long presses on faces come back through private
 * relays to the func and long_push delegates set by the owner. SetSelectedFramePosition and
 * ChangeSkillIcon later target one face by dice kind and face number.
 */
using UnityEngine;

public class SetSkillObjectView : MonoBehaviour
{
	//移動ダイスホルダーのスキル
	public GameObject dice1_skill1;
	/// <summary>
	/// Inspector slots for faces 2 to 6 of the first die; their order fixes the face number, so
	/// face n must be slot n.
	/// </summary>
	public GameObject dice1_skill2;
	public GameObject dice1_skill3;
	public GameObject dice1_skill4;
	public GameObject dice1_skill5;
	public GameObject dice1_skill6;
	/// <summary>
	/// Faces of die 1, where index 0 is face 1; dice2_array (272) does the same for die 2.
	/// </summary>
	GameObject[] dice1_array;
	
	public GameObject dice2_skill1;
	public GameObject dice2_skill2;
	public GameObject dice2_skill3;
	public GameObject dice2_skill4;
	public GameObject dice2_skill5;
	public GameObject dice2_skill6;
	GameObject[] dice2_array;

	/// <summary>
	/// Model shared with every face icon; it must be set before any of the Set...Icon or
	/// ChangeSkillIcon calls, or those calls dereference null.
	/// </summary>
	PetDetailModel s_model;
	public delegate void funcDelegate(int kind,int u_id);
	/// <summary>
	/// Receives a normal tap on a face as (dice kind, skill unique ID); long_push receives a long
	/// press in the same form.
	/// </summary>
	public funcDelegate func;
	public funcDelegate long_push;
	
	void Awake()
	{
		// The arrays are built in Awake from the serialized fields, so the inspector references
		// must already be assigned when the object wakes.
		dice1_array = new GameObject[]{dice1_skill1,dice1_skill2,dice1_skill3,dice1_skill4,dice1_skill5,dice1_skill6};
		dice2_array = new GameObject[]{dice2_skill1,dice2_skill2,dice2_skill3,dice2_skill4,dice2_skill5,dice2_skill6};
	}
	
	public void SetModelScript(PetDetailModel p_model)
	{
		s_model = p_model;
	}

	#region adventure
	/// <summary>
	/// Adventure setup wires only the faces named in the model's maps, so faces with no entry keep
	/// whatever setup they had before.
	/// </summary>
	public void SetMoveDiceSkillIcon()
	{
		// Each key is a skill unique ID; its entry's set_dice_no (1 to 6) picks the face, so face
		// 4 maps to dice1_array[3], and a number outside 1 to 6 throws IndexOutOfRangeException.
		foreach(int key in s_model.GetMoveDice1SetMap().Keys)
		{
			// If two entries share a face number, the later key in the map's order overwrites the
			// earlier one's unique ID and callbacks.
			dice1_array[s_model.GetMoveDice1SetMap()[key].set_dice_no - 1].GetComponent<SkillIconObjectView>().SetModelScript(s_model);
			dice1_array[s_model.GetMoveDice1SetMap()[key].set_dice_no - 1].GetComponent<SkillIconObjectView>().func = SetDiceSetSkillNo;
			dice1_array[s_model.GetMoveDice1SetMap()[key].set_dice_no - 1].GetComponent<SkillIconObjectView>().long_pushed_btn = DisplayDetailController;
			dice1_array[s_model.GetMoveDice1SetMap()[key].set_dice_no - 1].GetComponent<SkillIconObjectView>().SetUniqueID(key);
		}
		
		// Same wiring for the second adventure die, using the second map.
		foreach(int key in s_model.GetMoveDice2SetMap().Keys)
		{
			dice2_array[s_model.GetMoveDice2SetMap()[key].set_dice_no - 1].GetComponent<SkillIconObjectView>().SetModelScript(s_model);
			dice2_array[s_model.GetMoveDice2SetMap()[key].set_dice_no - 1].GetComponent<SkillIconObjectView>().func = SetDiceSetSkillNo;
			dice2_array[s_model.GetMoveDice2SetMap()[key].set_dice_no - 1].GetComponent<SkillIconObjectView>().long_pushed_btn = DisplayDetailController;
			dice2_array[s_model.GetMoveDice2SetMap()[key].set_dice_no - 1].GetComponent<SkillIconObjectView>().SetUniqueID(key);
		}
		
		//ダイスのアイコンを生成
		gameObject.BroadcastMessage("SetMoveSkillIconInSettingDice",SendMessageOptions.DontRequireReceiver);
	}
	#endregion
	
	#region battle
	/// <summary>
	/// Battle setup wires all six faces of both dice, asking the model for the skill unique ID of
	/// the current play pet at each face.
	/// </summary>
	public void SetBattleDiceSkillIcon()
	{
		for(int i=0;i<6;i++)
		{
			dice1_array[i].GetComponent<SkillIconObjectView>().SetModelScript(s_model);
			dice1_array[i].GetComponent<SkillIconObjectView>().func = SetDiceSetSkillNo;
			dice1_array[i].GetComponent<SkillIconObjectView>().long_pushed_btn = DisplayDetailController;
			// i+1 turns the zero-based loop index into the face number the model expects, so i = 0
			// queries face 1.
			dice1_array[i].GetComponent<SkillIconObjectView>().SetUniqueID(s_model.GetSkillUniqueID(s_model.GetPlayPetUniqueID(),define.DICE_KIND_BATTLE_1,i+1));
		}
		
		for(int i=0;i<6;i++)
		{
			dice2_array[i].GetComponent<SkillIconObjectView>().SetModelScript(s_model);
			dice2_array[i].GetComponent<SkillIconObjectView>().func = SetDiceSetSkillNo;
			dice2_array[i].GetComponent<SkillIconObjectView>().long_pushed_btn = DisplayDetailController;
			dice2_array[i].GetComponent<SkillIconObjectView>().SetUniqueID(s_model.GetSkillUniqueID(s_model.GetPlayPetUniqueID(),define.DICE_KIND_BATTLE_2,i+1));
		}
		
		//ダイスのアイコンを生成
		gameObject.BroadcastMessage("SetBattleSkillIconInSettingDice",SendMessageOptions.DontRequireReceiver);
	}
	#endregion

	/// <summary>
	/// Relay so a face's long press reaches long_push; face icons hold this method, so long_push
	/// can be reassigned after setup and still takes effect.
	/// </summary>
	void DisplayDetailController(int kind,int u_id)
	{
		long_push(kind,u_id);
	}
	
	/// <summary>
	/// Relay for normal taps, which forwards to func in the same way.
	/// </summary>
	void SetDiceSetSkillNo(int kind,int u_id)
	{
		func(kind,u_id);
	}
	
	/// <summary>
	/// The adventure and battle kinds share the same two arrays: die 1 kinds use dice1_array and
	/// die 2 kinds use dice2_array; any other kind leaves the frame untouched.
	/// </summary>
	public void SetSelectedFramePosition(int kind,int surfaceno,GameObject frame)
	{
		if(define.DICE_KIND_ADVENTURE_1 == kind)
		{
			// Parenting the frame to the face makes it follow that face, and a local z of -1 draws
			// it just in front of the icon.
			frame.transform.parent = dice1_array[surfaceno - 1].transform;
			frame.transform.localPosition = new Vector3(0,0,-1.0f);
		}
		else if(define.DICE_KIND_ADVENTURE_2 == kind)
		{
			frame.transform.parent = dice2_array[surfaceno - 1].transform;
			frame.transform.localPosition = new Vector3(0,0,-1.0f);
		}
		else if(define.DICE_KIND_BATTLE_1 == kind)
		{
			frame.transform.parent = dice1_array[surfaceno - 1].transform;
			frame.transform.localPosition = new Vector3(0,0,-1.0f);
		}
		else if(define.DICE_KIND_BATTLE_2 == kind)
		{
			frame.transform.parent = dice2_array[surfaceno - 1].transform;
			frame.transform.localPosition = new Vector3(0,0,-1.0f);
		}
	}
	
	/// <summary>
	/// Redraws one face after its skill changes, and only that face; callbacks set by the earlier
	/// setup call stay as they were.
	/// </summary>
	public void ChangeSkillIcon(int kind,int surfaceno,int new_uid)
	{
		if(define.DICE_KIND_ADVENTURE_1 == kind)
		{
			// The model is set again so this works even on a face that the adventure setup
			// skipped.
			dice1_array[surfaceno - 1].GetComponent<SkillIconObjectView>().SetModelScript(s_model);
			dice1_array[surfaceno - 1].GetComponent<SkillIconObjectView>().SetUniqueID(new_uid);
			// Adventure kinds redraw with the movement icon set; battle kinds (390, 396) use the
			// battle drawing path.
			dice1_array[surfaceno - 1].GetComponent<SkillIconObjectView>().SetMoveSkillIconInSettingDice();
		}
		else if(define.DICE_KIND_ADVENTURE_2 == kind)
		{
			dice2_array[surfaceno - 1].GetComponent<SkillIconObjectView>().SetModelScript(s_model);
			dice2_array[surfaceno - 1].GetComponent<SkillIconObjectView>().SetUniqueID(new_uid);
			dice2_array[surfaceno - 1].GetComponent<SkillIconObjectView>().SetMoveSkillIconInSettingDice();
		}
		else if(define.DICE_KIND_BATTLE_1 == kind)
		{
			dice1_array[surfaceno - 1].GetComponent<SkillIconObjectView>().SetModelScript(s_model);
			dice1_array[surfaceno - 1].GetComponent<SkillIconObjectView>().SetUniqueID(new_uid);
			dice1_array[surfaceno - 1].GetComponent<SkillIconObjectView>().SetBattleSkillIconInSettingDice();
		}
		else if(define.DICE_KIND_BATTLE_2 == kind)
		{
			dice2_array[surfaceno - 1].GetComponent<SkillIconObjectView>().SetModelScript(s_model);
			dice2_array[surfaceno - 1].GetComponent<SkillIconObjectView>().SetUniqueID(new_uid);
			dice2_array[surfaceno - 1].GetComponent<SkillIconObjectView>().SetBattleSkillIconInSettingDice();
		}
	}

}
