/*
 * Backs the pet detail screen by reading and editing pet records in gamedata.all_pet_data, where
 * each pet keeps owned move and battle skills keyed by unique id and per-die maps of skills placed
 * on faces. The listing methods return skills not yet placed, optionally narrowed to one category
 * by rounding the skill code down to a multiple of ten. The swap methods replace a placed skill
 * with an owned one on the face stored earlier by SetSelectedNo. It also gathers growth material
 * that teaches the current pet attribute skills before those pets are deleted, applies an
 * evolution item chosen by SetSelectedEvolutionNo, and removes the current pet from the party
 * while picking the next one to play.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Only screen selections live in instance fields (die face, growth pets, evolution item, sort
/// kind, learned-skill list, stage exp); pet records are changed in gamedata itself, and indexing
/// all_pet_data with an id it lacks throws KeyNotFoundException.
/// </summary>
public class PetDetailModel : CommonModel {

    //タブ切り替え
    public const int TAB_MOVE = 1;
    public const int TAB_BATTLE = 2;
    public const int TAB_GROWTH = 3;
	public const int TAB_Achievement = 4;

    //育成タブ切り替え
   public  const int TAB_GROW = 1;
   	/// <summary>
   	/// These reuse the values 1 and 2 of TAB_MOVE and TAB_BATTLE, so a tab number has to be read
   	/// against the set it came from.
   	/// </summary>
   	public	const int TAB_EVOLUTION = 2;

    //ソート項目(生活技)
    public const int SORT_ALL = 1;
    public const int SORT_MOVE = 2;
    public const int SORT_ITEM = 3;
    public const int SORT_ENEMY = 4;

    //ソート項目(戦闘技)
    public const int SORT_NORMAL = 2;
    /// <summary>
    /// Battle sort ids 2 to 4 equal SORT_MOVE, SORT_ITEM and SORT_ENEMY, and both kinds share
    /// SORT_ALL and the one sort_kind field, so the value from GetSortKind means a different filter
    /// depending on which setter wrote it.
    /// </summary>
    public const int SORT_THUNDER = 3;
    public const int SORT_GREEN = 4;
    public const int SORT_WATER = 5;
    public const int SORT_FIRE = 6;
    public const int SORT_ATTACK_KIND = 7;

    //セットしたダイスの種類
    private int selcted_dice_kind;

    //セットしたダイスの面
    private int selcted_dice_no;

    /// <summary>
    /// Unique ids of pets chosen as growth material; the List accepts the same id twice, so
    /// HasGrowthSelectList is available to test before adding.
    /// </summary>
    private List<int> growthSelectList = new List<int> ();

    //使う進化アイテムのNO
    private int selcted_evolution_no;

    public PetDetailModel () {
    }

    //設定したダイスのマップ(1->1のダイス)
    public Dictionary<int, int> GetSettingMapDice1Skill (int u_ID) {

        // Re-keys the placed die-1 move skills by face: the stored map is keyed by skill unique
        // id, the result by set_dice_no with the skill code as value, and two entries on the same
        // face would make Add throw ArgumentException.
        Dictionary<int, int> map = new Dictionary<int, int> ();

        foreach (SetDiceData data in gamedata.all_pet_data[u_ID].set_move_dice_1Map.Values) {
            map.Add (data.set_dice_no, data.set_skill_kind);
        }

        return map;
    }

    //設定したダイスのマップ(2->2のダイス)
    public Dictionary<int, int> GetSettingMapDice2Skill (int u_ID) {

        // Die-2 version; faces of the two dice come back in separate maps, so face 3 can appear in
        // both.
        Dictionary<int, int> map = new Dictionary<int, int> ();

        foreach (SetDiceData data in gamedata.all_pet_data[u_ID].set_move_dice_2Map.Values) {
            map.Add (data.set_dice_no, data.set_skill_kind);
        }

        return map;
    }

    //所持中のこぶる技マップ
    public Dictionary<int, int> GetAllMoveDiceMapSkill (int u_ID) {

        // Owned move skills placed on neither move die, keyed by unique id with the skill code as
        // value, which is what can still be swapped in.
        Dictionary<int, int> all_map = new Dictionary<int, int> ();

        foreach (int i in gamedata.all_pet_data[u_ID].all_movedice_skill.Keys) {

            //「1のダイス」にセット済みリストにアイテムが含まれていない場合。
            if (gamedata.all_pet_data[u_ID].set_move_dice_1Map.ContainsKey (i)) {
                continue;
            }

            //「2のダイス」にセット済みリストにアイテムが含まれていない場合。
            if (gamedata.all_pet_data[u_ID].set_move_dice_2Map.ContainsKey (i)) {
                continue;
            }

            all_map.Add (i, gamedata.all_pet_data[u_ID].all_movedice_skill[i]);
        }

        return all_map;
    }

      //所持中のこぶる技マップ
    public Dictionary<int, int> GetAllBattleDice1MapSkill (int u_ID) {

        // Only set_battle_dice_1Map is checked, since each battle die has its own owned list,
        // all_battle_dice1_skill or all_battle_dice2_skill.
        Dictionary<int, int> all_map = new Dictionary<int, int> ();

        foreach (int i in gamedata.all_pet_data[u_ID].all_battle_dice1_skill.Keys) {

            //「1のダイス」にセット済みリストにアイテムが含まれていない場合。
            if (gamedata.all_pet_data[u_ID].set_battle_dice_1Map.ContainsKey (i)) {
                continue;
            }

            all_map.Add (i, gamedata.all_pet_data[u_ID].all_battle_dice1_skill[i]);
        }

        return all_map;
    }

        /// <summary>
        /// Battle die 2 counterpart, checking all_battle_dice2_skill against set_battle_dice_2Map
        /// only.
        /// </summary>
        public Dictionary<int, int> GetAllBattleDice2MapSkill (int u_ID) {

        Dictionary<int, int> all_map = new Dictionary<int, int> ();

        foreach (int i in gamedata.all_pet_data[u_ID].all_battle_dice2_skill.Keys) {

            //「2のダイス」にセット済みリストにアイテムが含まれていない場合。
            if (gamedata.all_pet_data[u_ID].set_battle_dice_2Map.ContainsKey (i)) {
                continue;
            }

            all_map.Add (i, gamedata.all_pet_data[u_ID].all_battle_dice2_skill[i]);
        }

        return all_map;
    }





    /************************生活技のソートを行う(全部)************************/
    public Dictionary<int, int> GetSortMapSkillMOVE (int u_ID) {

        //technics defines 移動中=100
        // item defines 生活中=200 
        // enemy defines 敵中=300 

        Dictionary<int, int> sort_map = new Dictionary<int, int> ();

        //ポケモンの所持技をループする
        foreach (int i in gamedata.all_pet_data[u_ID].all_movedice_skill.Keys) {

            //10の位を「0」にするため１０で割って切り捨て、また10をかける。
            if (define.FIELD_SKILL_MOVE == (gamedata.all_pet_data[u_ID].all_movedice_skill[i] / 10 * 10)) {

                //「1のダイス」にセット済みリストにアイテムが含まれていない場合。
                if (gamedata.all_pet_data[u_ID].set_move_dice_1Map.ContainsKey (i)) {
                    // A skill placed on either move die is skipped before the Add, so every
                    // returned entry is free to assign.
                    continue;
                }

                //「2のダイス」にセット済みリストにアイテムが含まれていない場合。
                if (gamedata.all_pet_data[u_ID].set_move_dice_2Map.ContainsKey (i)) {
                    continue;
                }

                // Reached when the code rounded down to a multiple of ten equals
                // define.FIELD_SKILL_MOVE: integer division truncates, so 237 gives 237 / 10 = 23
                // and 23 * 10 = 230, making codes 230 to 239 one category whose last digit is
                // ignored.
                sort_map.Add (i, gamedata.all_pet_data[u_ID].all_movedice_skill[i]);

            }
        }

        return sort_map;

    }



    /************************生活技のソートを行う(アイテム中)************************/
    public Dictionary<int, int> GetSortMapSkillITEM (int u_ID) {

        //technics defines 移動中=100
        // item defines 生活中=200 
        // enemy defines 敵中=300 

        Dictionary<int, int> sort_map = new Dictionary<int, int> ();

        //ポケモンの所持技をループする
        foreach (int i in gamedata.all_pet_data[u_ID].all_movedice_skill.Keys) {

            //10の位を「0」にするため１０で割って切り捨て、また10をかける。
            if (define.FIELD_SKILL_ITEM == gamedata.all_pet_data[u_ID].all_movedice_skill[i] / 10 * 10) {

                //「1のダイス」にセット済みリストにアイテムが含まれていない場合。
                if (gamedata.all_pet_data[u_ID].set_move_dice_1Map.ContainsKey (i)) {
                    continue;
                }

                //「2のダイス」にセット済みリストにアイテムが含まれていない場合。
                if (gamedata.all_pet_data[u_ID].set_move_dice_2Map.ContainsKey (i)) {
                    continue;
                }

                Debug.Log ("key:" + i);

                // Same filter as GetSortMapSkillMOVE with define.FIELD_SKILL_ITEM as the category
                // constant.
                sort_map.Add (i, gamedata.all_pet_data[u_ID].all_movedice_skill[i]);


            }
        }

        return sort_map;

    }



    /************************生活技のソートを行う(敵中)************************/
    public Dictionary<int, int> GetSortMapSkillENEMY (int u_ID) {

        //technics defines 移動中=100
        // item defines 生活中=200 
        // enemy defines 敵中=300 

        Dictionary<int, int> sort_map = new Dictionary<int, int> ();

        //ポケモンの所持技をループする
        foreach (int i in gamedata.all_pet_data[u_ID].all_movedice_skill.Keys) {

            //10の位を「0」にするため１０で割って切り捨て、また10をかける。
            if (define.FIELD_SKILL_ENEMY == gamedata.all_pet_data[u_ID].all_movedice_skill[i] / 10 * 10) {

                //「1のダイス」にセット済みリストにアイテムが含まれていない場合。
                if (gamedata.all_pet_data[u_ID].set_move_dice_1Map.ContainsKey (i)) {
                    continue;
                }

                //「2のダイス」にセット済みリストにアイテムが含まれていない場合。
                if (gamedata.all_pet_data[u_ID].set_move_dice_2Map.ContainsKey (i)) {
                    continue;
                }

                // Keeps codes whose value rounded down to a multiple of ten equals
                // define.FIELD_SKILL_ENEMY and that sit on neither move die.
                sort_map.Add (i, gamedata.all_pet_data[u_ID].all_movedice_skill[i]);


            }
        }

        return sort_map;

    }


    /************************戦闘技のソートを行う(ノーマル)************************/
    public Dictionary<int, int> GetSortBattleSkillNormal (int u_ID) {

        // Battle sorts read only all_battle_dice1_skill and set_battle_dice_1Map, so skills owned
        // for battle die 2 never appear in any of the five attribute filters.
        Dictionary<int, int> sort_map = new Dictionary<int, int> ();

        //ポケモンの所持技をループする
        foreach (int i in gamedata.all_pet_data[u_ID].all_battle_dice1_skill.Keys) {

            //10の位を「0」にするため１０で割って切り捨て、また10をかける。
            if (define.BATTLE_DICE1_SKILL_NORMAL == gamedata.all_pet_data[u_ID].all_battle_dice1_skill[i] / 10 * 10) {

                //「1のダイス」にセット済みリストにアイテムが含まれていない場合。
                if (gamedata.all_pet_data[u_ID].set_battle_dice_1Map.ContainsKey (i)) {
                    continue;
                }

                // A category constant C that is a multiple of ten matches codes C through C + 9,
                // because the last digit is dropped before comparing.
                sort_map.Add (i, gamedata.all_pet_data[u_ID].all_battle_dice1_skill[i]);


            }
        }

        return sort_map;

    }

    /************************戦闘技のソートを行う(雷属性)************************/
    public Dictionary<int, int> GetSortBattleSkillThunder (int u_ID) {

        Dictionary<int, int> sort_map = new Dictionary<int, int> ();

        //ポケモンの所持技をループする
        foreach (int i in gamedata.all_pet_data[u_ID].all_battle_dice1_skill.Keys) {

            //10の位を「0」にするため１０で割って切り捨て、また10をかける。
            if (define.BATTLE_DICE1_SKILL_THUNDER == gamedata.all_pet_data[u_ID].all_battle_dice1_skill[i] / 10 * 10) {

                //「1のダイス」にセット済みリストにアイテムが含まれていない場合。
                if (gamedata.all_pet_data[u_ID].set_battle_dice_1Map.ContainsKey (i)) {
                    continue;
                }

                // Codes added by LearnAttributePetLearnSkill are BATTLE_DICE1_SKILL_THUNDER plus a
                // level, so learned thunder skills land here while that level stays below ten.
                sort_map.Add (i, gamedata.all_pet_data[u_ID].all_battle_dice1_skill[i]);


            }
        }

        return sort_map;

    }

    /************************戦闘技のソートを行う(草属性)************************/
    public Dictionary<int, int> GetSortBattleSkillGreen (int u_ID) {

        Dictionary<int, int> sort_map = new Dictionary<int, int> ();

        //ポケモンの所持技をループする
        foreach (int i in gamedata.all_pet_data[u_ID].all_battle_dice1_skill.Keys) {

            //10の位を「0」にするため１０で割って切り捨て、また10をかける。
            if (define.BATTLE_DICE1_SKILL_GREEN == gamedata.all_pet_data[u_ID].all_battle_dice1_skill[i] / 10 * 10) {

                //「1のダイス」にセット済みリストにアイテムが含まれていない場合。
                if (gamedata.all_pet_data[u_ID].set_battle_dice_1Map.ContainsKey (i)) {
                    continue;
                }

                // Matches the codes SetAttributePetLearnSkill builds from define.HUUTENN material
                // pets.
                sort_map.Add (i, gamedata.all_pet_data[u_ID].all_battle_dice1_skill[i]);


            }
        }

        return sort_map;

    }

    /************************戦闘技のソートを行う(水属性)************************/
    public Dictionary<int, int> GetSortBattleSkillWater (int u_ID) {

        Dictionary<int, int> sort_map = new Dictionary<int, int> ();

        //ポケモンの所持技をループする
        foreach (int i in gamedata.all_pet_data[u_ID].all_battle_dice1_skill.Keys) {

            //10の位を「0」にするため１０で割って切り捨て、また10をかける。
            if (define.BATTLE_DICE1_SKILL_WATER == gamedata.all_pet_data[u_ID].all_battle_dice1_skill[i] / 10 * 10) {

                //「1のダイス」にセット済みリストにアイテムが含まれていない場合。
                if (gamedata.all_pet_data[u_ID].set_battle_dice_1Map.ContainsKey (i)) {
                    continue;
                }

                // Matches the codes SetAttributePetLearnSkill builds from define.SUITEN material
                // pets.
                sort_map.Add (i, gamedata.all_pet_data[u_ID].all_battle_dice1_skill[i]);


            }
        }

        return sort_map;

    }

    /************************戦闘技のソートを行う(炎属性)************************/
    public Dictionary<int, int> GetSortBattleSkillFire (int u_ID) {

        Dictionary<int, int> sort_map = new Dictionary<int, int> ();

        //ポケモンの所持技をループする
        foreach (int i in gamedata.all_pet_data[u_ID].all_battle_dice1_skill.Keys) {

            //10の位を「0」にするため１０で割って切り捨て、また10をかける。
            if (define.BATTLE_DICE1_SKILL_FIRE == gamedata.all_pet_data[u_ID].all_battle_dice1_skill[i] / 10 * 10) {

                //「1のダイス」にセット済みリストにアイテムが含まれていない場合。
                if (gamedata.all_pet_data[u_ID].set_battle_dice_1Map.ContainsKey (i)) {
                    continue;
                }

                // Matches the codes SetAttributePetLearnSkill builds from define.ENTEN material
                // pets.
                sort_map.Add (i, gamedata.all_pet_data[u_ID].all_battle_dice1_skill[i]);


            }
        }

        return sort_map;

    }

    /************************************************************

    実行チェックの判定を行う。


    ＜引数＞
    u_ID：ポケモンが所持している技のユニークID

    /************************************************************/
    public bool SetMoveDiceSkill (int u_ID,int out_skill_u_ID,int in_skill_u_ID) {

        //「1のダイス」から検索する。
        foreach (KeyValuePair<int, SetDiceData> pair in gamedata.all_pet_data[u_ID].set_move_dice_1Map) {

            //除外する技と一致した場合
            if (pair.Key == out_skill_u_ID) {

                //入れ替える技が空でないか
                if (gamedata.all_pet_data[u_ID].all_movedice_skill.ContainsKey (in_skill_u_ID) == false) {

                    // Fails before touching any map when in_skill_u_ID is not an owned move skill,
                    // leaving the placed skill where it was.
                    return false;
                }

                SetDiceData s_d = new SetDiceData ();

                // The outgoing entry is reused, so any of its fields not set below keep their old
                // values.
                s_d = gamedata.all_pet_data[u_ID].set_move_dice_1Map[out_skill_u_ID];

                // Removing before the Add under the new key lets in_skill_u_ID equal
                // out_skill_u_ID without a duplicate key; since the Dictionary changes during its
                // own enumeration, the method has to return right after instead of continuing the
                // foreach.
                gamedata.all_pet_data[u_ID].set_move_dice_1Map.Remove (out_skill_u_ID);

                s_d.set_dice_kind = define.DICE_KIND_ADVENTURE_1;
                s_d.set_skill_kind = gamedata.all_pet_data[u_ID].all_movedice_skill[in_skill_u_ID];
                // The face comes from SetSelectedNo, not from the outgoing entry, so it must be
                // stored before this call; if never set, the field's default 0 is written.
                s_d.set_dice_no = GetSelectedDiceSurface ();
                // If in_skill_u_ID is already placed on this die under its own key, Add throws
                // ArgumentException.
                gamedata.all_pet_data[u_ID].set_move_dice_1Map.Add (in_skill_u_ID, s_d);

                return true;

            }
        }

        //「2のダイス」から検索する。
        foreach (KeyValuePair<int, SetDiceData> pair in gamedata.all_pet_data[u_ID].set_move_dice_2Map) {

            //除外する技と一致した場合
            if (pair.Key == out_skill_u_ID) {

                //入れ替える技が空でないか
                if (gamedata.all_pet_data[u_ID].all_movedice_skill.ContainsKey (in_skill_u_ID) == false) {

                    // Die 2 is searched only when out_skill_u_ID is not a key of die 1, so an id
                    // present in both maps is swapped on die 1 alone.
                    return false;
                }

                SetDiceData s_d = new SetDiceData ();

                s_d = gamedata.all_pet_data[u_ID].set_move_dice_2Map[out_skill_u_ID];

                gamedata.all_pet_data[u_ID].set_move_dice_2Map.Remove (out_skill_u_ID);

                s_d.set_dice_kind = define.DICE_KIND_ADVENTURE_2;
                s_d.set_skill_kind = gamedata.all_pet_data[u_ID].all_movedice_skill[in_skill_u_ID];
                Debug.Log ("set_skill_kind:" + s_d.set_skill_kind);
                s_d.set_dice_no = GetSelectedDiceSurface ();
                Debug.Log ("in_skill_u_ID" + in_skill_u_ID);
                gamedata.all_pet_data[u_ID].set_move_dice_2Map.Add (in_skill_u_ID, s_d);

                return true;

            }
        }

          // out_skill_u_ID is placed on neither move die.
          return false;

    }

    /************************************************************

    実行チェックの判定を行う。


    ＜引数＞
    u_ID：ポケモンが所持している技のユニークID

    /************************************************************/
    public bool SetBattleDiceSkill (int u_ID,int kind,int out_skill_u_ID,int in_skill_u_ID) {

        // kind picks exactly one battle die, unlike SetMoveDiceSkill which tries both; any other
        // kind falls through to false.
        if (define.DICE_KIND_BATTLE_1 == kind) {

            //「1のダイス」から検索する。
            foreach (KeyValuePair<int, SetDiceData> pair in gamedata.all_pet_data[u_ID].set_battle_dice_1Map) {

                //除外する技と一致した場合
                if (pair.Key == out_skill_u_ID) {

                    //入れ替える技が空でないか
                    if (gamedata.all_pet_data[u_ID].all_battle_dice1_skill.ContainsKey (in_skill_u_ID) == false) {

                        // The incoming skill must be owned in all_battle_dice1_skill; an id owned
                        // only for die 2 is rejected.
                        return false;
                    }

                    SetDiceData s_d = new SetDiceData ();

                    s_d = gamedata.all_pet_data[u_ID].set_battle_dice_1Map[out_skill_u_ID];

                    gamedata.all_pet_data[u_ID].set_battle_dice_1Map.Remove (out_skill_u_ID);

                    s_d.set_dice_kind = define.DICE_KIND_BATTLE_1;
                    s_d.set_skill_kind = gamedata.all_pet_data[u_ID].all_battle_dice1_skill[in_skill_u_ID];
                    s_d.set_dice_no = GetSelectedDiceSurface ();
                    // Same remove-then-add order as the move swap, with the face from
                    // SetSelectedNo and an immediate return so enumeration does not resume over
                    // the changed map.
                    gamedata.all_pet_data[u_ID].set_battle_dice_1Map.Add (in_skill_u_ID, s_d);
                    return true;

                }
            }
        } else if (define.DICE_KIND_BATTLE_2 == kind) {

            //「2のダイス」から検索する。
            foreach (KeyValuePair<int, SetDiceData> pair in gamedata.all_pet_data[u_ID].set_battle_dice_2Map) {

                //除外する技と一致した場合
                if (pair.Key == out_skill_u_ID) {

                    //入れ替える技が空でないか
                    if (gamedata.all_pet_data[u_ID].all_battle_dice2_skill.ContainsKey (in_skill_u_ID) == false) {
                        return false;
                    }

                    SetDiceData s_d = new SetDiceData ();

                    s_d = gamedata.all_pet_data[u_ID].set_battle_dice_2Map[out_skill_u_ID];

                    gamedata.all_pet_data[u_ID].set_battle_dice_2Map.Remove (out_skill_u_ID);

                    s_d.set_dice_kind = define.DICE_KIND_BATTLE_2;
                    s_d.set_skill_kind = gamedata.all_pet_data[u_ID].all_battle_dice2_skill[in_skill_u_ID];
                    s_d.set_dice_no = GetSelectedDiceSurface ();
                    gamedata.all_pet_data[u_ID].set_battle_dice_2Map.Add (in_skill_u_ID, s_d);
                    return true;

                }
            }
        }

        return false;

    }

    /************************************************************

    選んだ面の技のユニークIDを返す


    ＜引数＞
    u_ID            ：ポケモンが所持している技のユニークID
    kind            ：面の種類
    surafceno       :面番号


    /************************************************************/
    public int GetSkillUniqueID (int u_ID, int dice_kind, int surfaceno) {

        //移動1
        if (define.DICE_KIND_ADVENTURE_1 == dice_kind) {
            // Returns the first placed skill, in enumeration order, whose stored set_dice_no
            // equals surfaceno.
            foreach (int unique_id in gamedata.all_pet_data[u_ID].set_move_dice_1Map.Keys) {

                if (surfaceno == gamedata.all_pet_data[u_ID].set_move_dice_1Map[unique_id].set_dice_no) {
                    return unique_id;
                }
            }

            //移動2
        } else if (define.DICE_KIND_ADVENTURE_2 == dice_kind) {
            foreach (int unique_id in gamedata.all_pet_data[u_ID].set_move_dice_2Map.Keys) {

                if (surfaceno == gamedata.all_pet_data[u_ID].set_move_dice_2Map[unique_id].set_dice_no) {
                    return unique_id;
                }
            }
            //戦闘1
        } else if (define.DICE_KIND_BATTLE_1 == dice_kind) {
            foreach (int unique_id in gamedata.all_pet_data[u_ID].set_battle_dice_1Map.Keys) {

                if (surfaceno == gamedata.all_pet_data[u_ID].set_battle_dice_1Map[unique_id].set_dice_no) {
                    return unique_id;
                }
            }

            //戦闘2
        } else if (define.DICE_KIND_BATTLE_2 == dice_kind) {
            foreach (int unique_id in gamedata.all_pet_data[u_ID].set_battle_dice_2Map.Keys) {

                if (surfaceno == gamedata.all_pet_data[u_ID].set_battle_dice_2Map[unique_id].set_dice_no) {
                    return unique_id;
                }
            }
        }


        // Both an empty face and an unrecognised dice_kind end here, so callers cannot tell them
        // apart.
        return 0;

    }

    //使用しているダイスの種類を返す
    public int GetSelectedDiceKind () {
        // Returns what SetSelectedNo stored; the overload taking u_id reads the kind from the move
        // die maps instead.
        return selcted_dice_kind;
    }

    //使用しているダイスの面を返す
    public int GetSelectedDiceSurface () {
        // SetMoveDiceSkill and SetBattleDiceSkill write this face into the swapped-in entry.
        return selcted_dice_no;
    }

    //使用しているダイスの情報を保存する
    public void SetSelectedNo (int kind, int surface) {
        // Stored without checks; inside this class a swap reads only the face.
        selcted_dice_kind = kind;
        selcted_dice_no = surface;
    }


    //使うことにした進化アイテムのNoを保存
    public void SetSelectedEvolutionNo (int no) {
        // Stored without checks; the methods below that use it index evolution_data or
        // has_evorution_data with it, so a number missing there makes them throw.
        selcted_evolution_no = no;
    }
    private void Init () {}


    /************************************************************

    技が移動ダイスにセット済みかを返す


    ＜引数＞
    kind:ダイスの種類
    u_id;技のユニークID


    ＜返値＞
    trueはセット済み、Falseは未セット


    /************************************************************/
    public bool HasSetMoveDiceSkill (int kind, int u_id) {

        // Always checks the pet from GetPlayPetUniqueID; kinds other than the two adventure kinds
        // return false.
        if (define.DICE_KIND_ADVENTURE_1 == kind) {

            foreach (int setSkillId in gamedata.all_pet_data[GetPlayPetUniqueID ()].set_move_dice_1Map.Keys) {
                if (u_id == setSkillId) {
                    return true;
                }
            }

        }

        if (define.DICE_KIND_ADVENTURE_2 == kind) {

            foreach (int setSkillId in gamedata.all_pet_data[GetPlayPetUniqueID ()].set_move_dice_2Map.Keys) {
                if (u_id == setSkillId) {
                    return true;
                }
            }
        }


        return false;

    }

    /************************************************************

    技が戦闘ダイスにセット済みかを返す


    ＜引数＞
    kind:ダイスの種類
    u_id;技のユニークID


    ＜返値＞
    trueはセット済み、Falseは未セット


    /************************************************************/
    public bool HasSetBattleDiceSkill (int kind, int u_id) {

        // Battle counterpart of HasSetMoveDiceSkill, also tied to the play pet.
        if (define.DICE_KIND_BATTLE_1 == kind) {

            foreach (int setSkillId in gamedata.all_pet_data[GetPlayPetUniqueID ()].set_battle_dice_1Map.Keys) {
                if (u_id == setSkillId) {
                    return true;
                }
            }

        }

        if (define.DICE_KIND_BATTLE_2 == kind) {

            foreach (int setSkillId in gamedata.all_pet_data[GetPlayPetUniqueID ()].set_battle_dice_2Map.Keys) {
                if (u_id == setSkillId) {
                    return true;
                }
            }
        }


        return false;

    }

    /************************************************************

    技が使われているダイスの種類を返す


    ＜引数＞
    u_id;技のユニークID


    ＜返値＞
    使われているダイスの種類


    /************************************************************/


    public int GetSelectedDiceKind (int u_id) {

        // Only the move die maps are searched, so a skill on a battle die yields -1; the value is
        // the set_dice_kind saved in the entry, which the swap methods set to the die's kind.
        foreach (int setSkillId in gamedata.all_pet_data[GetPlayPetUniqueID ()].set_move_dice_1Map.Keys) {
            if (u_id == setSkillId) {
                return gamedata.all_pet_data[GetPlayPetUniqueID ()].set_move_dice_1Map[setSkillId].set_dice_kind;
            }
        }

        foreach (int setSkillId in gamedata.all_pet_data[GetPlayPetUniqueID ()].set_move_dice_2Map.Keys) {
            if (u_id == setSkillId) {
                return gamedata.all_pet_data[GetPlayPetUniqueID ()].set_move_dice_2Map[setSkillId].set_dice_kind;
            }
        }

        return -1;

    }

    /************************************************************

    戦闘技が使われているダイスの面を返す


    ＜引数＞
    kind:ダイスの種類
    u_id;技のユニークID


    ＜返値＞
    設定中のダイス面


    /************************************************************/
    public int GetSelectedBattleDiceSurface (int kind, int u_id) {


        // Face of a battle skill on the given die, or -1 when it is not placed there or kind is
        // not a battle kind.
        if (define.DICE_KIND_BATTLE_1 == kind) {

            foreach (int setSkillId in gamedata.all_pet_data[GetPlayPetUniqueID ()].set_battle_dice_1Map.Keys) {
                if (u_id == setSkillId) {
                    return gamedata.all_pet_data[GetPlayPetUniqueID ()].set_battle_dice_1Map[setSkillId].set_dice_no;
                }
            }

        } else if (define.DICE_KIND_BATTLE_2 == kind) {

            foreach (int setSkillId in gamedata.all_pet_data[GetPlayPetUniqueID ()].set_battle_dice_2Map.Keys) {
                if (u_id == setSkillId) {
                    return gamedata.all_pet_data[GetPlayPetUniqueID ()].set_battle_dice_2Map[setSkillId].set_dice_no;
                }
            }
        }

        return -1;

    }

    /************************************************************

    技が使われているダイスの面を返す


    ＜引数＞
    u_id;技のユニークID


    ＜返値＞
    設定中のダイス面


    /************************************************************/

    public int GetSelectedDiceSurface (int u_id) {

        // Die 1 wins if the id is in both move maps; -1 means it is on neither.
        foreach (int setSkillId in gamedata.all_pet_data[GetPlayPetUniqueID ()].set_move_dice_1Map.Keys) {
            if (u_id == setSkillId) {
                return gamedata.all_pet_data[GetPlayPetUniqueID ()].set_move_dice_1Map[setSkillId].set_dice_no;
            }
        }

        foreach (int setSkillId in gamedata.all_pet_data[GetPlayPetUniqueID ()].set_move_dice_2Map.Keys) {
            if (u_id == setSkillId) {
                return gamedata.all_pet_data[GetPlayPetUniqueID ()].set_move_dice_2Map[setSkillId].set_dice_no;
            }
        }

        return -1;

    }

    /************************************************************

    技の番号を返す


    ＜引数＞
    u_id;技のユニークID


    ＜返値＞
    技の番号


    /************************************************************/
    public int GetSkillNo (int u_id) {
        // Indexes the play pet's owned move skills directly, so an id it does not own throws
        // KeyNotFoundException.
        return gamedata.all_pet_data[GetPlayPetUniqueID ()].all_movedice_skill[u_id];
    }

    //tmp用ソートのみ

    private int sort_kind = SORT_ALL;

    //ソートを行う機能
    public void SetMoveDiceSortKind (int kind) {

        // Values above SORT_ENEMY fall back to SORT_ALL: 5 gives 1 while 3 stays 3; zero or
        // negatives are stored as given.
        if (SORT_ENEMY < kind) {
            sort_kind = SORT_ALL;
        } else {
            sort_kind = kind;
        }
    }

    //ソートを行う機能
    public void SetBattleDiceSortKind (int kind) {

        // The bound is SORT_ATTACK_KIND, so 8 resets to SORT_ALL while 5 is kept, written into the
        // same field as the move setter.
        if (SORT_ATTACK_KIND < kind) {
            sort_kind = SORT_ALL;
        } else {
            sort_kind = kind;
        }
    }

    //ソートの項目を返す
    public int GetSortKind () {
        return sort_kind;
    }

    //メイン画面で設定したやつを返すまっぷを返す１
    public Dictionary<int, SetDiceData> GetMoveDice1SetMap () {
        // Returns the play pet's own dictionary, not a copy, so changes by the caller go straight
        // into gamedata.
        return gamedata.all_pet_data[GetPlayPetUniqueID()].set_move_dice_1Map;
    }

    //メイン画面で設定したやつを返すまっぷを返す２
    public Dictionary<int, SetDiceData> GetMoveDice2SetMap () {
        return gamedata.all_pet_data[GetPlayPetUniqueID()].set_move_dice_2Map;
    }

    //育成に使えるデータのみを返す
    public Dictionary<int, int> GetGrowthPetData () {

        Dictionary<int, int> sort_map = new Dictionary<int, int> ();

        int kind = gamedata.all_pet_data[gamedata.play_pet_id].kind;

        foreach (int u_id in gamedata.all_pet_data.Keys) {

            // Same kind as the play pet, and the play pet itself is left out of its own material
            // list; values are levels.
            if (kind == gamedata.all_pet_data[u_id].kind &&
                gamedata.play_pet_id != u_id) {

                sort_map.Add (u_id, gamedata.all_pet_data[u_id].lv);
            }
        }

        return sort_map;
    }

    //属性が【寿司、葉っぱ、かみなり】育成に使えるデータのみを返す
    public Dictionary<int, int> GetGrowthAttributePetData () {

        Dictionary<int, int> sort_map = new Dictionary<int, int> ();
        int kind = gamedata.all_pet_data[gamedata.play_pet_id].kind;

        //お持ちのポケモンすべて
        foreach (int u_id in gamedata.all_pet_data.Keys) {
            //寿司、葉っぱ、かみなり、炎のみ取得
            for (int i = 0; i < gamedata.growth_array.Length; i++) {

                // A pet qualifies when its kind appears anywhere in gamedata.growth_array,
                // whatever the play pet's kind is.
                if (gamedata.growth_array[i] == gamedata.all_pet_data[u_id].kind) {

                    if (gamedata.play_pet_id == u_id) {
                        break;
                    }

                    sort_map.Add (u_id, gamedata.all_pet_data[u_id].lv);
                    // Stopping at the first match means a kind listed twice in growth_array still
                    // adds the pet once, so Add never sees the same key twice.
                    break;

                }
            }
        }

        return sort_map;
    }

    //育成で使用するポケモンリストに入れる
    public void SetGrowthSelectList (int u_id) {
        Debug.Log ("Add:" + u_id);
        // An id added twice is counted twice by GetGrowthPetCount and teaches twice in
        // SetAttributePetLearnSkill.
        growthSelectList.Add (u_id);

    }

    public bool HasGrowthSelectList (int u_id) {

        return growthSelectList.Contains (u_id);

    }

    //育成で使用するポケモンリストから除く
    public void RemoveGrowthSelectList (int u_id) {

        // List.Remove drops only the first occurrence and does nothing when the id is absent.
        growthSelectList.Remove (u_id);


    }

    public int GetGrowthPetCount () {

        return growthSelectList.Count;

    }

    //このポケモンが覚えたスキルのリスト
    private List<int> pet_learn_skill_list = new List<int> ();

    //属性系のポケモンを育成使用時に覚えさせる技のセッティング
    public void SetAttributePetLearnSkill () {

        // Must run before RemoveGrowthPet, which deletes these pets and empties the list; each
        // selected pet of one of the four attribute kinds teaches one skill, other kinds teach
        // nothing.
        foreach (int u_id in growthSelectList) {

            if (define.SUITEN == gamedata.all_pet_data[u_id].kind) {

                // Each material pet makes its own call, so each computes its own level.
                LearnAttributePetLearnSkill (define.BATTLE_DICE1_SKILL_WATER);

            } else if (define.HUUTENN == gamedata.all_pet_data[u_id].kind) {

                LearnAttributePetLearnSkill (define.BATTLE_DICE1_SKILL_GREEN);
            } else if (define.RAITEN == gamedata.all_pet_data[u_id].kind) {

                LearnAttributePetLearnSkill (define.BATTLE_DICE1_SKILL_THUNDER);
            } else if (define.ENTEN == gamedata.all_pet_data[u_id].kind) {

                LearnAttributePetLearnSkill (define.BATTLE_DICE1_SKILL_FIRE);
            }

        }
    }

    //属性系のポケモンを育成使用時に覚えさせる技のセッティング
    private void LearnAttributePetLearnSkill (int skill_kind) {

        //属性スキルで覚えられる技のLV設定を行う
        int learn_skill_lv = CalculationGrowthLeanSkillLv ();

        // The attribute base plus the level is added to the play pet's battle die 1 skills under
        // key Count + 1, so with keys 1, 2 and 3 present it gets key 4; if keys are not exactly 1
        // to Count, that key may exist and Add throws. The code is also appended to
        // pet_learn_skill_list.
        int learn_attribute_skill_kind = skill_kind + learn_skill_lv;

        //使用するポケモンが覚えたバトル技の数を取得して、そのキーに指定の技を入れる
        gamedata.all_pet_data[gamedata.play_pet_id].all_battle_dice1_skill.Add (
            gamedata.all_pet_data[gamedata.play_pet_id].all_battle_dice1_skill.Count + 1,
            learn_attribute_skill_kind);

        //属性系で覚えた技をリストにいれる
        pet_learn_skill_list.Add (learn_attribute_skill_kind);
    }

    //属性技を覚えるときに覚えさせるレベルを算出して返す
    private int CalculationGrowthLeanSkillLv() {

      // Builds a table keyed 0 to 8 from t_array, passes it to CalculationRate and adds 1; if
      // CalculationRate returns one of those keys, the level is 1 to 9 and the code stays in the
      // attribute's ten-code block read by the battle sorts.
      int[] t_array={2,2,4,4,4,4,2,2,1};
      Dictionary<int,int>  growthLearnSkillLv=new Dictionary<int, int>();

      for (int i = 0; i <t_array.Length; i++) {

            growthLearnSkillLv.Add(i,t_array[i]);

        }

         return  CalculationRate(growthLearnSkillLv)+1;

    }

    //ポケモンの育成
    public void RemoveGrowthPet () {

        //育成で使われたポケモンを削除する
        foreach (int u_id in growthSelectList) {
            Debug.Log ("Remove:" + u_id);
            // Dictionary.Remove returns false for an id already gone, so a duplicate id in the
            // list raises no exception here.
            gamedata.all_pet_data.Remove (u_id);
        }
        // Cleared after the loop, since changing growthSelectList inside its own foreach would
        // break the enumeration.
        growthSelectList.Clear ();

    }

    //進化アイテム
    public Dictionary<int, int> GetEvorutionItemData () {

        Dictionary<int, int> sort_map = new Dictionary<int, int> ();

        foreach (int i in gamedata.has_evorution_data.Keys) {
            // Item number mapped to count; zero or negative counts are left out.
            if (0 < gamedata.has_evorution_data[i]) {

                //ほしめの進化アイテムは外す
                if (13+define.ITEM_KIND_EVOLUTION == i) {
                    // Item number 13 above define.ITEM_KIND_EVOLUTION is always skipped, even when
                    // owned.
                    continue;
                }

                sort_map.Add (i, gamedata.has_evorution_data[i]);
            }
        }

        return sort_map;
    }

    //今使っている進化アイテムの名前を返す
    public string GetSelectEvolutionName () {

        Debug.Log ("selcted_evolution_no!!" + gamedata.evolution_data[selcted_evolution_no].Name);

        // Before any selection the field is 0, so entry 0 of evolution_data is read.
        return gamedata.evolution_data[selcted_evolution_no].Name;

    }

    //今使っている進化アイテムの内容を返す
    public string GetSelectEvolutionContent () {

        return gamedata.evolution_data[selcted_evolution_no].contents;

    }

    //現在のポケモンはアイテムの使用条件を満たしれているか
    public bool IsUseEvolutionItem () {

        // Both must hold: the play pet's kind equals the item's use_pet_id and its level is
        // exactly define.MAX_PET_LV; a lower level returns false even with the right kind.
        if (
       
            //使用条件であるポケモン
            (GetPetKindByUniqueID(gamedata.play_pet_id) == gamedata.evolution_data[selcted_evolution_no].use_pet_id)

            //使用条件であるLv
            && (define.MAX_PET_LV == GetPlayPetLv())

        ) {
            return true;
        }

        return false;

    }

    //現在のポケモンの名前を返す
    public string GetEvolutionPetName () {

        int pet_kind = gamedata.evolution_data[selcted_evolution_no].use_pet_id;

        // The status data is loaded by a name built from the kind, so kind 12 loads "Pet_12"; only
        // its name is used.
        CharaXmlStatusData t_status_data = ReadXml.CreatePetStatusData ("Pet_" + pet_kind.ToString (), pet_kind);

        return t_status_data.name;

    }

    //進化後のポケモンの名前を返す
    public string GetAfterEvolutionPetName () {

        // Same lookup as GetEvolutionPetName but for evolution_pet_id, the kind the pet becomes.
        int pet_kind = gamedata.evolution_data[selcted_evolution_no].evolution_pet_id;

        CharaXmlStatusData t_status_data = ReadXml.CreatePetStatusData ("Pet_" + pet_kind.ToString (), pet_kind);

        return t_status_data.name;

    }

    //進化後のポケモンのIDを返す
    public int GetAfterEvolutionPetId () {

        int pet_kind = gamedata.evolution_data[selcted_evolution_no].evolution_pet_id;

        return pet_kind;

    }

    //進化後のポケモンのデータをセットする
    public void SetEvolutionPetData () {

        int pet_kind = gamedata.evolution_data[selcted_evolution_no].evolution_pet_id;

        // The pet keeps its unique id and favorite slots; only its kind and the fields below
        // change.
        gamedata.all_pet_data[gamedata.play_pet_id].kind = pet_kind;

        CharaXmlStatusData t_status_data = ReadXml.CreatePetStatusData ("Pet_" + pet_kind.ToString (), pet_kind);
        gamedata.all_pet_data[gamedata.play_pet_id].name = t_status_data.name;
        // Evolution restarts at level 1 with stats from pet_lv_data[1] of the new kind, hp equal
        // to hp_max, and experience 0.
        gamedata.all_pet_data[gamedata.play_pet_id].lv = 1;
        gamedata.all_pet_data[gamedata.play_pet_id].attribute = t_status_data.attribute;

        //ポケモンLV1のパラメータ
        gamedata.all_pet_data[gamedata.play_pet_id].hp_max = t_status_data.pet_lv_data[1].HP;
        gamedata.all_pet_data[gamedata.play_pet_id].hp = t_status_data.pet_lv_data[1].HP;
        gamedata.all_pet_data[gamedata.play_pet_id].power = t_status_data.pet_lv_data[1].Power;
        gamedata.all_pet_data[gamedata.play_pet_id].defence = t_status_data.pet_lv_data[1].Defense;
        gamedata.all_pet_data[gamedata.play_pet_id].eat_food = t_status_data.pet_lv_data[1].Food;
        gamedata.all_pet_data[gamedata.play_pet_id].Ex = 0;

        //初期こぶる技のセットとドキュメント上では初期でセットしている
        foreach (int technics in t_status_data.init_move_skill.Values) {
            // Initial skills are appended, not substituted: a pet with move keys 1 to 5 and two
            // initial skills ends with keys 1 to 7.
            gamedata.all_pet_data[gamedata.play_pet_id].all_movedice_skill.Add (gamedata.all_pet_data[gamedata.play_pet_id].all_movedice_skill.Count + 1, technics);
        }

        foreach (int battle1_tecnics in t_status_data.init_battle1_skill.Values) {
            gamedata.all_pet_data[gamedata.play_pet_id].all_battle_dice1_skill.Add (gamedata.all_pet_data[gamedata.play_pet_id].all_battle_dice1_skill.Count + 1, battle1_tecnics);
        }

        foreach (int battle2_tecnics in t_status_data.init_battle2_skill.Values) {
            gamedata.all_pet_data[gamedata.play_pet_id].all_battle_dice2_skill.Add (gamedata.all_pet_data[gamedata.play_pet_id].all_battle_dice2_skill.Count + 1, battle2_tecnics);
        }

        //実績につかっているデータの初期化
        for (int i = 1; i <= 4; i++) {
            // Setting through the indexer creates a missing key, so flags 1 to 4 all exist as
            // false afterwards.
            gamedata.all_pet_data[gamedata.play_pet_id].achievement_comp_data[i] = false;
        }

        //現在日時セット
        gamedata.all_pet_data[gamedata.play_pet_id].obtaining_date=System.DateTime.Now.Ticks;

        // Only -1 is raised to 0 for the evolved kind; counters already at 0 or above stay as they
        // are.
        if (-1 == gamedata.OfficerPetData[pet_kind]) {
            gamedata.OfficerPetData[pet_kind] = 0;
        }
    }

    //進化に使ったポケモンのアイテムを使っただけ消費
    public void ReduceEvolutionItemCount () {
        // Once the count reaches 0, GetEvorutionItemData stops listing the item.
        gamedata.has_evorution_data[selcted_evolution_no]--;
    }

    //敵の名前を返す
    public string GetEnemyName (int enemy_id) {

        return gamedata.enemy_data[enemy_id].Name;

    }

    //ステージ全体でゲットした経験値のリザルト画面表示用に保存
    public int exp = 0;

    //ステージで貯めた経験値の保存を行う
    public void SetThisSceneExp (int t_exp) {
        // Also held in the public exp field, readable directly or through GetThisSceneExp.
        exp = t_exp;
    }

    //ステージで貯めた経験値を返す
    public int GetThisSceneExp () {
        return exp;
    }

    //属性ポケモンが覚えたスキルのリストをクリアする
    public void ClearAttributePetLearnSkillList () {
        // LearnAttributePetLearnSkill only appends, so clearing first limits the list to one
        // growth round.
        pet_learn_skill_list.Clear ();
    }

    //属性ポケモンが覚えたスキルのリストを返す
    public List<int> GetAttributePetLearnSkillList () {
        // Returns the list itself, so a caller's edits change what later calls see.
        return pet_learn_skill_list;
    }

    //現在のポケモンの実績達成状況を返す
    public Dictionary<int, bool> GetPlayPetAchievement () {
        // The same map SetEvolutionPetData resets and IsOfficerPet checks.
        return gamedata.all_pet_data[gamedata.play_pet_id].achievement_comp_data;
    }

    //パーティから外す
    public void RemoveOfficerPet () {

        //ポケモンの図鑑状態を退化したときの状態にして、退化前の状態はポケモンの図鑑状態が１なら０に、２なら１にいれる
        //-1（まだ持ってない）、０（持ってるけどMundoのパーティから外れている）、１（持っていてMundoのパーティにいる）
        gamedata.OfficerPetData[GetPetKindByUniqueID (gamedata.play_pet_id)]++;
        // play_pet_id still holds the removed id after this, so the favorite scans below can match
        // it until a replacement is assigned.
        gamedata.all_pet_data.Remove (gamedata.play_pet_id);

        // Key of the favorite slot that held the removed pet, or 0 when none did; a slot value of
        // 0 means empty.
        int remove_no = 0;
        //お気に入りポケモンを外す
        foreach (int key in gamedata.favorite_pet.Keys) {

            if (gamedata.play_pet_id == gamedata.favorite_pet[key]) {
                remove_no = key;
                break;
            }

        }

        //お気に入りポケモンを外せば
        if (0 != remove_no)
            gamedata.favorite_pet[remove_no] = 0;

        // First other filled favorite slot in enumeration order becomes the candidate.
        int f_remove_no = 0;

        //お気に入り3匹
        foreach (int favorite_no in gamedata.favorite_pet.Values) {

            //お気に入りに入ってなければ次に
            if (0 == favorite_no || gamedata.play_pet_id == favorite_no) {
                continue;
            }

            //お気に入りが入っていたら、プレイポケモンに入れる
            f_remove_no = favorite_no;
            break;
        }

        //お気に入りポケモンがいた場合
        if (0 != f_remove_no && gamedata.all_pet_data.ContainsKey (f_remove_no)) {

            // A remaining favorite becomes the play pet; favorite slots stay as they are apart
            // from the cleared one.
            gamedata.play_pet_id = f_remove_no;

            Debug.Log ("gamedata.play_pet_id:" + gamedata.play_pet_id);

            return;

        }

        //お気に入りポケモンがいなかった場合、ほかのポケモンをお気に入りポケモンにして、さらにプレイポケモンもそのポケモンにする
        foreach (int k in gamedata.all_pet_data.Keys) {
            // No usable favorite: the first key of all_pet_data in enumeration order is taken,
            // replacing any candidate that failed the ContainsKey test.
            f_remove_no = k;
            break;
        }

        // The fallback pet fills the slot the removed pet held; when remove_no is 0 and no slot
        // has key 0, no slot is written, yet the pet still becomes the play pet.
        foreach (KeyValuePair<int, int> data in gamedata.favorite_pet) {
            if (data.Key == remove_no) {
                gamedata.favorite_pet[data.Key] = f_remove_no;
                break;
            }
        }

        gamedata.play_pet_id = f_remove_no;

        Debug.Log ("gamedata.play_pet_id:" + gamedata.play_pet_id);

    }

    //パーティから外せるか（最後のポケモンか）
    public bool IsRemoveOfficerPet () {

        // Refuses only when exactly one pet remains, so a removal checked here first always leaves
        // at least one pet to play.
        if (1 == gamedata.all_pet_data.Count) {

            return false;

        }

        return true;
    }

    //実績をすべて達成しているか
    public bool IsOfficerPet () {

        //ポケモンが持っている実績達成状況の達成状況のいずれかが、達成してないなら
        foreach (bool comp in gamedata.all_pet_data[gamedata.play_pet_id].achievement_comp_data.Values) {

            // Any false flag ends the scan; an empty achievement map returns true.
            if (false == comp) {
                Debug.Log ("false!!!");

                return false;
            }
        }

        return true;
    }


    //パーティから外したポケモンの数を返す
    public int GetOfficerPetCount () {

        int count = 0;

        foreach (int cnt in gamedata.OfficerPetData.Values) {

            // Only positive counters count: values -1, 0, 2 and 1 give 3.
            if (0 < cnt) {
                count += cnt;
            }

        }

        return count;
    }

}
