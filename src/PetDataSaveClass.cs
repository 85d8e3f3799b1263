/*
 * Serializable save-data shapes for pets, the owner, general parameters and map progress, each
 * paired with a wrapper that holds a list of it under int_rapper. All members are public fields or
 * lists, and dictionary-like data is stored as a key list beside a value list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Every member is a list, so one instance holds columns of values. Nothing here ties entries
/// across lists except their position.
/// </summary>
[System.Serializable]
public class PetDataSaveClass
{
	public List<int> pet_id = new List<int>();
	public List<int> pet_kind = new List<int>();
	public List<string> pet_name = new List<string>();
	public List<int> pet_lv = new List<int>();
	public List<int> pet_hp = new List<int>();
	public List<int> pet_hp_max = new List<int>();
	public List<int> pet_power = new List<int>();
	public List<int> pet_defence = new List<int>();
	public List<int> pet_eat_food = new List<int>();
	public List<int> pet_ex = new List<int>();
	public List<int> pet_attribute = new List<int>();
	
	/// <summary>
	/// Four groups of four lists cover two move dice sets and two battle dice sets. Each group has
	/// key, number, dice kind and skill kind columns.
	/// </summary>
	public List<int> movedice1_set_dice_key = new List<int>();
	public List<int> movedice1_set_dice_no = new List<int>();
	public List<int> movedice1_set_dice_kind = new List<int>();
	public List<int> movedice1_set_skill_kind = new List<int>();
	
	public List<int> movedice2_set_dice_key = new List<int>();
	public List<int> movedice2_set_dice_no = new List<int>();
	public List<int> movedice2_set_dice_kind = new List<int>();
	public List<int> movedice2_set_skill_kind = new List<int>();
	
	public List<int> battledice1_set_dice_key = new List<int>();
	public List<int> battledice1_set_dice_no = new List<int>();
	public List<int> battledice1_set_dice_kind = new List<int>();
	public List<int> battledice1_set_skill_kind = new List<int>();
	
	public List<int> battledice2_set_dice_key = new List<int>();
	public List<int> battledice2_set_dice_no = new List<int>();
	public List<int> battledice2_set_dice_kind = new List<int>();
	public List<int> battledice2_set_skill_kind = new List<int>();
	
	/// <summary>
	/// Keys and values are kept as separate fields. No code here keeps their lengths equal.
	/// </summary>
	public List<int> all_movedice_skill_key = new List<int>();
	public List<int> all_movedice_skill_val = new List<int>();
	
	public List<int> all_battledice1_skill_key = new List<int>();
	public List<int> all_battledice1_skill_val = new List<int>();
	
	public List<int> all_battledice2_skill_key = new List<int>();
	public List<int> all_battledice2_skill_val = new List<int>();

    /// <summary>
    /// The values here are bools, unlike the int values of the other pairs.
    /// </summary>
    public List<int> achievement_key = new List<int>();
    public List<bool> achievement_val = new List<bool>();
}

/// <summary>
/// Wraps a list of pet save objects so that the whole list is one serializable object.
/// </summary>
[System.Serializable]
public class PetDataRapper
{
	public List<PetDataSaveClass> int_rapper = new List<PetDataSaveClass>();
}

[System.Serializable]
public class OwnerDataSaveClass
{
	public string name;
	public int sex;
	public int eye;
	
	public List<int> all_animal_data_key = new List<int>();
	public List<int> all_animal_data_value = new List<int>();
	
	public List<int> favorite_data_key = new List<int>();
	public List<int> favorite_data_value = new List<int>();
	
	public List<int> favorite_key = new List<int>();
	public List<int> favorite_val = new List<int>();
}

[System.Serializable]
public class OwnerDataRapper
{
	public List<OwnerDataSaveClass> int_rapper = new List<OwnerDataSaveClass>();
}

/// <summary>
/// Holds single-value settings such as the scene, ids, tutorial state and sound switches, followed
/// by five key and value list pairs. The last two pairs hold bool values.
/// </summary>
[System.Serializable]
public class ParameterSaveClass
{
	public int scene;
	public string map_no;
	public int pet_id;
	public int user_id;
	public int play_animal_id;
    public bool tutorial_clear;
    public int tutorial_no;
    public bool complete_flg;
    /// <summary>
    /// Kept as a string, like map_no.
    /// </summary>
    public string recorvery_time;
    public int food;
    public bool sound_bgm;
    public bool sound_se;
	public List<int> officer_pet_key = new List<int>();
	public List<int> officer_pet_val = new List<int>();
    public List<int> castle_enemy_key = new List<int>();
    public List<int> castle_enemy_val = new List<int>();
    public List<int> has_evorution_key = new List<int>();
    public List<int> has_evorution_val = new List<int>();
    public List<int> read_info_key = new List<int>();
    public List<bool> read_info_val = new List<bool>();
    public List<int> tips_data_key = new List<int>();
    public List<bool> tips_data_val = new List<bool>();
}

[System.Serializable]
public class ParameterRapper
{
	public List<ParameterSaveClass> int_rapper = new List<ParameterSaveClass>();
}

/// <summary>
/// Progress for one map, named by its string map_no, with a clear flag and an int list under
/// get_rare_item.
/// </summary>
[System.Serializable]
public class ProgressDataSaveClass
{
	public string map_no;
	public bool clear_flg;
	public List<int> get_rare_item = new List<int>();
}

/// <summary>
/// Same wrapper pattern as the others, holding progress entries.
/// </summary>
[System.Serializable]
public class ProgressDataRapper
{
	public List<ProgressDataSaveClass> int_rapper = new List<ProgressDataSaveClass>();
}
