/*
 * Turns XML game data into dictionaries and data objects through static methods that share no
 * state. Some methods take XML text from the caller. Others load a TextAsset from Unity Resources
 * under Xml/, and those assets must exist, because reading .text on the null that Resources.Load
 * returns throws. Every method parses its document from scratch with XmlDocument.LoadXml, finds
 * elements by tag name and walks their child nodes, comparing element names with case-sensitive
 * string equality. Numbers go through int.Parse, so non-numeric text throws FormatException, and
 * duplicate keys throw ArgumentException from Dictionary.Add. The private GetDiceKindInString
 * turns dice names into the skill codes that CreatePetStatusData sums with skill levels.
 */
using System.Collections.Generic;
using System.Xml;
using System;
using UnityEngine;


/// <summary>
/// Holds only static readers plus an empty constructor, so an instance carries no data and nothing
/// needs to be created before calling the readers.
/// </summary>
public class ReadXml {
  // コンストラクタ
  public ReadXml() {
  }

  // マップデータ読み込み
  public static Dictionary<int, TileData> ReadMapTileData(string xml_data)
  {
    // Builds a map from tile number to TileData out of every Tile element in the given XML text; a
    // document with no Tile elements returns an empty dictionary.
    Dictionary<int, TileData> ret = new Dictionary<int, TileData>();
    XmlDocument xml_doc = new XmlDocument();
    // LoadXml throws XmlException when the text is not well-formed, so a broken map document fails
    // here before any tile is read.
    xml_doc.LoadXml(xml_data);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Tile");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      // GetElementsByTagName finds Tile elements at any depth in document order, and child nodes
      // are visited in file order, so Move values keep their file order in both lists.
      XmlNodeList child_node_list  = parent_node.ChildNodes;

      // データ登録に使うもの
      int regist_no = 0;
      // A fresh TileData is made per Tile element, and regist_no starts at 0 so that a Tile
      // lacking a No child can be recognised and dropped at the end.
      TileData regist_data = new TileData();
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // 番号
        if ("No" == child_node.Name) 
        {
          // If a Tile holds more than one No element, the last one read wins; non-numeric text
          // throws FormatException.
          regist_no = int.Parse(child_node.InnerText);
        }
        // 移動マス
        else if ("Move" == child_node.Name)
        {
          // Each Move element adds exactly one value; for example Move 3 followed by Move 5 gives
          // moveMap [3, 5].
          int move_map = int.Parse(child_node.InnerText);

          // プレイヤーの移動マップに足す
          regist_data.moveMap.Add(move_map);
          // エネミーの移動マップにも足す
          // 初期は移動マスと同じ
          regist_data.enemyMoveMap.Add(move_map);
        }
        // ゴール位置
        else if ("Goal" == child_node.Name)
        {
          // Only the presence of a Goal element matters; its text is never read, and nothing in
          // this loop sets the flag back to false.
          regist_data.goal_flg = true;
        }
        // エネミー移動
        else if ("Enemy_Move" == child_node.Name)
        {
          // Enemy_Move values go only to the enemy list and interleave with Move values in file
          // order: Move 3, Enemy_Move 7, Move 5 gives enemyMoveMap [3, 7, 5] while moveMap stays
          // [3, 5].
          int enemy_move_map = int.Parse(child_node.InnerText);
          // エネミーの移動マップに足す
          regist_data.enemyMoveMap.Add(enemy_move_map);
        }
      }

      // ディスクショナリに登録
      if (0 != regist_no)
      {
        // Tiles numbered 0 or without No are skipped; a nonzero No that appears twice makes
        // Dictionary.Add throw ArgumentException, so tile numbers must be unique in the file.
        ret.Add(regist_no, regist_data);
      }
    }

    return ret;
  }

  // マップリミットターンの取得
  public static int ReadMapLimitCount(string xml_dat)
  {
    // Returns the TurnLimit of the first Base element that contains one, or 0 if none does; the
    // whole XML text is parsed again on every call.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_dat);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Base");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        if ("TurnLimit" == child_node.Name) 
        {
          // Returning from inside both loops ends the search at the first match, so later
          // TurnLimit elements are ignored; a non-numeric value throws rather than falling back to
          // 0.
          return int.Parse(child_node.InnerText);
        }
      }
    }

    // 0 is the not-found value, so callers cannot tell a missing TurnLimit from one written as 0.
    return 0;
  }

  // マップ目標ターンの取得
  public static int ReadMapTargetCount(string xml_data)
  {
    // Same first-match search over Base elements as ReadMapLimitCount, here for TurnTarget, with 0
    // when no Base contains one.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_data);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Base");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        if ("TurnTarget" == child_node.Name) 
        {
          // The first TurnTarget found wins, even if a later Base element holds a different value.
          return int.Parse(child_node.InnerText);
        }
      }
    }

    return 0;
  }

  // マップエネミーカウントの取得
  public static int ReadMapEnemyCount(string xml_data)
  {
    // Reads EnemyCount from the first Base element that has it, returning 0 when absent; the
    // document is reparsed independently of the other Base readers.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_data);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Base");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        if ("EnemyCount" == child_node.Name) 
        {
          // int.Parse throws FormatException for text such as an empty element, so an EnemyCount
          // element that is present but empty does not yield 0.
          return int.Parse(child_node.InnerText);
        }
      }
    }

    return 0;
  }

  // マップ災害エンカウントの取得
  public static int ReadMapDisasterCount(string xml_data)
  {
    // Reads DisasterCount with the same first-match rule, 0 when no Base child carries that name.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_data);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Base");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        if ("DisasterCount" == child_node.Name) 
        {
          return int.Parse(child_node.InnerText);
        }
      }
    }

    return 0;
  }

  // マップイベントカウントの取得
  public static int ReadMapEventCount(string xml_data)
  {
    // Reads EventCount from Base in the same way; element names must match exactly, including
    // letter case.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_data);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Base");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        if ("EventCount" == child_node.Name) 
        {
          return int.Parse(child_node.InnerText);
        }
      }
    }

    return 0;
  }

  // マップクリアポイント
  public static int ReadMapClearPoint(string xml_data)
  {
    // Reads ClearPoint from the first Base element that contains it, or 0 when none does.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_data);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Base");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        if ("ClearPoint" == child_node.Name) 
        {
          return int.Parse(child_node.InnerText);
        }
      }
    }

    return 0;
  }

  // マップクリア報酬アイテム読み込み
  public static Dictionary<int, int> ReadMapClearItem(string xml_data)
  {
    // Collects ClearItem rewards from Base elements into a dictionary from TileNo to an item id;
    // each ClearItem yields at most one entry.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_data);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Base");
    Dictionary<int, int> ret = new Dictionary<int, int>();

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // map_no and item_id are reset for every child of Base, so values never carry over from
        // one ClearItem to the next.
        int map_no = 0;
        int item_id = 0;
        if ("ClearItem" == child_node.Name) 
        {
          foreach (XmlNode info_node in child_node)
          {
            if ("Pet" == info_node.Name)
            {
              // The parsed number is shifted by the ITEM_KIND_CHARA offset, the same offset
              // CreateCharaItemData adds to its keys, so a Pet reward id matches a key there; if
              // one ClearItem holds several kind elements, the last one read overwrites item_id.
              item_id = int.Parse(info_node.InnerText) + define.ITEM_KIND_CHARA;
            }
            else if ("Evolution" == info_node.Name)
            {
              // Evolution rewards use the offset that CreateEvolutionData adds to its keys, so
              // Evolution 2 becomes the same id as the evolution entry whose No is 2.
              item_id = int.Parse(info_node.InnerText) + define.ITEM_KIND_EVOLUTION;
            }
            else if ("Animal" == info_node.Name)
            {
              // Animal rewards use the offset that CreteAnimalData adds to its keys, linking this
              // id to that animal's entry.
              item_id = int.Parse(info_node.InnerText) + define.ITEM_KIND_ANIMAL;
            }
            else if ("Mana" == info_node.Name)
            {
              // Mana rewards are offset by ITEM_KIND_MANA in the same way as the other kinds.
              item_id = int.Parse(info_node.InnerText) + define.ITEM_KIND_MANA;
            }
            else if ("TileNo" == info_node.Name)
            {
              // TileNo picks the tile that grants the reward and becomes the dictionary key.
              map_no = int.Parse(info_node.InnerText);
            }
          }

          // Both values must be nonzero: a ClearItem without TileNo, or without any recognised
          // kind element, is skipped silently.
          if (0 != map_no && 0 != item_id)
          {
            // A second ClearItem with the same TileNo makes Add throw ArgumentException, so each
            // tile can hold one reward.
            ret.Add(map_no, item_id);
          }
        }
      }
    }

    return ret;
  }

  // ボス戦判定
  public static List<int> ReadIsBossMap(string xml_data)
  {
    // Lists every TileNo found inside Boss children of Base in document order, returning null
    // rather than an empty list when there are none.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_data);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Base");
    // ret_flg records whether any TileNo was added; it is what turns the empty case into null, so
    // callers must test for null before using the list.
    bool ret_flg = false;
    
    List<int> boss_map_no = new List<int>();

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        if ("Boss" == child_node.Name) 
        {
          foreach (XmlNode info_node in child_node)
          {
            if ("TileNo" == info_node.Name)
            {
              ret_flg = true;
              // Duplicates are kept: two Boss entries with the same TileNo put that number in the
              // list twice.
              boss_map_no.Add(int.Parse(info_node.InnerText));
            }
          }
        }
      }
    }

    if (ret_flg)
    {
      return boss_map_no;
    }
    else
    {
      return null;
    }
  }

  // ペットステータスリード
  public static CharaXmlStatusData CreatePetStatusData(string xmlName, int no)
  {
    // Fills one CharaXmlStatusData from the Data, Achievement, Status and InitSkill sections of
    // Xml/CharaStatus/<xmlName>, reading the sections one after another from the same parsed
    // document.
    CharaXmlStatusData ret = new CharaXmlStatusData();
    // Resources.Load returns null when no asset exists at the path, and the method then returns
    // null instead of a partly filled object; the asset is loaded again below for the cast.
    if (null == Resources.Load("Xml/CharaStatus/" + xmlName))
    {
      return null;
    }
    
    // xmlファイルの読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/CharaStatus/" + xmlName);

    XmlDocument xml_doc = new XmlDocument();
    // The cast assumes the resource is a TextAsset; the document parsed here is shared by all four
    // section reads that follow.
    xml_doc.LoadXml(textAsset.text);

    // 名前、属性データの取得
    XmlNodeList data_parent_node_list = xml_doc.GetElementsByTagName("Data");
    // Name, Attribute and Discription are overwritten by each Data element read, so if several
    // Data elements exist the last one wins.
    foreach (XmlNode parent_node in data_parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      foreach (XmlNode info_node in child_node_list)
      {
        if ("Name" == info_node.Name)
        {
          ret.name = info_node.InnerText;
        }
        else if ("Attribute" == info_node.Name)
        {
          ret.attribute = int.Parse(info_node.InnerText);
        }
        else if ("Discription" == info_node.Name)
        {
          ret.discription = info_node.InnerText;
        }
      }
    }

    // 記録管理データの取得
    XmlNodeList achive_parent_node_list = xml_doc.GetElementsByTagName("Achievement");
    // Each AchievementContent inside Achievement becomes one entry in achievement_data keyed by
    // its No, with Kind and Value kept as raw text.
    foreach (XmlNode parent_node in achive_parent_node_list) 
    {
      XmlNodeList achive_node_list  = parent_node.ChildNodes;
      foreach (XmlNode achive in achive_node_list)
      {
        if ("AchievementContent" == achive.Name)
        {
          // regist_no defaults to 0, so an AchievementContent without No is stored under key 0;
          // two entries with the same No make Add throw ArgumentException.
          int regist_no = 0;
          AchievementData reg_achive_data = new AchievementData();

          XmlNodeList child_node_list = achive.ChildNodes;
          foreach (XmlNode info_node in child_node_list)
          {
            if ("No" == info_node.Name)
            {
              regist_no = int.Parse(info_node.InnerText);
            }
            else if ("Kind" == info_node.Name)
            {
              reg_achive_data.kind = info_node.InnerText;
            }
            else if ("Value" == info_node.Name)
            {
              reg_achive_data.value = info_node.InnerText;
            }
          }
          ret.achievement_data.Add(regist_no, reg_achive_data);
        }
      }
    }

    // レベルデータの取得
    XmlNodeList lv_parent_node_list = xml_doc.GetElementsByTagName("Status");
    // Each Status element describes one level: Lv becomes the key into pet_lv_data and the other
    // children fill a CharaXmlLvStatusData, including the dice skills listed for that level.
    foreach (XmlNode parent_node in lv_parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;

      // now_lv starts at 0, so a Status without Lv is stored as level 0, and two Status elements
      // with the same Lv make Add throw.
      int now_lv = 0;
      CharaXmlLvStatusData now_status = new CharaXmlLvStatusData();
      foreach (XmlNode info_node in child_node_list)
      {
        // 現在のレベル
        if ("Lv" == info_node.Name)
        {
          now_lv = int.Parse(info_node.InnerText);
        }
        // HP
        else if ("HP" == info_node.Name)
        {
          now_status.HP = int.Parse(info_node.InnerText);
        }
        // 攻撃力
        else if ("Power" == info_node.Name)
        {
          now_status.Power = int.Parse(info_node.InnerText);
        }
        // 防御力
        else if ("Defense" == info_node.Name)
        {
          now_status.Defense = int.Parse(info_node.InnerText);
        }
        // 体力
        else if ("Food" == info_node.Name)
        {
          now_status.Food = int.Parse(info_node.InnerText);
        }
        // エネミー発見値
        else if ("Ex" == info_node.Name)
        {
          now_status.Ex = int.Parse(info_node.InnerText);
        }
        // 移動スキル
        else if ("MoveDiceKind" == info_node.Name)
        {
          // A move skill number is the code GetDiceKindInString returns for Kind plus the SkillLv
          // value: if Kind maps to code K and SkillLv is 2, skill_no is K + 2; an unknown Kind
          // contributes -1, so SkillLv 3 alone gives 2.
          int skill_no = 0;
          DiceSkillData regist_skill_data = new DiceSkillData();
          regist_skill_data.skill_kind = define.DICE_KIND_ADVENTURE_1;

          XmlNodeList skill_list = info_node.ChildNodes;
          foreach (XmlNode skill_node in skill_list)
          {
            if ("Kind" == skill_node.Name)
            {
              skill_no += GetDiceKindInString(define.DICE_KIND_ADVENTURE_1, skill_node.InnerText);
            }
            else if ("SkillLv" == skill_node.Name)
            {
              skill_no += int.Parse(skill_node.InnerText);
            }
          }
          regist_skill_data.skill_no = skill_no;
          // Keys come from the current Count, so the skills of one level are numbered 0, 1, 2 in
          // the order they appear, shared across all three skill kinds.
          now_status.get_skill_data.Add(now_status.get_skill_data.Count, regist_skill_data);
        }
        // 戦闘スキル１
        else if ("BattleDice1Kind" == info_node.Name)
        {
          // Battle skill 1 is summed the same way as the move skill but looks up Kind in the
          // battle 1 name table.
          int skill_no = 0;
          DiceSkillData regist_skill_data = new DiceSkillData();
          regist_skill_data.skill_kind = define.DICE_KIND_BATTLE_1;

          XmlNodeList skill_list = info_node.ChildNodes;
          foreach (XmlNode skill_node in skill_list)
          {
            if ("Kind" == skill_node.Name)
            {
              skill_no += GetDiceKindInString(define.DICE_KIND_BATTLE_1, skill_node.InnerText);
            }
            else if ("SkillLv" == skill_node.Name)
            {
              skill_no += int.Parse(skill_node.InnerText);
            }
          }
          regist_skill_data.skill_no = skill_no;
          now_status.get_skill_data.Add(now_status.get_skill_data.Count, regist_skill_data);
        }
        // 戦闘スキル２
        else if ("BattleDice2Kind" == info_node.Name)
        {
          // BattleDice2Kind is read from the element's own text, not from Kind and SkillLv
          // children, so this number has no level part and is -1 when the text is not recognised.
          int skill_no = GetDiceKindInString(define.DICE_KIND_BATTLE_2, info_node.InnerText);
          DiceSkillData regist_skill_data = new DiceSkillData();
          regist_skill_data.skill_kind = define.DICE_KIND_BATTLE_2;
          regist_skill_data.skill_no = skill_no;
          now_status.get_skill_data.Add(now_status.get_skill_data.Count, regist_skill_data);
        }
      }
      // The level entry is added only after all its children are read, so every skill collected
      // above is attached to it.
      ret.pet_lv_data.Add(now_lv, now_status);
    }

    // 初期スキルの取得
    XmlNodeList skill_parent_node_list = xml_doc.GetElementsByTagName("InitSkill");
    // InitSkill holds the starting skills; unlike Status, each kind goes into its own dictionary
    // with 1-based keys (Count + 1), so the first move skill is key 1 and the second key 2.
    foreach (XmlNode parent_node in skill_parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;

      foreach (XmlNode info_node in child_node_list)
      {
        // 移動スキル
        if ("MoveDiceKind" == info_node.Name)
        {
          // Same sum as in Status: the code for Kind plus SkillLv, with -1 contributed by an
          // unrecognised Kind.
          int skill_no = 0;

          XmlNodeList skill_list = info_node.ChildNodes;
          foreach (XmlNode skill_node in skill_list)
          {
            if ("Kind" == skill_node.Name)
            {
              skill_no += GetDiceKindInString(define.DICE_KIND_ADVENTURE_1, skill_node.InnerText);
            }
            else if ("SkillLv" == skill_node.Name)
            {
              skill_no += int.Parse(skill_node.InnerText);
            }
          }
          ret.init_move_skill.Add(ret.init_move_skill.Count + 1, skill_no);
        }
        // 戦闘スキル１
        else if ("BattleDice1Kind" == info_node.Name)
        {
          int skill_no = 0;
        
          XmlNodeList skill_list = info_node.ChildNodes;
          foreach (XmlNode skill_node in skill_list)
          {
            if ("Kind" == skill_node.Name)
            {
              skill_no += GetDiceKindInString(define.DICE_KIND_BATTLE_1, skill_node.InnerText);
            }
            else if ("SkillLv" == skill_node.Name)
            {
              skill_no += int.Parse(skill_node.InnerText);
            }
          }
          // Appended to init_battle1_skill under the next 1-based key, numbered independently of
          // the move and battle 2 dictionaries.
          ret.init_battle1_skill.Add(ret.init_battle1_skill.Count + 1, skill_no);
        }
        // 戦闘スキル２
        else if ("BattleDice2Kind" == info_node.Name)
        {
          // As in Status, battle 2 uses the element's whole text and carries no level part.
          int skill_no = GetDiceKindInString(define.DICE_KIND_BATTLE_2, info_node.InnerText);
          ret.init_battle2_skill.Add(ret.init_battle2_skill.Count + 1, skill_no);
        }
      }
    }

    return ret;
  }
  // エネミーステータスリード
  public static Dictionary<int, BattleEnemyStatusData> CreteEnemyStatusData(string xml_data)
  {
    // Builds enemy data keyed by No from every Enemy element; each enemy may carry several Field
    // blocks, each holding stats for one field and stored by its field number text.
    Dictionary<int, BattleEnemyStatusData> ret = new Dictionary<int, BattleEnemyStatusData>();
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_data);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Enemy");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;

      // データ登録に使うもの
      int regist_no = 0;
      // A fresh BattleEnemyStatusData is made per Enemy, so Field blocks never leak from one enemy
      // to the next.
      BattleEnemyStatusData regist_data = new BattleEnemyStatusData();
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // 番号
        if ("No" == child_node.Name) 
        {
          // Unlike ReadMapTileData, an Enemy without No is still registered, under key 0, and a
          // repeated No throws ArgumentException when the enemy is added after its children are
          // read.
          regist_no = int.Parse(child_node.InnerText);
        }
        // 名前
        else if ("Name" == child_node.Name) 
        {
          regist_data.Name = child_node.InnerText;
        }
        // 属性
        else if ("Attribute" == child_node.Name) 
        {
          regist_data.Attribute = int.Parse(child_node.InnerText);
        }
        // 説明
        else if ("Discription" == child_node.Name) 
        {
          regist_data.discription = child_node.InnerText;
        }
        // ボス判定
        else if ("Boss" == child_node.Name) 
        {
          // bool.Parse accepts True or False in any letter case, ignoring surrounding white space,
          // and throws FormatException for other text such as 1 or yes.
          regist_data.boss = bool.Parse(child_node.InnerText);
        }
        // フィールドエネミー
        else if ("Field" == child_node.Name) 
        {
          XmlNodeList filed_data = child_node.ChildNodes;
          // Each Field gets its own FiledEnemyData; the field number stays a string key, so 01 and
          // 1 are different fields.
          FiledEnemyData regist_filed_data = new FiledEnemyData();
          string regist_field_name = string.Empty;

          foreach (XmlNode status_node in filed_data)
          {
            // フィールド番号
            if ("No" == status_node.Name)
            {
              regist_field_name = status_node.InnerText;
            }
            // HP
            else if ("HP" == status_node.Name)
            {
              regist_filed_data.MaxHP = int.Parse(status_node.InnerText);
            }
            // 攻撃力
            else if ("Power" == status_node.Name)
            {
              regist_filed_data.Power = int.Parse(status_node.InnerText);
            }
            // 防御力
            else if ("Defense" == status_node.Name)
            {
              regist_filed_data.Defense = int.Parse(status_node.InnerText);
            }
            // 出現率
            else if ("rate" == status_node.Name)
            {
              // Element names are compared case-sensitively, so the file must spell this one rate
              // in lowercase while the others start with a capital.
              regist_filed_data.Rate = int.Parse(status_node.InnerText);
            }
            // 依頼ランク
            else if ("Rank" == status_node.Name)
            {
              regist_filed_data.Rank = int.Parse(status_node.InnerText);
            }
            // エネミー発見値
            else if ("Ex" == status_node.Name)
            {
              regist_filed_data.Ex = int.Parse(status_node.InnerText);
            }
          }

          // A Field without No, or with empty No, is dropped; for a repeated field number the
          // first block is kept and later ones are only written to the Unity log, so they never
          // throw.
          if (string.Empty != regist_field_name)
          {
            if(!regist_data.filed_enemy_status.ContainsKey(regist_field_name))
            {
              regist_data.filed_enemy_status.Add(regist_field_name, regist_filed_data);
            }
            else
            {
              Debug.Log("error..." + regist_no + "no:" + regist_field_name);
            }
          }
        }
      }

      // ディスクショナリに登録
      ret.Add(regist_no, regist_data);
    }

    return ret;
  }

  // 災害文章読み込み
  public static Dictionary<int, string> ReadDisasterText()
  {
    // ディスクショナリ格納領域
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/" + define.XML_TEXT_MESSAGE);
    
    // Reads the Disaster section of the shared message file named by define.XML_TEXT_MESSAGE; key
    // 1 holds the Title and key 2 the Content.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Disaster");
    
    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // タイトル
        if ("Title" == child_node.Name) 
        {
          // The fixed keys allow one Title and one Content across all Disaster elements in the
          // file; a second one makes Add throw ArgumentException.
          ret.Add(1, child_node.InnerText);
        }
        // 本文
        else if ("Content" == child_node.Name)
        {
          // A Disaster section without Content leaves key 2 absent, so callers indexing ret[2]
          // would get KeyNotFoundException.
          ret.Add(2, child_node.InnerText);
        }
      }
    }
    
    return ret;
  }

  // イベント文章読み込み
  public static Dictionary<int, string> ReadEventText()
  {
    // ディスクショナリ格納領域
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/" + define.XML_TEXT_MESSAGE);
    
    // Same layout as ReadDisasterText for the Event section of the same message file: 1 is the
    // title, 2 the body, and repeats throw.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Event");
    
    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // タイトル
        if ("Title" == child_node.Name) 
        {
          ret.Add(1, child_node.InnerText);
        }
        // 本文
        else if ("Content" == child_node.Name)
        {
          ret.Add(2, child_node.InnerText);
        }
      }
    }
    
    return ret;
  }

  // エネミー発見文章読み込み
  public static Dictionary<int, string> ReadEnemyDiscoverySkillText()
  {
    // ディスクショナリ格納領域
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/" + define.XML_TEXT_MESSAGE);
    
    // The tag is looked up exactly as spelled, EnmeyDiscoverySkill; keys 1 and 2 again hold title
    // and body.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("EnmeyDiscoverySkill");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // タイトル
        if ("Title" == child_node.Name) 
        {
          ret.Add(1, child_node.InnerText);
        }
        // 本文
        else if ("Content" == child_node.Name)
        {
          ret.Add(2, child_node.InnerText);
        }
      }
    }

    return ret;
  }

  // アイテムデータリード
  public static Dictionary<int, FieldItemData> CreateItemData(string xml_data)
  {
    // Builds field items keyed by No plus define.ITEM_KIND_FIELD_ITEM, each with per-field
    // appearance settings nested inside it.
    Dictionary<int, FieldItemData> ret = new Dictionary<int, FieldItemData>();
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_data);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Item");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;

      // データ登録に使うもの
      int regist_no = 0;
      FieldItemData regist_data = new FieldItemData();
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // 番号
        if ("No" == child_node.Name) 
        {
          regist_no = int.Parse(child_node.InnerText);
          // No 3 is stored under 3 + ITEM_KIND_FIELD_ITEM; an Item without No is keyed by the
          // offset alone, and a repeated No throws when the item is added.
          regist_no += define.ITEM_KIND_FIELD_ITEM;
        }
        // 名前
        else if ("Name" == child_node.Name) 
        {
          regist_data.Name = child_node.InnerText;
        }
        // フィールドデータ
        else if ("Field" == child_node.Name) 
        {
          XmlNodeList filed_data = child_node.ChildNodes;
          // Per-field settings reuse the FieldItemData type: each Field becomes a nested
          // FieldItemData holding only rate, rank and Ex, stored in the parent's filed_item_data
          // under the field number text.
          FieldItemData regist_filed_data = new FieldItemData();
          string regist_field_name = string.Empty;

          foreach (XmlNode status_node in filed_data)
          {
            // フィールド番号
            if ("No" == status_node.Name)
            {
              regist_field_name = status_node.InnerText;
            }
            // 出現確率
            else if ("rate" == status_node.Name)
            {
              regist_filed_data.rate = int.Parse(status_node.InnerText);
            }
            // 依頼ランク
            else if ("Rank" == status_node.Name)
            {
              regist_filed_data.rank = int.Parse(status_node.InnerText);
            }
            // 拡張データ
            else if ("Ex" == status_node.Name)
            {
              regist_filed_data.Ex = int.Parse(status_node.InnerText);
            }
          }

          if (string.Empty != regist_field_name)
          {
            // Unlike the enemy reader, a repeated field number inside one Item is not checked
            // first and makes Add throw ArgumentException.
            regist_data.filed_item_data.Add(regist_field_name, regist_filed_data);
          }
        }
        // 効果
        else if ("Contents" == child_node.Name) 
        {
          // Contents is kept as raw text, not parsed.
          regist_data.contents = child_node.InnerText;
        }
      }

      // ディスクショナリに登録
      ret.Add(regist_no, regist_data);
    }

    return ret;

  }

  // アニマルデータリード
  public static Dictionary<int, AnimalData> CreteAnimalData(string xml_data)
  {
    // Builds animal entries keyed by No plus define.ITEM_KIND_ANIMAL, the same id ReadMapClearItem
    // produces for an Animal reward with that number.
    Dictionary<int, AnimalData> ret = new Dictionary<int, AnimalData>();
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_data);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Animal");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;

      // データ登録に使うもの
      int regist_no = 0;
      AnimalData regist_data = new AnimalData();
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // 番号
        if ("No" == child_node.Name) 
        {
          regist_no = int.Parse(child_node.InnerText);
          // For example, No 4 is stored under 4 + ITEM_KIND_ANIMAL; an Animal without No is keyed
          // by the offset alone.
          regist_no += define.ITEM_KIND_ANIMAL;
        }
        // 名前
        else if ("Name" == child_node.Name) 
        {
          regist_data.Name = child_node.InnerText;
        }
        // フィールド
        else if ("field" == child_node.Name) 
        {
          // field, rate and Rank are single values here, not per-field blocks as in CreateItemData
          // and CreteEnemyStatusData.
          regist_data.field = child_node.InnerText;
        }
        // 出現確率
        else if ("rate" == child_node.Name) 
        {
          regist_data.rate = int.Parse(child_node.InnerText);
        }
        // 依頼ランク
        else if ("Rank" == child_node.Name) 
        {
          regist_data.rank = int.Parse(child_node.InnerText);
        }
        // 効果
        else if ("Contents" == child_node.Name) 
        {
          regist_data.contents = child_node.InnerText;
        }
        // キャプション
        else if ("Caption" == child_node.Name) 
        {
          regist_data.caption = child_node.InnerText;
        }
        // スキル
        else if ("Skill" == child_node.Name) 
        {
          // Each recognised effect element in Skill adds one entry to skill_effect_data keyed by a
          // define constant; unknown element names are ignored, and the same effect twice in one
          // animal makes Add throw.
          XmlNodeList effect_data = child_node.ChildNodes;
          foreach (XmlNode effect_node in effect_data)
          {
            // スキル名
            if ("SkillName" == effect_node.Name)
            {
              // SkillName, Turn and SkillContent describe the skill itself and are stored on
              // separate fields rather than in skill_effect_data.
              regist_data.skill_name = effect_node.InnerText;
            }
            // 持続ターン
            else if ("Turn" == effect_node.Name)
            {
              regist_data.skill_turn = int.Parse(effect_node.InnerText);
            }
            // スキルコンテント
            else if ("SkillContent" == effect_node.Name)
            {
              regist_data.skill_content = effect_node.InnerText;
            }
            // 移動マス変化
            else if ("MoveChange" == effect_node.Name)
            {
              regist_data.skill_effect_data.Add(define.OWNER_SKILL_MOVE_CHANGE ,int.Parse(effect_node.InnerText));
            }
            // エネミー発見値変化
            else if ("EnmeyChange" == effect_node.Name)
            {
              // The element name EnmeyChange must be spelled this way in the file, because names
              // are compared exactly.
              regist_data.skill_effect_data.Add(define.OWNER_SKILL_ENEMYDISCOVERY_CHANGE ,int.Parse(effect_node.InnerText));
            }
            // アイテム発見値変化
            else if ("ItemChange" == effect_node.Name)
            {
              regist_data.skill_effect_data.Add(define.OWNER_SKILL_ITEMDISCOVERY_CHANGE ,int.Parse(effect_node.InnerText));
            }
            // ペットパワー変化
            else if ("PowerChange" == effect_node.Name)
            {
              regist_data.skill_effect_data.Add(define.OWNER_SKILL_POWER_CHANGE ,int.Parse(effect_node.InnerText));
            }
            // ペットディフェンス変化
            else if ("DefenceChange" == effect_node.Name)
            {
              regist_data.skill_effect_data.Add(define.OWNER_SKILL_DEFENCE_CHANGE ,int.Parse(effect_node.InnerText));
            }
            // 目的地の矢印を表示
            else if ("MoveFix" == effect_node.Name)
            {
              regist_data.skill_effect_data.Add(define.OWNER_SKILL_MOVE_FIX ,int.Parse(effect_node.InnerText));
            }
            // エネミー出現率
            else if ("AppearanceEnemy" == effect_node.Name)
            {
              regist_data.skill_effect_data.Add(define.OWNER_SKILL_APPEARANCE_ENEMY ,int.Parse(effect_node.InnerText));
            }
            // 素通りエネミー
            else if ("ThroughEnemy" == effect_node.Name)
            {
              regist_data.skill_effect_data.Add(define.OWNER_SKILL_THROUGH_ENEMY ,int.Parse(effect_node.InnerText));
            }
            // MAPのエネミー誰がどのあたりにいるか表示
            else if ("MiniMapLooking" == effect_node.Name)
            {
              regist_data.skill_effect_data.Add(define.OWNER_SKILL_MINIMAP_LOOKING ,int.Parse(effect_node.InnerText));
            }
            // 災害を防ぐ
            else if ("DisasterGard" == effect_node.Name)
            {
              regist_data.skill_effect_data.Add(define.OWNER_SKILL_DISASTER_GARD ,int.Parse(effect_node.InnerText));
            }
            // 逃走失敗確率
            else if ("BreakAvoidance" == effect_node.Name)
            {
              regist_data.skill_effect_data.Add(define.OWNER_SKILL_BREAK_AVOIDANCE ,int.Parse(effect_node.InnerText));
            }
          }
        }
      }

      // ディスクショナリに登録
      ret.Add(regist_no, regist_data);
    }

    return ret;
  }

  // 進化データリード
  public static Dictionary<int, EvolutionData> CreateEvolutionData(string xml_data)
  {
    // Evolution entries are keyed by No plus define.ITEM_KIND_EVOLUTION, matching the id
    // ReadMapClearItem builds for an Evolution reward; use_pet_id and evolution_pet_id are stored
    // as parsed, without any offset.
    Dictionary<int, EvolutionData> ret = new Dictionary<int, EvolutionData>();
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_data);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Evolution");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;

      // データ登録に使うもの
      int regist_no = 0;
      EvolutionData regist_data = new EvolutionData();
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // 番号
        if ("No" == child_node.Name) 
        {
          regist_no = int.Parse(child_node.InnerText);
          // For example, No 2 is stored under 2 + ITEM_KIND_EVOLUTION; a repeated No throws when
          // the entry is added.
          regist_no += define.ITEM_KIND_EVOLUTION;
        }
        // 名前
        else if ("Name" == child_node.Name) 
        {
          regist_data.Name = child_node.InnerText;
        }
        // フィールド
        else if ("field" == child_node.Name) 
        {
          regist_data.field = child_node.InnerText;
        }
        // 出現確率
        else if ("rate" == child_node.Name) 
        {
          regist_data.rate = int.Parse(child_node.InnerText);
        }
        // 依頼ランク
        else if ("Rank" == child_node.Name) 
        {
          regist_data.rank = int.Parse(child_node.InnerText);
        }
        // 使用するペットのNO
        else if ("UsePetNo" == child_node.Name) 
        {
          regist_data.use_pet_id = int.Parse(child_node.InnerText);
        }
        // 進化結果のペット
        else if ("EvolutionPetNo" == child_node.Name) 
        {
          regist_data.evolution_pet_id = int.Parse(child_node.InnerText);
        }
        // 効果
        else if ("Contents" == child_node.Name) 
        {
          regist_data.contents = child_node.InnerText;
        }
      }

      // ディスクショナリに登録
      ret.Add(regist_no, regist_data);
    }

    return ret;
  }

  // ペットアイテムデータリード
  public static Dictionary<int, CharaItemData> CreateCharaItemData(string xml_data)
  {
    // Pet items are keyed by No plus define.ITEM_KIND_CHARA, the same id a Pet reward gets in
    // ReadMapClearItem; the fields are the flat ones animals have, without a skill block.
    Dictionary<int, CharaItemData> ret = new Dictionary<int, CharaItemData>();
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_data);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Chara");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;

      // データ登録に使うもの
      int regist_no = 0;
      CharaItemData regist_data = new CharaItemData();
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // 番号
        if ("No" == child_node.Name) 
        {
          regist_no = int.Parse(child_node.InnerText);
          // An entry without No is keyed by the offset alone, and two Chara elements with the same
          // No throw ArgumentException.
          regist_no += define.ITEM_KIND_CHARA;
        }
        // 名前
        else if ("Name" == child_node.Name) 
        {
          regist_data.Name = child_node.InnerText;
        }
        // フィールド
        else if ("field" == child_node.Name) 
        {
          regist_data.field = child_node.InnerText;
        }
        // 出現確率
        else if ("rate" == child_node.Name) 
        {
          regist_data.rate = int.Parse(child_node.InnerText);
        }
        // 依頼ランク
        else if ("Rank" == child_node.Name) 
        {
          regist_data.rank = int.Parse(child_node.InnerText);
        }
        // 効果
        else if ("Contents" == child_node.Name) 
        {
          regist_data.contents = child_node.InnerText;
        }
      }

      // ディスクショナリに登録
      ret.Add(regist_no, regist_data);
    }

    return ret;
  }

  // マップデータリード
  public static Dictionary<string, MapInfoData> CreateMapInfoData()
  {
    // Reads Field elements from the Xml/MapData resource into MapInfoData keyed by the No text; No
    // is not parsed, so leading zeros or spaces make different keys.
    Dictionary<string, MapInfoData> ret = new Dictionary<string, MapInfoData>();
    
    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/MapData");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Field");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // No
      string no = string.Empty;
      // A Field without No is stored under string.Empty, and a repeated No throws
      // ArgumentException.
      MapInfoData map_info = new MapInfoData();

      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // No
        if ("No" == child_node.Name) 
        {
          no = child_node.InnerText;
        }
        // 解放に必要なエリアNO
        else if ("ReleaseNo" == child_node.Name)
        {
          // ReleaseNo and the other numeric children go through int.Parse; absent ones keep
          // MapInfoData's defaults.
          map_info.ReleaseNo = int.Parse(child_node.InnerText);
        }
        // タイトル
        else if ("Title" == child_node.Name) 
        {
          map_info.Title = child_node.InnerText;
        }
        // リミットターン
        else if ("LimitTurn" == child_node.Name) 
        {
          map_info.LimitTurn = int.Parse(child_node.InnerText);
        }
        // 必要食料
        else if("NeedFood" == child_node.Name)
        {
          map_info.NeedFood = int.Parse(child_node.InnerText);
        }
      }

      ret.Add(no, map_info);
    }
    
    return ret;
  }

  // マップ名取得
  public static Dictionary<int, string> CreateMapName()
  {
    // Reads the MapInfo section of the same MapData file into map number to name; a missing or
    // zero No is skipped, and a missing Content leaves the name empty.
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/MapData");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("MapInfo");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // No
      int no = 0;
      string map_name = string.Empty;

      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        if ("No" == child_node.Name)
        {
          no = int.Parse(child_node.InnerText);
        }
        else if ("Content" == child_node.Name)
        {
          map_name = child_node.InnerText;
        }
      }

      if (no != 0)
      {
        ret.Add(no, map_name);
      }
    }
    
    return ret;
  }

  // フィールド名取得
  public static Dictionary<int, string> CreateFieldName()
  {
    // Reads the FieldInfo section of MapData into field number to name, using the same skip rule
    // for a zero or missing No.
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/MapData");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("FieldInfo");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // No
      int no = 0;
      string field_name = string.Empty;

      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        if ("No" == child_node.Name)
        {
          no = int.Parse(child_node.InnerText);
        }
        else if ("Content" == child_node.Name)
        {
          field_name = child_node.InnerText;
        }
      }

      if (no != 0)
      {
        // Two FieldInfo elements with the same nonzero No make Add throw ArgumentException.
        ret.Add(no, field_name);
      }
    }
    
    return ret;
  }

  // アイテム発見文章読み込み
  public static Dictionary<int, string> ReadItemDiscoverySkillText()
  {
    // ディスクショナリ格納領域
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/" + define.XML_TEXT_MESSAGE);
    
    // Only Title is read from ItemDiscoverySkill, under key 1; there is no key 2 in this result,
    // unlike the disaster and event readers.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("ItemDiscoverySkill");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // タイトル
        if ("Title" == child_node.Name) 
        {
          ret.Add(1, child_node.InnerText);
        }
      }
    }

    return ret;
  }

  // スキル詳細のあれ
  public static Dictionary<int, string> ReadOwnerSkillText()
  {
    // ディスクショナリ格納領域
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/" + define.XML_TEXT_MESSAGE);
    
    // Reads only the Title of the OwnerSkill section into key 1; a second Title anywhere under
    // OwnerSkill makes Add throw.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("OwnerSkill");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // タイトル
        if ("Title" == child_node.Name) 
        {
          ret.Add(1, child_node.InnerText);
        }
      }
    }

    return ret;
  }

  // スキル詳細のあれその2
  public static Dictionary<int, string> ReadOwnerSkillRefrectText()
  {
    // ディスクショナリ格納領域
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/" + define.XML_TEXT_MESSAGE);
    
    // Reads the Title of the OwnerSkillRefrect section, tag spelled as it stands, into key 1.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("OwnerSkillRefrect");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // タイトル
        if ("Title" == child_node.Name) 
        {
          ret.Add(1, child_node.InnerText);
        }
      }
    }

    return ret;
  }

  // チュートリアル専用の文章読み込みその1
  public static Dictionary<int,string> ReadTutorialFirstData()
  {
    // Collects the Text children of SignupBefore from Xml/Tutorial in file order, keyed 0, 1, 2 by
    // the current Count, so the result can be walked by index like a list.
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Tutorial");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("SignupBefore");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // テキスト
        if ("Text" == child_node.Name) 
        {
          ret.Add(ret.Count , child_node.InnerText);
        }
      }
    }

    return ret;
  }

  // チュートリアル専用の文章読み込みその2
  public static Dictionary<int,string> ReadTutorialSecondData()
  {
    // Same 0-based sequence for the UserIDAdd section; a missing section gives an empty
    // dictionary.
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Tutorial");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("UserIDAdd");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // テキスト
        if ("Text" == child_node.Name) 
        {
          ret.Add(ret.Count , child_node.InnerText);
        }
      }
    }

    return ret;
  }

  // チュートリアル専用の文章読み込みその3
  public static Dictionary<int,string> ReadTutorialMypageData()
  {
    // Reads the MyPage section; each Sprite element inserts the literal string Sprite at its
    // position, so Text, Sprite, Text gives 0 first text, 1 Sprite, 2 second text.
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Tutorial");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("MyPage");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // テキスト
        if ("Text" == child_node.Name) 
        {
          ret.Add(ret.Count , child_node.InnerText);
        }
        else if ("Sprite" == child_node.Name)
        {
          ret.Add(ret.Count , "Sprite");
        }
      }
    }
    return ret;
  }

  // チュートリアル専用の文章読み込みその4
  public static Dictionary<int,string> ReadTutorialSelectAdventureData()
  {
    // Reads SelectAdventure with the same Text and Sprite sequencing as ReadTutorialMypageData.
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Tutorial");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("SelectAdventure");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // テキスト
        if ("Text" == child_node.Name) 
        {
          ret.Add(ret.Count , child_node.InnerText);
        }
        else if ("Sprite" == child_node.Name)
        {
          ret.Add(ret.Count , "Sprite");
        }
      }
    }
    return ret;
  }

  // チュートリアル専用の文章読み込みその5
  public static Dictionary<int,string> ReadTutorialAdventureData(int no)
  {
    // The section name is built from no, so no 2 reads Adventure_2; a number with no matching
    // section gives an empty dictionary.
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Tutorial");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Adventure_" + no.ToString());

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // テキスト
        if ("Text" == child_node.Name) 
        {
          ret.Add(ret.Count , child_node.InnerText);
        }
        else if ("Sprite" == child_node.Name)
        {
          ret.Add(ret.Count , "Sprite");
        }
      }
    }

    return ret;
  }

  // チュートリアル専用の文章読み込み（進化）
  public static Dictionary<int,string> ReadTutorialEvolutionData(int no)
  {
    // Reads Evolution_ followed by no, with the same Text and Sprite sequence and 0-based keys.
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Tutorial");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Evolution_" + no.ToString());

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // テキスト
        if ("Text" == child_node.Name) 
        {
          ret.Add(ret.Count , child_node.InnerText);
        }
        else if ("Sprite" == child_node.Name)
        {
          ret.Add(ret.Count , "Sprite");
        }
      }
    }

    return ret;
  }

  // Tipsのリード
  public static Dictionary<int,string> ReadTipsData(int scene)
  {
    // Reads Scene_ followed by the scene number; besides Sprite, the markers Battle, Growth,
    // Evolution and Achievement are inserted as literal strings at their positions in the same
    // 0-based sequence.
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Tutorial");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Scene_" + scene.ToString());

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // テキスト
        if ("Text" == child_node.Name) 
        {
          ret.Add(ret.Count , child_node.InnerText);
        }
        else if ("Sprite" == child_node.Name)
        {
          ret.Add(ret.Count , "Sprite");
        }
        else if ("Battle" == child_node.Name)
        {
          ret.Add(ret.Count , "Battle");
        }
        else if ("Growth" == child_node.Name)
        {
          ret.Add(ret.Count , "Growth");
        }
        else if ("Evolution" == child_node.Name)
        {
          ret.Add(ret.Count , "Evolution");
        }
        else if ("Achievement" == child_node.Name)
        {
          ret.Add(ret.Count , "Achievement");
        }
      }
    }

    return ret;
  }
  
  // 完了文章読み込み
  public static Dictionary<int,string> ReadCompleteTextData()
  {
    // Reads CompleteText with the Text and Sprite sequencing used by the tutorial readers.
    Dictionary<int, string> ret = new Dictionary<int, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Tutorial");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("CompleteText");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // テキスト
        if ("Text" == child_node.Name) 
        {
          ret.Add(ret.Count , child_node.InnerText);
        }
        else if ("Sprite" == child_node.Name)
        {
          ret.Add(ret.Count , "Sprite");
        }
      }
    }
    return ret;
  }

  // シーンのヘッドメッセージ読み込み
  public static string ReadHeadMessage(int scene)
  {
    // Picks one tag per scene constant from define and returns the first Text found under it in
    // Xml/HeadMessage; string.Empty is returned when the scene is not listed or has no Text.
    string ret = string.Empty;

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/HeadMessage");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // Stays null for a scene value none of the branches match, and the null check below then turns
    // that into the empty result.
    XmlNodeList parent_node_list = null;
    if (define.SCENE_PET_MAIN == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("PetMain");
    }
    else if (define.SCENE_OWNER_MAIN == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("OwnerMain");
    }
    else if (define.SCENE_FARM == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("Farm");
    }
    else if (define.SCENE_ANIMAL == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("Animal");
    }
    else if (define.SCENE_ADVENTURE_SELECT == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("SelectAdventure");
    }
    else if (define.SCENE_ADVENTURE_SELECT_EVENT == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("SelectAdventure_Event");
    }
    else if (define.SCENE_ADVENTURE_SELECT_FRIEND == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("SelectAdventure_Friend");
    }
    else if (define.SCENE_ADVENTURE_SELECT_USER == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("SelectAdventure_User");
    }
    else if (define.SCENE_PETDETAIL_MOVE == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("PetDetail_Move");
    }
    else if (define.SCENE_PETDETAIL_BATTLE == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("PetDetail_Battle");
    }
    else if (define.SCENE_PETDETAIL_GROWTH == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("PetDetail_Growth");
    }
    else if (define.SCENE_PETDETAIL_EVOLUTION == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("PetDetail_Evolution");
    }
    else if (define.SCENE_PETDETAIL_ACHIEVEMENT == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("PetDetail_Achievement");
    }
    else if (define.SCENE_CASTLE_PET == scene)
    {
      // The tag names Castel_Pet and Castel_Enemy must be spelled this way in HeadMessage for
      // these scenes to find text.
      parent_node_list = xml_doc.GetElementsByTagName("Castel_Pet");
    }
    else if (define.SCENE_CASTLE_ENEMY == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("Castel_Enemy");
    }
    else if (define.SCENE_FRIEND_LIST == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("Friend_List");
    }
    else if (define.SCENE_FRIEND_SEACH == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("Friend_Seach");
    }
    else if (define.SCENE_FRIEND_REQUEST == scene)
    {
      parent_node_list = xml_doc.GetElementsByTagName("Friend_Request");
    }

    if (null != parent_node_list)
    {
      // 親ノードの取得
      foreach (XmlNode parent_node in parent_node_list) 
      {
        XmlNodeList child_node_list  = parent_node.ChildNodes;
        
        // 子ノード情報取得
        foreach (XmlNode child_node in child_node_list) 
        {
          // 本文
          if ("Text" == child_node.Name) 
          {
            // Returning here means only the first Text of the first matching element is ever used.
            return child_node.InnerText;
          }
        }
      }
    }
    return ret;
  }

  // ヘルプファイルの読み込み
  public static Dictionary<string, string> ReadHelpData()
  {
    // Maps each Help element's Title to its Content; a Help without Title is keyed by
    // string.Empty, and two with the same title throw ArgumentException.
    Dictionary<string, string> ret = new Dictionary<string, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Help");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Help");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      string reg_title = string.Empty;
      string reg_contents = string.Empty;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // タイトル
        if ("Title" == child_node.Name) 
        {
          reg_title = child_node.InnerText;
        }
        // 本文
        else if ("Content" == child_node.Name) 
        {
          reg_contents = child_node.InnerText;
        }
      }
      ret.Add(reg_title, reg_contents);
    }

    return ret;
  }

  // 移動スキル情報取得
  public static Dictionary<string, SkillData> ReadMoveSkillDetailData()
  {
    // Reads MoveDiceKind entries from Xml/Skill, keyed by the raw Kind text rather than the
    // numeric code GetDiceKindInString produces; entries without Kind are skipped and repeated
    // Kinds throw.
    Dictionary<string, SkillData> ret = new Dictionary<string, SkillData>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Skill");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("MoveDiceKind");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      string kind = string.Empty;
      SkillData skill_data = new SkillData();
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // 種類
        if ("Kind" == child_node.Name) 
        {
          kind = child_node.InnerText;
        }
        // スキル名
        else if ("SkillName" == child_node.Name) 
        {
          skill_data.name = child_node.InnerText;
        }
        // キャプション
        else if ("Caption" == child_node.Name) 
        {
          skill_data.caption = child_node.InnerText;
        }
      }
      if (string.Empty != kind)
      {
        ret.Add(kind, skill_data);
      }
    }

    return ret;
  }

  // 戦闘スキル１情報取得
  public static Dictionary<string, SkillData> ReadBattleDice1SkillDetailData()
  {
    // Same reading of BattleDice1Kind entries in Xml/Skill, keyed by raw Kind text.
    Dictionary<string, SkillData> ret = new Dictionary<string, SkillData>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Skill");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("BattleDice1Kind");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      string kind = string.Empty;
      SkillData skill_data = new SkillData();
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // 種類
        if ("Kind" == child_node.Name) 
        {
          kind = child_node.InnerText;
        }
        // スキル名
        else if ("SkillName" == child_node.Name) 
        {
          skill_data.name = child_node.InnerText;
        }
        // キャプション
        else if ("Caption" == child_node.Name) 
        {
          skill_data.caption = child_node.InnerText;
        }
      }
      if (string.Empty != kind)
      {
        ret.Add(kind, skill_data);
      }
    }

    return ret;
  }

  // 戦闘スキル２情報取得
  public static Dictionary<string, SkillData> ReadBattleDice2SkillDetailData()
  {
    // Same reading for BattleDice2Kind entries in Xml/Skill.
    Dictionary<string, SkillData> ret = new Dictionary<string, SkillData>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Skill");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("BattleDice2Kind");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      string kind = string.Empty;
      SkillData skill_data = new SkillData();
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // 種類
        if ("Kind" == child_node.Name) 
        {
          kind = child_node.InnerText;
        }
        // スキル名
        else if ("SkillName" == child_node.Name) 
        {
          skill_data.name = child_node.InnerText;
        }
        // キャプション
        else if ("Caption" == child_node.Name) 
        {
          skill_data.caption = child_node.InnerText;
        }
      }
      if (string.Empty != kind)
      {
        ret.Add(kind, skill_data);
      }
    }

    return ret;
  }

  // クレッジットのリード
  public static Dictionary<string, string> ReadCreditData()
  {
    // Maps Title to Content from Xml/Credit; untitled entries are skipped, and Dictionary does not
    // guarantee enumeration order, so iterating the result need not follow file order.
    Dictionary<string, string> ret = new Dictionary<string, string>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Credit");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Credit");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      string title = string.Empty;
      string contents = string.Empty;
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // タイトル
        if ("Title" == child_node.Name) 
        {
          title = child_node.InnerText;
        }
        // 本文
        else if ("Content" == child_node.Name) 
        {
          contents = child_node.InnerText;
        }
      }
      if (string.Empty != title)
      {
        ret.Add(title, contents);
      }
    }

    return ret;
  }

  // フレンドデータリード
  public static Dictionary<string, FriendMapInfoData> CreateFriendMapInfoData()
  {
    // Reads FriendField elements of Xml/MapData; No is used twice, as the string key and, parsed,
    // as pet_kind, so a non-numeric No throws FormatException.
    Dictionary<string, FriendMapInfoData> ret = new Dictionary<string, FriendMapInfoData>();
    
    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/MapData");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("FriendField");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      // No
      string no = string.Empty;
      // A FriendField without No keeps the string.Empty key and the default pet_kind, and a
      // repeated No throws when added.
      FriendMapInfoData map_info = new FriendMapInfoData();

      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // No（ペット種類）
        if ("No" == child_node.Name) 
        {
          no = child_node.InnerText;
          map_info.pet_kind = int.Parse(child_node.InnerText);
        }
        // 場所種類
        else if ("Place_kind" == child_node.Name)
        {
          map_info.place_kind = int.Parse(child_node.InnerText);
        }
        // タイトル
        else if ("Title" == child_node.Name) 
        {
          map_info.Title = child_node.InnerText;
        }
        // リミットターン
        else if ("LimitTurn" == child_node.Name) 
        {
          map_info.LimitTurn = int.Parse(child_node.InnerText);
        }
        // 必要食料
        else if("NeedFood" == child_node.Name)
        {
          map_info.NeedFood = int.Parse(child_node.InnerText);
        }
      }

      ret.Add(no, map_info);
    }
    
    return ret;
  }
  // 災害データの読み込み
  public static Dictionary<string, DisasterData> CreteDisasterData()
  {
    // Reads Xml/Disaster into DisasterData keyed by the No text; the effect comes from which of
    // MoveChange, OneturnBreak or Enemy is present, not from its text.
    Dictionary<string, DisasterData> ret = new Dictionary<string, DisasterData>();

    // ファイル読み込み
    TextAsset textAsset = (TextAsset)Resources.Load("Xml/Disaster");
    
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(textAsset.text);

    // 親ノードの取得
    XmlNodeList parent_node_list = xml_doc.GetElementsByTagName("Disaster");

    // 親ノードごとに子ノードを取得する
    foreach (XmlNode parent_node in parent_node_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      string no = string.Empty;
      DisasterData data = new DisasterData();
      
      // 子ノード情報取得
      foreach (XmlNode child_node in child_node_list) 
      {
        // No
        if ("No" == child_node.Name) 
        {
          no = child_node.InnerText;
        }
        // 移動マス変化
        else if ("MoveChange" == child_node.Name) 
        {
          // If several effect elements are present the last one read wins; with none, effect keeps
          // DisasterData's default.
          data.effect = define.DISASTER_MOVE_CHANGE;
        }
        // 一回休み
        else if ("OneturnBreak" == child_node.Name) 
        {
          data.effect = define.DISASTER_ONE_TURN_BREAK;
        }
        // エネミー
        else if ("Enemy" == child_node.Name) 
        {
          data.effect = define.DISASTER_ENEMY;
        }
        // 効果値
        else if("Value" == child_node.Name)
        {
          // Value and Probability are parsed as integers; spelling probabillity follows the field
          // as declared.
          data.value = int.Parse(child_node.InnerText);
        }
        // 確率
        else if("Probability" == child_node.Name)
        {
          data.probabillity = int.Parse(child_node.InnerText);
        }
      }
      ret.Add(no, data);
    }

    return ret;
  }
  // ガチャデータの読み込み
  public static GatyaXMLData CreteGatyaData(string xml_data)
  {
    // Parses three gacha tables from the given XML text into one GatyaXMLData: PayGatya fills
    // pay_mana and pay_data, FreePet fills pet_data and FreeFood fills food_data, each table
    // mapping No to Rate.
    XmlDocument xml_doc = new XmlDocument();
    xml_doc.LoadXml(xml_data);
    GatyaXMLData ret = new GatyaXMLData();

    // 有料ガチャ
    XmlNodeList pay_gatya_list = xml_doc.GetElementsByTagName("PayGatya");
    foreach (XmlNode parent_node in pay_gatya_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      foreach (XmlNode child_node in child_node_list) 
      {
        if ("PayMana" == child_node.Name) 
        {
          // If several PayMana elements exist, the last one read wins.
          ret.pay_mana = int.Parse(child_node.InnerText);
        }
        else if ("Pet" == child_node.Name) 
        {
          XmlNodeList data_node = child_node.ChildNodes;
          // reg_no and reg_rate restart at 0 for every Pet; an entry without No is skipped, while
          // one without Rate is kept with rate 0.
          int reg_no = 0;
          int reg_rate = 0;
          
          foreach (XmlNode data in data_node) 
          {
            if ("No" == data.Name) 
            {
              reg_no = int.Parse(data.InnerText);
            }
            else if ("Rate" == data.Name) 
            {
              reg_rate = int.Parse(data.InnerText);
            }
          }

          if (0 != reg_no)
          {
            // A repeated No in the same table throws ArgumentException; the same No may still
            // appear in different tables.
            ret.pay_data.Add(reg_no, reg_rate);
          }
        }
      }
    }

    // 無料ガチャ
    XmlNodeList free_gatya_list = xml_doc.GetElementsByTagName("FreePet");
    // Under FreePet only Pet children count, in the same No and Rate form as the paid table.
    foreach (XmlNode parent_node in free_gatya_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      foreach (XmlNode child_node in child_node_list) 
      {
        if ("Pet" == child_node.Name) 
        {
          XmlNodeList data_node = child_node.ChildNodes;
          int reg_no = 0;
          int reg_rate = 0;
          
          foreach (XmlNode data in data_node) 
          {
            if ("No" == data.Name) 
            {
              reg_no = int.Parse(data.InnerText);
            }
            else if ("Rate" == data.Name) 
            {
              reg_rate = int.Parse(data.InnerText);
            }
          }

          if (0 != reg_no)
          {
            ret.pet_data.Add(reg_no, reg_rate);
          }
        }
      }
    }

    // 無料肉ガチャ
    XmlNodeList free_food_list = xml_doc.GetElementsByTagName("FreeFood");
    // Under FreeFood only Food children count; their numbers go to food_data.
    foreach (XmlNode parent_node in free_food_list) 
    {
      XmlNodeList child_node_list  = parent_node.ChildNodes;
      
      foreach (XmlNode child_node in child_node_list) 
      {
        if ("Food" == child_node.Name) 
        {
          XmlNodeList data_node = child_node.ChildNodes;
          int reg_no = 0;
          int reg_rate = 0;
          
          foreach (XmlNode data in data_node) 
          {
            if ("No" == data.Name) 
            {
              reg_no = int.Parse(data.InnerText);
            }
            else if ("Rate" == data.Name) 
            {
              reg_rate = int.Parse(data.InnerText);
            }
          }

          if (0 != reg_no)
          {
            ret.food_data.Add(reg_no, reg_rate);
          }
        }
      }
    }

    return ret;
  }


  // サイコロのタイプに展開出来る文字がないかの判定
  private static int GetDiceKindInString(int dice_kind, string str)
  {
    // 冒険１
    if (define.DICE_KIND_ADVENTURE_1 == dice_kind)
    {
      // Dice names from the XML are matched with ordinal, case-sensitive string.Equals against the
      // names in define, returning the code for the given dice kind.
      if (define.XML_DICE_MOVE.Equals(str))
      {
        return define.FIELD_SKILL_MOVE;
      }
      else if (define.XML_DICE_ITEM.Equals(str))
      {
        return define.FIELD_SKILL_ITEM;
      }
      else if (define.XML_DICE_ENEMY.Equals(str))
      {
        return define.FIELD_SKILL_ENEMY;
      }
    }
    // 戦闘１
    else if (define.DICE_KIND_BATTLE_1 == dice_kind)
    {
      // The same name can map to different codes by dice kind: XML_DICE_NORMAL is tested for both
      // battle kinds and returns a different define constant for each.
      if (define.XML_DICE_NORMAL.Equals(str))
      {
        return define.BATTLE_DICE1_SKILL_NORMAL;
      }
      else if (define.XML_DICE_THUNDER.Equals(str))
      {
        return define.BATTLE_DICE1_SKILL_THUNDER;
      }
      else if (define.XML_DICE_GREEN.Equals(str))
      {
        return define.BATTLE_DICE1_SKILL_GREEN;
      }
      else if (define.XML_DICE_WATER.Equals(str))
      {
        return define.BATTLE_DICE1_SKILL_WATER;
      }
      else if (define.XML_DICE_FIRE.Equals(str))
      {
        return define.BATTLE_DICE1_SKILL_FIRE;
      }
    }
    // 戦闘２
    else if (define.DICE_KIND_BATTLE_2 == dice_kind)
    {
      if (define.XML_DICE_NORMAL.Equals(str))
      {
        return define.BATTLE_DICE2_NORMAL;
      }
      else if (define.XML_DICE_SUKA.Equals(str))
      {
        return define.BATTLE_DICE2_SUKA;
      }
      else if (define.XML_DICE_RECOVER.Equals(str))
      {
        return define.BATTLE_DICE2_RECOVER;
      }
      else if (define.XML_DICE_ABSORB.Equals(str))
      {
        return define.BATTLE_DICE2_ABSORB;
      }
      else if (define.XML_DICE_WHOLE.Equals(str))
      {
        return define.BATTLE_DICE2_WHOLE;
      }
      else if (define.XML_DICE_CONTINUOUS.Equals(str))
      {
        return define.BATTLE_DICE2_CONTINUOUS;
      }
      else if (define.XML_DICE_SPECIAL.Equals(str))
      {
        return define.BATTLE_DICE2_SPECIAL;
      }
    }

    // -1 means an unknown dice kind or name; callers add it like any code, so with SkillLv 4 an
    // unknown name yields 3.
    return -1;
  }
}
