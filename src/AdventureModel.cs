/*
 * Keeps the rules of a tile-board adventure on the shared gamedata, whose mapData maps encoded
 * tile numbers to tile records. At turn 1 the setup methods place enemies, events and disasters.
 * They use CreateRandomTileNo and CheckRandomTileNo, which re-draw until a tile is free. Tile
 * numbers decode into a row and a column, and those give world, minimap and arrow positions.
 * During play the class tracks walk steps from two adventure dice plus owner-skill and disaster
 * bonuses, moves enemies between linked tiles, rolls weighted item finds and rolls disasters from
 * XML tables. SetNextMovingTile must come before SetMovingTile, which commits the move.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdventureModel : CommonModel
{
    /// <summary>
    /// Spawned tile objects, keyed by tile number; SetTileData keeps the first object registered
    /// for a number.
    /// </summary>
    Dictionary<int,GameObject>TileDic = new Dictionary<int, GameObject>();

    /// <summary>
    /// Stored by SetTileCameraPosition and returned unchanged; it is not part of gamedata.
    /// </summary>
    private Vector3 camera_tile_position;
    /// <summary>
    /// Destination staged by SetNextMovingTile; it stays 0 until that is called.
    /// </summary>
    private int next_tile;
    private GameObject PlayCharaObject;
    /// <summary>
    /// Map icon objects by tile number; ClearAllMapIconObject drops the references without
    /// destroying the objects.
    /// </summary>
    private Dictionary<int, GameObject> map_icon_dic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Enemy GameObjects keyed by enemy number, the same number stored in a tile's enemy_no.
    /// </summary>
    private Dictionary<int, GameObject> Enemy_Dic = new Dictionary<int, GameObject>();
    private GameObject Simple_Dice_Result;
    private GameObject moveDiceBtnObject;
    private GameObject battleDiceBtnObject;
    /// <summary>
    /// Zero until SetLimitTurnCount runs, so HasAdventureTurn is false after turn 0 unless a limit
    /// has been set.
    /// </summary>
    private int limit_turn_count;
    /// <summary>
    /// Returned by GetDiceSurfaceNo for each adventure die; this class assigns neither field.
    /// </summary>
    private int dice_surface_1;
    private int dice_surface_2;
    /// <summary>
    /// Bonus values per adventure die, written by SetOwnerskillPlus; they live on this component,
    /// not in gamedata.
    /// </summary>
    private int ownerskill_plus_1;
    private int ownerskill_plus_2;

    public void CreateEnemyData(string xml_data)
    {
        // Placement runs only while turn_count is 0 or 1, so later calls keep the existing board.
        if (1 < gamedata.turn_count)return;
        // The enemy counter is set from the XML even in the tutorial. CreateEnemyTile later
        // increments this counter to number new enemies.
        gamedata.enemy_id_cnt = ReadXml.ReadMapEnemyCount(xml_data);
        // Until the tutorial is cleared, the two enemies (numbers 1 and 2) go on fixed tiles
        // instead of random ones.
        if (!GetTutorialClearFlg())
        {
        

        gamedata.mapData[1106].hasEnemy = true;
        gamedata.mapData[1106].enemy_no = 1;
            gamedata.mapData[1008].hasEnemy = true;
            gamedata.mapData[1008].enemy_no = 2;
        }
        else
        {
            // Enemy numbers run 1 to enemy_id_cnt. Each enemy gets its own free tile, because
            // CheckRandomTileNo rejects tiles that already hold an enemy.
            for (int ii = 1; ii <= gamedata.enemy_id_cnt; ii++)
            {
                int random_tile_no = CreateRandomTileNo();
                int check_tile_no = CheckRandomTileNo(random_tile_no);

                gamedata.mapData[check_tile_no].hasEnemy = true;
                gamedata.mapData[check_tile_no].enemy_no = ii;
            }
        }
    }
    public void CreateBossEnemyData()
    {
        int cnt = 0;
        // Numbers boss enemies BOSS_ENEMY_ID, BOSS_ENEMY_ID+1 and so on. Only goal tiles that the
        // map XML lists as boss tiles are counted, in mapData key order.
        foreach (int tile_no in GetGoalTileNo())
        {

            if (!HasBossTileNo(tile_no)) { continue; }
            gamedata.mapData[tile_no].hasEnemy = true;
            gamedata.mapData[tile_no].enemy_no = define.BOSS_ENEMY_ID+cnt;
            cnt++;
        }
    }
    public bool CreateEnemyTile(int tile_no)
    {
        // The counter goes up first, so each new enemy gets a number one past the last assigned.
        // Example: with 4 placed enemies the new one is 5.
        gamedata.enemy_id_cnt++;

        gamedata.mapData[tile_no].hasEnemy = true;
        gamedata.mapData[tile_no].enemy_no = gamedata.enemy_id_cnt;
        return true;
    }
    /// <summary>
    /// Same turn guard and tutorial split as CreateEnemyData. Events carry only a flag, with no
    /// number.
    /// </summary>
    public void CreateEventData(string xml_data)
    {
        if (1 < gamedata.turn_count) return;
        int event_cnt = ReadXml.ReadMapEventCount(xml_data);
        if (!GetTutorialClearFlg())
        {
        gamedata.mapData[1002].hasEvent = true;
        gamedata.mapData[905].hasEvent = true;
        }
        else
        {
            for (int ii = 1; ii <= event_cnt; ii++)
            {
                int random_tile_no = CreateRandomTileNo();
                int check_tile_no = CheckRandomTileNo(random_tile_no);

                gamedata.mapData[check_tile_no].hasEvent = true;
            }
        }

        
    }

    public void CreateDisasterData(string xml_data)
    {

        // Disasters have no tutorial layout: the XML count is always placed on random free tiles.
        if (1 < gamedata.turn_count) return;

        int disaster_cnt = ReadXml.ReadMapDisasterCount(xml_data);

        for (int ii = 1; ii <= disaster_cnt; ii++)
        {
            int random_tile_no = CreateRandomTileNo();
            int check_tile_no = CheckRandomTileNo(random_tile_no);

            gamedata.mapData[check_tile_no].hasDisaster = true;
        }

    }
    /// <summary>
    /// Re-draws recursively until the tile has no enemy, disaster or event, is not TILE_BASE and is
    /// not a goal tile, then returns it.
    /// </summary>
    public int CheckRandomTileNo(int val)
    {
        if (gamedata.mapData[val].hasEnemy)
        {
            val = CreateRandomTileNo();

            val = CheckRandomTileNo(val);
        }
        else if (gamedata.mapData[val].hasDisaster)
        {
            val = CreateRandomTileNo();

            val = CheckRandomTileNo(val);
        }
        else if (gamedata.mapData[val].hasEvent)
        {
            val = CreateRandomTileNo();

            val = CheckRandomTileNo(val);
        }
        else if (define.TILE_BASE == val)
        {
            val = CreateRandomTileNo();

            val = CheckRandomTileNo(val);
        }
        // The goal check runs even after an earlier branch re-drew. The recursive result is
        // therefore checked against the goals again.
        foreach (int tile_no in GetGoalTileNo())
        {
            if (tile_no == val)
            {
                val = CreateRandomTileNo();

                val = CheckRandomTileNo(val);
                break;
            }

        }


        return val;
    }
    public int CreateRandomTileNo()
    {
        // The keys are copied into an array so one can be picked by index. Random.Range(int,int)
        // excludes its upper bound, so every key is equally likely.
        int[] all_tile_no = new int[gamedata.mapData.Count];

        gamedata.mapData.Keys.CopyTo(all_tile_no,0);
        
        int rand_val = Random.Range(0, all_tile_no.Length);
        int val = all_tile_no[rand_val];
              return val;
    }
    public void SetTileData(int tile_no,GameObject data)
    {
        // A duplicate registration is ignored, so the first object stays.
        if (!TileDic.ContainsKey(tile_no))
        {
            TileDic.Add(tile_no, data);
        }

    }
    /// <summary>
    /// Only looks the object up. The entry stays in TileDic, and nothing is destroyed here.
    /// </summary>
    public GameObject DestroyTiletData(int tile_no)
    {
        if (TileDic.ContainsKey(tile_no))
        {
            return TileDic[tile_no];
        }
        return null;
    }
    public bool HasTileData(int tile_no)
    {
        if (TileDic.ContainsKey(tile_no))
        {
           // UnityEngine.Object overloads ==, so a destroyed tile object also counts as null and
           // reports false.
           if(null ==  TileDic[tile_no]){
               return false;
           }
           return true;
        }
        return false;
    }
    public Vector3 GetTilePosiotion(int tile_no)
    {
        // Rows map to x and columns to negative y. Example: row 2, column 3 gives (2*TILE_SPACE_X,
        // -3*TILE_SPACE_Y, 0).
        int COL = GetTileColumnNumber(tile_no);
        int ROW = GetTileRowNumber(tile_no);
        // Spacing is read from a SetAdventureSystemBalance component on the same GameObject on
        // each call.
        float TILE_SPACE_X = this.GetComponent<SetAdventureSystemBalance>().TILE_SPACE_X;
        float TILE_SPACE_Y = this.GetComponent<SetAdventureSystemBalance>().TILE_SPACE_Y;
        return new Vector3(ROW * TILE_SPACE_X, COL * TILE_SPACE_Y * -1, 0);
    }
    public Vector3 GetMiniMapPosiotion(int tile_no)
    {
        int COL = GetTileColumnNumber(tile_no);
        int now_col = GetTileColumnNumber(GetNowTileNo());
        int ROW = GetTileRowNumber(tile_no);
        int now_row = GetTileRowNumber(GetNowTileNo());
        // The three branches all reduce to ROW - now_row, giving a position relative to the
        // current tile.
        int row_num = 0;
        if (now_row > ROW)
        {
            row_num = -1 * (now_row - ROW);
        }
        else if (now_row == ROW)
        {
            row_num = 0;
        }
        else
        {
            row_num = 1 * (ROW - now_row);
        }

        float TILE_SPACE_X = this.GetComponent<SetAdventureSystemBalance>().TILE_MINIMAP_SPACE_X *row_num; ;
        float TILE_SPACE_Y = this.GetComponent<SetAdventureSystemBalance>().TILE_MINIMAP_SPACE_Y* (COL - now_col);

        // Column distance runs downward from a fixed y of 4. Example: current row 1, column 2 and
        // target row 3, column 5 give (2*sx, -3*sy+4, 0.2).
        return new Vector3(TILE_SPACE_X, (-1 *TILE_SPACE_Y)+4, 0.2f);

    }
    /// <summary>
    /// Absolute layout like GetTilePosiotion but with the detail spacing; GetMiniMapLinePosiotion
    /// uses the same formula.
    /// </summary>
    public Vector3 GetMiniMapDetailPosiotion(int tile_no)
    {
        int COL = GetTileColumnNumber(tile_no);
        int ROW = GetTileRowNumber(tile_no);
        float TILE_SPACE_X = this.GetComponent<SetAdventureSystemBalance>().TILE_MINIMAP_DETAIL_SPACE_X * ROW;
        float TILE_SPACE_Y = this.GetComponent<SetAdventureSystemBalance>().TILE_MINIMAP_DETAIL_SPACE_Y * COL;
        return new Vector3(TILE_SPACE_X, -1*TILE_SPACE_Y, 0);
    }
   public Vector3 GetMiniMapLinePosiotion(int tile_no)
    {
        int COL = GetTileColumnNumber(tile_no);
        int ROW = GetTileRowNumber(tile_no);
        float TILE_SPACE_X = this.GetComponent<SetAdventureSystemBalance>().TILE_MINIMAP_DETAIL_SPACE_X * ROW;
        float TILE_SPACE_Y = this.GetComponent<SetAdventureSystemBalance>().TILE_MINIMAP_DETAIL_SPACE_Y * COL;

        return new Vector3(TILE_SPACE_X, -1*TILE_SPACE_Y, 0);
    }
    /// <summary>
    /// Tile numbers are TILE_BASE plus row*100 plus column. Bands are tested from +500 down to
    /// -500, and the first divisor that gives a quotient of exactly 1 names the row. Example: B+203
    /// fails B+500 to B+300 and matches B+200, so row 2.
    /// </summary>
    public int GetTileRowNumber(int tile_no)
    {
        if (tile_no /  (define.TILE_BASE  + 500)== 1)
        {
                return 5;
            
        }
        else if (tile_no  /  (define.TILE_BASE + 400)== 1)
        {
                return 4;
            
        }
        else if (tile_no  /  (define.TILE_BASE + 300) == 1)
        {
                return 3;
            
        }
        else if (tile_no  /  (define.TILE_BASE + 200)== 1)
        {
                return 2;
            
        }
        else if (tile_no  /  (define.TILE_BASE + 100)== 1)
        {
                return 1;
            
        }
        else if (tile_no  /  (define.TILE_BASE)== 1)
        {
                return 0;
            
        }
        else if (tile_no / (define.TILE_BASE-100) == 1)
        {
                return -1;
            
        }
        else if (tile_no / (define.TILE_BASE-200) == 1)
        {
                return -2;
            
        }
        else if (tile_no / (define.TILE_BASE-300) == 1)
        {
                return -3;
            
        }
        else if (tile_no / (define.TILE_BASE-400) == 1)
        {
                return -4;
            
        }
        else if (tile_no / (define.TILE_BASE-500) == 1)
        {
                return -5;
            
        }
        // A number outside every band falls back to row 0.
        return 0;
    }
    /// <summary>
    /// Uses the same band tests as GetTileRowNumber, with the remainder as the column. Example:
    /// (B+203) % (B+200) = 3, and (B-97) % (B-100) = 3 in row -1.
    /// </summary>
    public int GetTileColumnNumber(int tile_no)
    {
        if (tile_no / (define.TILE_BASE + 500) == 1)
        {
                return tile_no % (define.TILE_BASE+500);
            
        }
        else if (tile_no / (define.TILE_BASE + 400) == 1)
        {
                return tile_no % (define.TILE_BASE+400);
            
        }
        else if (tile_no / (define.TILE_BASE + 300) == 1)
        {
                return tile_no % (define.TILE_BASE+300);
            
        }
        else if (tile_no / (define.TILE_BASE + 200) == 1)
        {
                return tile_no % (define.TILE_BASE+200);
            
        }
        else if (tile_no / (define.TILE_BASE + 100) == 1)
        {
                return tile_no % (define.TILE_BASE+100);
            
        }
        else if (tile_no / (define.TILE_BASE) == 1)
        {
                return tile_no % (define.TILE_BASE);
            
        }
        else if (tile_no / (define.TILE_BASE-100) == 1)
        {
                return tile_no % (define.TILE_BASE-100);
            
        }
        else if (tile_no / (define.TILE_BASE-200) == 1)
        {
                return tile_no % (define.TILE_BASE-200);
            
        }
        else if (tile_no / (define.TILE_BASE-300) == 1)
        {
                return tile_no % (define.TILE_BASE-300);
            
        }
        else if (tile_no / (define.TILE_BASE-400) == 1)
        {
                return tile_no % (define.TILE_BASE-400);
            
        }
        else if (tile_no / (define.TILE_BASE-500) == 1)
        {
                return tile_no % (define.TILE_BASE-500);
            
        }
        return 0;
    }
    public void SetTileCameraPosition(Vector3 pos)
    {
        camera_tile_position = pos;
    }
    public Vector3 GetTileCameraPosition()
    {
        return camera_tile_position;
    }

    public bool HasEnemy(int tile_no)
    {
       
        // An unknown tile reads as having no enemy instead of throwing; HasEvent and HasDisaster
        // follow the same rule.
        if (!gamedata.mapData.ContainsKey(tile_no))
        {
            return false;
        }
        return gamedata.mapData[tile_no].hasEnemy;
    }
    public bool HasBossTileNo(int tile_no)
    {
       // Parses the map XML again on each call and returns false when it yields no list.
       List<int>list =   ReadXml.ReadIsBossMap(GetMapXMLData());
       if (null == list)
       {
           return false;
       }
        if (list.Contains(tile_no))
        {
            return true;
        }
        return false;
    }
    public bool HasEvent(int tile_no)
    {
        
        if (!gamedata.mapData.ContainsKey(tile_no))
        {
            return false;
        }
        return gamedata.mapData[tile_no].hasEvent;
    }
    public bool HasDisaster(int tile_no)
    {
        if (!gamedata.mapData.ContainsKey(tile_no))
        {
            return false;
        }
        return gamedata.mapData[tile_no].hasDisaster;
    }

    public GameObject GetTileObject(int tile_no){
        if (!TileDic.ContainsKey(tile_no))
        {
            return null;
        }
        return TileDic[tile_no];
    }
    
    /// <summary>
    /// No key check is made, so an unknown tile throws KeyNotFoundException.
    /// </summary>
    public List<int> GetMoveTile(int tile_no)
    {
        return gamedata.mapData[tile_no].moveMap;
    }

    public int GetNowTileNo(){
        return gamedata.targetTileNo;
    }
    
    public void SetPlayTurn()
    {
        
        // Any turn value other than TURN_PET becomes TURN_PET.
        if (define.TURN_PET == gamedata.turn)
        {
            gamedata.turn = define.TURN_ENEMY;
        }
        else
        {
            gamedata.turn = define.TURN_PET;
        }
    }
    public void SetDiceSkill(int dice_1, int dice_2)
    {
        // Stores the skill number that GetMapDiceSkillNo gives for each die's rolled face. Later
        // helpers read back these decided skills.
        gamedata.adventure_decision_diceSkill_1 = GetMapDiceSkillNo(define.DICE_KIND_ADVENTURE_1, dice_1);
        gamedata.adventure_decision_diceSkill_2= GetMapDiceSkillNo(define.DICE_KIND_ADVENTURE_2, dice_2);
    }
    public void SetMoveCount(int dice_kind)
    {
        // The walk count changes only when this die's decided skill is movement. Then the skill
        // level becomes the step count for that die.
        int skill_kind = GetDependMapDiceSkillKind(dice_kind);
        if (define.FIELD_SKILL_MOVE != skill_kind)
        {
            return;
        }
            int val = GetDependMapDiceLv(dice_kind);
            if (define.DICE_KIND_ADVENTURE_1 == dice_kind)
            {
                gamedata.diceWalk_1 = val;
               
            }
            else if (define.DICE_KIND_ADVENTURE_2 == dice_kind)
            {
                gamedata.diceWalk_2 = val;
            }

        
    }
    public int GetDiceSurfaceNo(int dice_kind)
    {
        if (define.DICE_KIND_ADVENTURE_1 == dice_kind)
        {
            return dice_surface_1;
        }
        else if (define.DICE_KIND_ADVENTURE_2 == dice_kind)
        {
            return dice_surface_2;
        }
        return 0;
    }
    public bool GetEnableWalk()
    {
        // Walking ends only when both dice walks and both owner-skill bonuses are all zero.
        if (0 == gamedata.diceWalk_1
            && 0 == gamedata.diceWalk_2
            &&0 == gamedata.ownerskill_plusWalk_1 
            && 0 == gamedata.ownerskill_plusWalk_2 )
        {
            return false;
        }
        return true;
    }
    public bool HasBranchTile()
    {
        // More than one onward tile means the player has to choose a branch.
        if (1 < gamedata.mapData[gamedata.targetTileNo].moveMap.Count)
        {
            return true;
        }
        return false;
    }

    public void SetPlayCharaObject(GameObject obj)
    {
        PlayCharaObject = obj;
    }
    public GameObject GetPlayCharaObject()
    {
        return PlayCharaObject;
    }
    public int GetNextTileNo()
    {
        // -1 marks a dead end; otherwise the first linked tile is the default next step.
        if (0 == gamedata.mapData[gamedata.targetTileNo].moveMap.Count)
        {
            return -1;
        }
        return gamedata.mapData[gamedata.targetTileNo].moveMap[0];

    }
    public void SetNextMovingTile(int tile_no)
    {
        next_tile = tile_no;
    }
    public int GetNextMovingTile()
    {
       
        return next_tile;
    }
    public void SetMovingTile()
    {
       
        // Commits the tile staged by SetNextMovingTile. Without that call it moves to 0.
        gamedata.targetTileNo =next_tile;
    }
    public void AddTileNo( int add_tile)
    {
        // Works on the encoded number: +1 moves one column within the row, and +100 moves one row
        // band. Example: B+203 + 1 = B+204, column 4.
        gamedata.targetTileNo += add_tile;
    }
    /// <summary>
    /// Takes one step per call in a fixed order: die 1 walk, die 1 bonus, die 2 walk, die 2 bonus.
    /// Example: walk1=0 and plus1=2 leave plus1=1. With all four at zero nothing changes.
    /// </summary>
    public void ReduceWalkCount()
    {
        if (0 != gamedata.diceWalk_1)
        {
            gamedata.diceWalk_1--;
        }
        else if (0 != gamedata.ownerskill_plusWalk_1)
        {
            gamedata.ownerskill_plusWalk_1--;
        }
        else if (0 != gamedata.diceWalk_2)
        {
            gamedata.diceWalk_2--;
        }
        else if (0 != gamedata.ownerskill_plusWalk_2)
        {
            gamedata.ownerskill_plusWalk_2--;
        }
    }
    /// <summary>
    /// Despite the name, it clears both the walk and the bonus of the given die.
    /// </summary>
    public void ReduceOwnerSkillWalkCount(int dice_kind)
    {
        if (define.DICE_KIND_ADVENTURE_1 == dice_kind)
        {
            gamedata.diceWalk_1 = 0;
            gamedata.ownerskill_plusWalk_1 = 0;
        }
        else if (define.DICE_KIND_ADVENTURE_2 == dice_kind)
        {
            gamedata.diceWalk_2 = 0;
            gamedata.ownerskill_plusWalk_2 = 0;
        }
    }
    public int GetWalkCount(int dice_kind)
    {
        if (define.DICE_KIND_ADVENTURE_1 == dice_kind)
        {
            return gamedata.diceWalk_1;
        }
        else if (define.DICE_KIND_ADVENTURE_2 == dice_kind)
        {
            return gamedata.diceWalk_2;
        }
        return 0;
    }
    public int GetOwnerSkillWalkCount(int dice_kind)
    {
        if (define.DICE_KIND_ADVENTURE_1 == dice_kind)
        {
            return gamedata.ownerskill_plusWalk_1;
        }
        else if (define.DICE_KIND_ADVENTURE_2 == dice_kind)
        {
            return gamedata.ownerskill_plusWalk_2;
        }
        return 0;
    }

    

    public void SetSimpleDiceResult(GameObject obj)
    {
        Simple_Dice_Result = obj;
    }
    public GameObject GetSimpleDiceResult()
    {
        return Simple_Dice_Result;
    }
    public Vector3 GetBrachSelectionArrowPosition(int select_tile_no)
    {
        int now_row = GetTileRowNumber(gamedata.targetTileNo);
        int now_col = GetTileColumnNumber(gamedata.targetTileNo);
        int select_row = GetTileRowNumber(select_tile_no);
        int select_col = GetTileColumnNumber(select_tile_no);

        // A branch in the same column gets a side arrow, right for a higher row and left
        // otherwise. A different column puts the arrow below, shifted by the row difference.
        if (select_col == now_col)
        {
            if (select_row > now_row)
            {
                return new Vector3(200, 20, 0);
            }
            else
            {
                return new Vector3(-200, 20, 0);
            }
        }
        else
        {
            if (select_row > now_row)
            {
                return new Vector3(150, -100, 0);
            }
            else if (select_row == now_row)
            {
                return new Vector3(0, -100, 0);
            }
            else if (select_row < now_row)
            {
              return new Vector3(-150, -100, 0);
            }
        }
        return Vector3.zero;
    }
    public Vector3 GetBrachSelectionArrowAngle(int select_tile_no)
    {
        int now_row = GetTileRowNumber(gamedata.targetTileNo);
        int now_col = GetTileColumnNumber(gamedata.targetTileNo);
        int select_row = GetTileRowNumber(select_tile_no);
        int select_col = GetTileColumnNumber(select_tile_no);

        // Angles match GetBrachSelectionArrowPosition: 90 and 270 in the same column; 60, 0 and
        // 320 for higher, equal and lower rows otherwise.
        if (select_col == now_col)
        {
            if (select_row > now_row)
            {
                return new Vector3(0, 0, 90);
            }
            else
            {
                return new Vector3(0, 0, 270);
            }
        }
        else
        {
            if (select_row > now_row)
            {
                return new Vector3(0, 0, 60);
            }
            else if (select_row == now_row)
            {
                return new Vector3(0, 0, 0);
            }
            else if (select_row < now_row)
            {
                return new Vector3(0, 0, 320);
            }
        }
        return Vector3.zero;
    }
    public Dictionary<int,int> GetEnemyList()
    {

        
        // Maps enemy number to tile number. If two tiles share a number, the first in key order is
        // kept.
        Dictionary<int,int>enemy_list = new Dictionary<int, int>();
        foreach (int tile_no in gamedata.mapData.Keys)
        {
            if (gamedata.mapData[tile_no].hasEnemy)
            {
                if (enemy_list.ContainsKey(gamedata.mapData[tile_no].enemy_no))
                {
                    continue;
                }
                enemy_list.Add(gamedata.mapData[tile_no].enemy_no,tile_no);
            }
        }

        return enemy_list;
    }
    public int SetAndGetEnemyMoveTileNo(int tile_no)
    {
        
        // Boss enemies never move.
        if (HasBossTileNo(tile_no))
        {
            return tile_no;
        }
        // This draws before the checks below. Unity's Random.Range returns 0 when both bounds are
        // 0, and the empty-list check returns before the index is used.
        int random_val = UnityEngine.Random.Range(0, gamedata.mapData[tile_no].enemyMoveMap.Count);



        if (!gamedata.mapData.ContainsKey(tile_no))
        {
            Debug.Log("error 1");
            return tile_no;
        }
        if (0 == gamedata.mapData[tile_no].enemyMoveMap.Count)
        {
            return tile_no;
        }
        int check_tile_no =  gamedata.mapData[tile_no].enemyMoveMap[random_val];
        // The enemy stays put if the drawn neighbour already has an enemy or is a goal tile.
        if (gamedata.mapData[check_tile_no].hasEnemy)
        {
            return tile_no;
        }
        foreach (int goal_tile_no in GetGoalTileNo())
        {
            if (goal_tile_no == check_tile_no)
            {
             
                check_tile_no = tile_no;
                
                return tile_no;
                
            }

        }


        if (!gamedata.mapData.ContainsKey(check_tile_no))
        {
            Debug.Log("error 1");
            return tile_no;
        }



        // Until the tutorial is cleared, only the enemy on tile 1008 moves, and always to 1007.
        // Every other enemy stays.
        if (!GetTutorialClearFlg())
        {
            if (tile_no == 1008)
            {
                gamedata.mapData[tile_no].hasEnemy = false;

                gamedata.mapData[1007].hasEnemy = true;
                gamedata.mapData[1007].enemy_no = gamedata.mapData[tile_no].enemy_no;
                gamedata.mapData[tile_no].enemy_no = 0;
                return 1007;
            }
            return tile_no;
            

        }

        // Moves the enemy by clearing the old tile and copying enemy_no to the new one, then
        // zeroes the old number. GetEnemyTilePosition can then find it only at its new tile.
        gamedata.mapData[tile_no].hasEnemy = false;

        gamedata.mapData[check_tile_no].hasEnemy = true;
        gamedata.mapData[check_tile_no].enemy_no = gamedata.mapData[tile_no].enemy_no;
        gamedata.mapData[tile_no].enemy_no = 0;
        return check_tile_no;
    }
    
    public void SetEnemyData(int enemy_no,GameObject obj)
    {
        // A replaced object is destroyed first, so one number never keeps two live objects.
        if (Enemy_Dic.ContainsKey(enemy_no))
        {
            GameObject.Destroy(Enemy_Dic[enemy_no]);
            Enemy_Dic.Remove(enemy_no);
        }
        


        Enemy_Dic.Add(enemy_no, obj);

    }
    public bool HasEnemyData(int enemy_no)
    {
        if (Enemy_Dic.ContainsKey(enemy_no))
        {
            return true;
        }
        
        return false;
    }
    /// <summary>
    /// Destroys the object but keeps its key, so HasEnemyData still returns true and the map tile
    /// stays flagged.
    /// </summary>
    public void DestroyEnemyData(int enemy_no)
    {
        if (!Enemy_Dic.ContainsKey(enemy_no))
        {
            return;
        }
        Destroy(Enemy_Dic[enemy_no]);
    }
    public int GetEnemyNo(int tile_no)
    {
        // 0 means no enemy on the tile. It is logged but still returned.
        if (0 == gamedata.mapData[tile_no].enemy_no)
        {
            Debug.Log("NG!!!");
        }
        return gamedata.mapData[tile_no].enemy_no;
    }
    public GameObject GetEnemyObject(int enemy_no)
    {
        // The indexer throws for a number that was never registered; check HasEnemyData first.
        return Enemy_Dic[enemy_no];
    }
    public void AddTurnCount()
    {
        gamedata.turn_count++;
    }
    public void SetBattleEnemyID(int enemy_no)
    {
       
        gamedata.battle_enemy_id = enemy_no;


    }
    public int GetBattleEnemyID()
    {
        return gamedata.battle_enemy_id;
    }
    public int GetEnemyTilePosition(int enemy_no)
    {
        // Returns the first tile in key order whose enemy_no matches, or 0 when none does.
        foreach (int tile_no in gamedata.mapData.Keys)
        {
            if (gamedata.mapData[tile_no].enemy_no == enemy_no)
            {
                return tile_no;
            }
        }
        return 0;
    }
    public void DestroyEnemy(int enemy_no)
    {
        // Removes the object and clears the tile's enemy flag and number, so the enemy disappears
        // from both the scene and the map data.
        if (Enemy_Dic.ContainsKey(enemy_no))
        {
            GameObject.Destroy(Enemy_Dic[enemy_no]);
            Enemy_Dic.Remove(enemy_no);
            int tile_no =GetEnemyTilePosition(enemy_no);
            gamedata.mapData[tile_no].hasEnemy = false;
            gamedata.mapData[tile_no].enemy_no = 0;
        }
        else
        {
            Debug.Log("Destroy ng!!!!");
        }
    }
    public void SetLimitTurnCount(int limit_count)
    {
        limit_turn_count = limit_count;
    }

        public List<int> GetAllTileNo()
    {
        List<int>tile_list = new List<int>();
        foreach (int tile_no in gamedata.mapData.Keys)
        {
            tile_list.Add(tile_no);
        }
        return tile_list;
    }

    public void SetMapIconObject(int tile_no, GameObject obj)
    {
        // Dictionary.Add throws on a tile that already has an icon; call ClearAllMapIconObject or
        // check HasMapIconObject first.
        map_icon_dic.Add(tile_no, obj);
    }
    public GameObject GetMapIconObject(int tile_no)
    {
        return map_icon_dic[tile_no];
    }
    public bool HasMapIconObject(int tile_no)
    {
        if (map_icon_dic.ContainsKey(tile_no))
        {
            return true;
        }
        return false;
    }
    public bool HasMapTileNo(int tile_no)
    {
        if (gamedata.mapData.ContainsKey(tile_no))
        {
            return true;
        }
        return false;
    }
    public void ClearAllMapIconObject()
    {
        map_icon_dic.Clear();
    }
    public int GetMaxColumnNumber()
    {
        // Starts at 0, so an empty map or one whose columns are all 0 or less returns 0.
        int max_val = 0;
        foreach(int val in gamedata.mapData.Keys)
        {
            int col =GetTileColumnNumber(val);
            if (max_val < col)
            {
                max_val = col;
            }
        }
        return max_val;
    }
    public List<int> GetGoalTileNo()
    {
        
        // Builds a new list on each call, in mapData key order.
        List<int>list = new List<int>();
        foreach (int val in gamedata.mapData.Keys)
        {
            if (gamedata.mapData[val].goal_flg)
            {
                list.Add(val);
            }
        }
        
        return list;
    }
    public int GetMaxFarGoallTileNo()
    {
        
        int max_val = 0;
        int max_col = 0;
        foreach (int val in gamedata.mapData.Keys)
        {
            // Only a strictly larger column replaces the current best, so ties keep the first goal
            // found. It returns 0 if no goal has a column above 0.
            if (gamedata.mapData[val].goal_flg && max_col < GetTileColumnNumber(val))
            {
                max_val = val;
                max_col = GetTileColumnNumber(val);
            }
        }

        return max_val;
    }
    public void SetEventTile(int tile_no, bool flg)
    {
        gamedata.mapData[tile_no].hasEvent = flg;
    }
    public bool CalculationDiceSkillEnemy(int lv)
    {

        // rand is 1 to 9 and rand_lv is 1 to lv-1, or 1 when lv is 1. Example: lv 1 gives
        // 17+rand+1, which beats 20 once rand is 3 or more.
        int rand = Random.Range(1, 10);
        int rand_lv = Random.Range(1, lv);
        Debug.Log("enemy rand:" + rand);
        int rate = 17 / lv + rand * lv + rand_lv;
        if (20 < rate)
        {
            return true;
        }
        return false;
    }
    public bool CalculationDiceSkillItem(int lv)
    {
        int rand = Random.Range(1, 10);
        int rand_lv = Random.Range(1, lv);
        Debug.Log("item rand:" + rand);
        // Same formula as CalculationDiceSkillEnemy. Example: lv 3 gives 5+3*rand+(1..2), so rand
        // 5 reaches 21 and succeeds, while rand 4 tops out at 19.
        int rate = 17 / lv + rand*lv + rand_lv;
        if (20 < rate)
        {
            return true;
        }
        return false;
    }
    public int CalculationBattingFirst()
    {
        // The upper bound is excluded, so the result is 1 or 2.
        return Random.Range(1, 3);
    }

        public void CalculationGetItem(int lv,out int item_no,out ItemData data,int scene_kind)
    {

        // These two dictionaries share a running index cnt: one holds the item number at that
        // index and the other its weight. CalculationRate picks an index from the weights.
        Dictionary<int, int> montegro_dic = new Dictionary<int, int>();
        Dictionary<int, int> montegro_rate_dic = new Dictionary<int, int>();
        int cnt = 0;
        foreach (int item_no_val in gamedata.item_data.Keys)
        {
            if (gamedata.item_data[item_no_val].filed_item_data.ContainsKey(gamedata.map_no))
            {
                montegro_dic.Add(cnt, item_no_val);
                int lv2 = GetItemDiscovorySkillLv();
                // An event scene adds 3 to the discovery level. A level of 0 uses the raw table
                // rate; any other level goes through CalculationAppearanceRate with the entry's
                // rank.
                if (define.KIND_EVNT == scene_kind)
                {
                    lv2 = lv2 + 3;
                }
                if (0 == lv2)
                {
                    montegro_rate_dic.Add(cnt, gamedata.item_data[item_no_val].filed_item_data[GetNowMapNo()].rate);
                }
                else
                {
                    int rate = CalculationAppearanceRate(gamedata.item_data[item_no_val].filed_item_data[GetNowMapNo()].rate,
                         gamedata.item_data[item_no_val].filed_item_data[GetNowMapNo()].rank, lv2);
                    montegro_rate_dic.Add(cnt, rate);
                }
                cnt++;
            }
        }
        // Only event scenes also add animals, evolution items and characters whose field matches
        // the current map, all with the +3 level bonus.
        if (define.KIND_EVNT == scene_kind)
        {
        foreach (int item_no_val in gamedata.animal_data.Keys)
        {
            if (gamedata.map_no == gamedata.animal_data[item_no_val].field)
            {
                montegro_dic.Add(cnt, item_no_val);
                int lv2 = GetItemDiscovorySkillLv();
                lv2 = lv2 + 3;
                if (0 == lv2)
                {
                    montegro_rate_dic.Add(cnt, gamedata.animal_data[item_no_val].rate);
                }
                else
                {
                    int rate = CalculationAppearanceRate(gamedata.animal_data[item_no_val].rate,
                        gamedata.animal_data[item_no_val].rank, lv2);
                    montegro_rate_dic.Add(cnt, rate);
                }
                cnt++;
            }
        }
        foreach (int item_no_val in gamedata.evolution_data.Keys)
        {
            if (gamedata.map_no == gamedata.evolution_data[item_no_val].field)
            {
                montegro_dic.Add(cnt, item_no_val);
                int lv2 = GetItemDiscovorySkillLv();
                lv2 = lv2 + 3;
                if (0 == lv2)
                {
                    montegro_rate_dic.Add(cnt, gamedata.evolution_data[item_no_val].rate);
                }
                else
                {
                    int rate = CalculationAppearanceRate(gamedata.evolution_data[item_no_val].rate,
                        gamedata.evolution_data[item_no_val].rank, lv2);
                    montegro_rate_dic.Add(cnt, rate);
                }
                cnt++;
            }
        }

        foreach (int item_no_val in gamedata.chara_data.Keys)
        {

            if (gamedata.map_no == gamedata.chara_data[item_no_val].field)
            {
                montegro_dic.Add(cnt, item_no_val);
                int lv2 = GetItemDiscovorySkillLv();
                lv2 = lv2 + 3;
                if (0 == lv2)
                {
                    montegro_rate_dic.Add(cnt, gamedata.chara_data[item_no_val].rate);
                }
                else
                {
                    int rate = CalculationAppearanceRate(gamedata.chara_data[item_no_val].rate,
                        gamedata.chara_data[item_no_val].rank, lv2);
                    montegro_rate_dic.Add(cnt, rate);
                }
                cnt++;
            }
        }
        }
        int rand_item_res = CalculationRate(montegro_rate_dic);
        // If the drawn index matches no entry, the method reports item 0 with null data and
        // returns early.
        if (!montegro_dic.ContainsKey(rand_item_res))
        {
            item_no = 0;
            data = null;
            Debug.Log("null");
            return;
        }
        item_no = montegro_dic[rand_item_res];
        // During the tutorial, turns 1 to 3 override the draw with fixed items, whatever was
        // rolled.
        if (!GetTutorialClearFlg() && 1 == GetTurnCount())
        {
            item_no = 6 + define.ITEM_KIND_FIELD_ITEM;
        }
        else if (!GetTutorialClearFlg() && 2 == GetTurnCount())
        {
            item_no = 1 + define.ITEM_KIND_ANIMAL;
        }
        else if (!GetTutorialClearFlg() && 3 == GetTurnCount())
        {
            item_no = 1 + define.ITEM_KIND_FIELD_ITEM;
        }

        // The kind decoded from the item number selects the table that supplies the data; an
        // unknown kind gives null.
        int item_kind = ItemKind(item_no);
        if (define.ITEM_KIND_CHARA == item_kind)
        {
            data = gamedata.chara_data[item_no];
        }
        else if (define.ITEM_KIND_FIELD_ITEM == item_kind)
        {
            data = gamedata.item_data[item_no];
        }
        else if (define.ITEM_KIND_ANIMAL == item_kind)
        {
            data = gamedata.animal_data[item_no];
        }
        else if (define.ITEM_KIND_EVOLUTION == item_kind)
        {
            data = gamedata.evolution_data[item_no];
        }
        else
        {
            data = null;
        }
    }
    public int GetItemDiscovorySkillLv()
    {
        int lv = 0;
        // Only one die counts. Die 2 is checked only when die 1's decided skill is not item
        // discovery.
        if (define.FIELD_SKILL_ITEM == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_1))
        {
            lv += GetDependMapDiceLv(define.DICE_KIND_ADVENTURE_1);
        }
        else if (define.FIELD_SKILL_ITEM == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_2))
        {
            lv += GetDependMapDiceLv(define.DICE_KIND_ADVENTURE_2);
        }
        return lv;
    }
    public void SetGetItem(int item_no)
    {
        // The key is the current count, so keys run 0, 1, 2 and so on as long as no entry is
        // removed.
        gamedata.GetItemData.Add(gamedata.GetItemData.Count, item_no);
    }
    public int GetLimitTurnCount()
    {
        return limit_turn_count;
    }
    public void SetChoiceDiceBtn(GameObject move,GameObject battle)
    {
        moveDiceBtnObject = move;
        battleDiceBtnObject = battle;
    }
    public GameObject GetChoiceDiceBattleBtn()
    {
        return battleDiceBtnObject;
    }
    public GameObject GetChoiceDiceMoveBtn()
    {
        return moveDiceBtnObject;
    }
    public void SetOwnerSkillEnableFlg(bool flg)
    {
        gamedata.owner_skill_enable = flg;
    }
    public bool GetOwnerSkillEnableFlg()
    {
        return gamedata.owner_skill_enable;
    }
    public void SetOwnerSkillTurnCount(int cnt)
    {
        gamedata.owner_skill_turn = cnt;
    }
    public void ReduceOwnerSkillTurnCount()
    {
        gamedata.owner_skill_turn--;
    }
    public int GetNowOwnerSkillTurnCount()
    {
        return gamedata.owner_skill_turn;
    }
    /// <summary>
    /// These are the four kinds that SetOwnerSkillWithDiceChange acts on.
    /// </summary>
    public bool HasOwnerSkillWithDiceChange(int kind)
    {

        if (define.OWNER_SKILL_MOVE_CHANGE == kind
        
        || define.OWNER_SKILL_ENEMYDISCOVERY_CHANGE == kind
        || define.OWNER_SKILL_ITEMDISCOVERY_CHANGE == kind
        || define.OWNER_SKILL_MOVE_FIX == kind)
        {
            return true;
        }
        return false;
    }
    public bool HasOwnerSkillWithAppearanceEnemy(int kind)
    {
        if (define.OWNER_SKILL_APPEARANCE_ENEMY==kind)
        {
            return true;
        }
        return false;
    }
    public bool HasOwnerSkillWithThroughEnemy(int kind)
    {
        if (define.OWNER_SKILL_THROUGH_ENEMY == kind)
        {
            return true;
        }
        return false;
    }
    public bool HasOwnerSkillWithMiniMapLooking(int kind)
    {
        if (define.OWNER_SKILL_MINIMAP_LOOKING == kind)
        {
            return true;
        }
        return false;
    }
    public bool HasOwnerSkillWithDisasterGard(int kind)
    {
        if (define.OWNER_SKILL_DISASTER_GARD == kind)
        {
            return true;
        }
        return false;
    }
    public bool HasOwnerSkillWithBreakAvoidance(int kind)
    {
        if (define.OWNER_SKILL_BREAK_AVOIDANCE == kind)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Applies only when the chosen die's decided skill fits the owner skill. Movement change sets
    /// both the stored plus and the walk bonus; discovery changes store only the plus; movement fix
    /// replaces the decided skill number. Returns false when nothing applied.
    /// </summary>
    public bool SetOwnerSkillWithDiceChange(int kind, int value, int dice_kind)
    {

        bool ret = false;
        if (define.OWNER_SKILL_MOVE_CHANGE == kind)
        {
            if (define.DICE_KIND_ADVENTURE_1 == dice_kind)
            {
                if (define.FIELD_SKILL_MOVE == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_1))
                {
                    Debug.Log("aaa:" + value);
                    SetOwnerskillPlus(define.DICE_KIND_ADVENTURE_1, value);
                    gamedata.ownerskill_plusWalk_1 =value;
                    ret = true; ;
                }
            }
            else if (define.DICE_KIND_ADVENTURE_2 == dice_kind)
            {
                if (define.FIELD_SKILL_MOVE == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_2))
                {
                    Debug.Log("bbb:" + value);
                    SetOwnerskillPlus(define.DICE_KIND_ADVENTURE_2, value);
                    gamedata.ownerskill_plusWalk_2 =value;
                    ret = true; ;
                }
            }
        }

        else if (define.OWNER_SKILL_ITEMDISCOVERY_CHANGE == kind)
        {
            if (define.DICE_KIND_ADVENTURE_1 == dice_kind)
            {
                if (define.FIELD_SKILL_ITEM == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_1))
                {
                    SetOwnerskillPlus(define.DICE_KIND_ADVENTURE_1, value);
                    Debug.Log("ccc:" + value);
                    ret = true;
                }
            }
            else if (define.DICE_KIND_ADVENTURE_2 == dice_kind)
            {
                if (define.FIELD_SKILL_ITEM == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_2))
                {
                    SetOwnerskillPlus(define.DICE_KIND_ADVENTURE_2, value);
                    Debug.Log("ddd:" + value);
                    ret = true;
                }
            }
        }
        else if (define.OWNER_SKILL_ENEMYDISCOVERY_CHANGE == kind)
        {
            if (define.DICE_KIND_ADVENTURE_1 == dice_kind)
            {
                if (define.FIELD_SKILL_ENEMY == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_1))
                {
                    Debug.Log("eee:" + value);
                    SetOwnerskillPlus(define.DICE_KIND_ADVENTURE_1, value);
                    ret = true;
                }
            }
            else if (define.DICE_KIND_ADVENTURE_2 == dice_kind)
            {
                if (define.FIELD_SKILL_ENEMY == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_2))
                {
                    SetOwnerskillPlus(define.DICE_KIND_ADVENTURE_2, value);
                    ret = true;
                }
            }
        }
        else if (define.OWNER_SKILL_MOVE_FIX == kind)
        {
            if (define.DICE_KIND_ADVENTURE_1 == dice_kind)
            {
                if (define.FIELD_SKILL_MOVE == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_1))
                {
                    gamedata.adventure_decision_diceSkill_1 = value;
                    ret = true;
                }
            }
            else if (define.DICE_KIND_ADVENTURE_2 == dice_kind)
            {
                if (define.FIELD_SKILL_MOVE == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_2))
                {
                    gamedata.adventure_decision_diceSkill_2 = value;
                    ret = true;
                }
            }
           
        }
        

        return ret;
    }
    public void SetOneturnBreakCount(int add)
    {
        // Adds to the stored total rather than replacing it, and IsOneturnBreak returns that
        // total.
        gamedata.onetuen_break += add;
    }
    public int IsOneturnBreak()
    {
        return gamedata.onetuen_break;
        
    }
    public void SetOwnerskillPlus(int kind,int val)
    {
        if (define.DICE_KIND_ADVENTURE_1 == kind)
        {
            ownerskill_plus_1 = val;
        }
        else if (define.DICE_KIND_ADVENTURE_2 == kind)
        {
            ownerskill_plus_2 = val;
        }
    }
    public int GetOwnerskillPlus(int kind)
    {
        if (define.DICE_KIND_ADVENTURE_1 == kind)
        {
            return ownerskill_plus_1;
        }
        else if (define.DICE_KIND_ADVENTURE_2 == kind)
        {
            return ownerskill_plus_2;
        }
        return 0;
    }
    public int CalcuateDisasterOccurrence()
    {
        // The disaster table is rebuilt from XML on each call.
        Dictionary<string, DisasterData> mng_data = ReadXml.CreteDisasterData();
        Debug.Log("GetNowMapNo" + GetMapKind());

        int val = 0;
        // Normal maps look up the field-and-map string, and other map kinds look up the place kind
        // plus "_2". A missing key leaves the probability at 0.
        if (SelectAdventureModel.CATEGORY_NORMAL == GetMapKind())
        {
            if (mng_data.ContainsKey(GetFieldAndMapString(GetNowMapNo())))
            {
                val = mng_data[GetFieldAndMapString(GetNowMapNo())].probabillity;
            }
        }
        else
        {
            string key = GetMapPlaceKind() + "_2";
            if (mng_data.ContainsKey(key))
            {
                val = mng_data[key].probabillity;
            }  
        }

        // The roll is 1 to 10 and a disaster happens when it is at most the probability. Example:
        // a probability of 3 triggers on rolls 1 to 3, 30 percent.
        int rand = Random.Range(1, 11);

        if (val < rand)
        {
            return 0;
        }
        // This lookup runs only when the probability was above 0, so the key is known to exist.
        if (SelectAdventureModel.CATEGORY_NORMAL == GetMapKind())
        {
            return mng_data[GetFieldAndMapString(GetNowMapNo())].effect;
        }

        string key2 = GetMapPlaceKind() + "_2";
  
        
        return mng_data[key2].effect;
    }
    public int GetDisasterValue()
    {
        // No key check is made here, so the table must have an entry for the current map or the
        // indexer throws.
        Dictionary<string, DisasterData> mng_data = ReadXml.CreteDisasterData();
        if (SelectAdventureModel.CATEGORY_NORMAL == GetMapKind())
        {
            return mng_data[GetFieldAndMapString(GetNowMapNo())].value;
        }


        string key2 = GetMapPlaceKind() + "_2";

            return mng_data[key2].value;
    }
    public void SetDisasterKind(int kind)
    {
        Debug.Log("Set!!!");
        gamedata.disaster_kind = kind;
    }

    public bool HasDisasterMoveChange()
    {
        if (define.DISASTER_MOVE_CHANGE == gamedata.disaster_kind)
        {
            return true;
        }
        return false;
    }

    public bool SetDisasterWithDiceChange(int value)
    {
        
        // The disaster is cleared before its effect is applied. The value goes to the walk bonus
        // of die 1 if its skill is movement, else die 2; only one die receives it.
        SetDisasterEnd();
        if (define.FIELD_SKILL_MOVE == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_1))
        {
            gamedata.ownerskill_plusWalk_1 += value;
            return true;
        }
        if (define.FIELD_SKILL_MOVE == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_2))
        {
            gamedata.ownerskill_plusWalk_2 += value;
            return true;
        }

        return false;
      
    }

    public bool HasDisasterOneTurnBreak()
    {
        if (define.DISASTER_ONE_TURN_BREAK == gamedata.disaster_kind)
        {
            return true;
        }
        return false;
    }
    public bool HasDisasterEnemy()
    {
        if (define.DISASTER_ENEMY == gamedata.disaster_kind)
        {
            return true;
        }
        return false;
    }
    public void SetDisasterEnd()
    {
        Debug.Log("End...");
        gamedata.disaster_kind = 0;
    }
    public Dictionary<int, int> GetMapClearItem()
    {
    
        string field_key = "Map_"+GetNowMapNo();
        // The clear items come straight from the map XML held in gamedata.
        return ReadXml.ReadMapClearItem(GetMapXMLData());

    }
    public ItemData GetItemData(int item_no)
    {
        // Each looked-up character, field item, animal or evolution item is also appended to
        // GetItemData. Calling this twice records the item twice.
        int item_kind = ItemKind(item_no);
        if (define.ITEM_KIND_CHARA == item_kind)
        {
            gamedata.GetItemData.Add(gamedata.GetItemData.Count, item_no);
            return gamedata.chara_data[item_no];
        }
        else if (define.ITEM_KIND_FIELD_ITEM == item_kind)
        {
            gamedata.GetItemData.Add(gamedata.GetItemData.Count, item_no);
            return gamedata.item_data[item_no];
        }
        else if (define.ITEM_KIND_ANIMAL == item_kind)
        {
            gamedata.GetItemData.Add(gamedata.GetItemData.Count, item_no);
            return gamedata.animal_data[item_no];
        }
        else if (define.ITEM_KIND_EVOLUTION == item_kind)
        {
            gamedata.GetItemData.Add(gamedata.GetItemData.Count, item_no);
            return gamedata.evolution_data[item_no];
        }
        else if (define.ITEM_KIND_MANA == item_kind)
        {

            // A mana item adds its offset above ITEM_KIND_MANA to Mana and returns null. Example:
            // ITEM_KIND_MANA + 30 adds 30.
            gamedata.Mana += item_no - define.ITEM_KIND_MANA;
           return null;
        }

        return null;
    }
    public void SetAllMapData(Dictionary<int,TileData> data)
    {
        // Replaces the whole tile dictionary by reference.
        gamedata.mapData = data;
    }
    public string GetMapXMLData()
    {
        return gamedata.map_xml_data;
    }
    public bool HasAdventureTurn()
    {
        // True while turn_count is at most the limit. Example: with a limit of 10, turn 10 is
        // allowed and turn 11 is not.
        if (GetLimitTurnCount() < GetTurnCount())
        {
            return false;
        }
        return true;
    }
    public void SetTutrialDiceSkill(int turn_no)
    {
        // Battle dice faces 1 to 6 are overwritten on every call, whatever the turn.
        gamedata.play_chara_Data.set_battle_dice_1Map[1].set_skill_kind = define.BATTLE_DICE1_NORMAL_2;
        gamedata.play_chara_Data.set_battle_dice_1Map[2].set_skill_kind = define.BATTLE_DICE1_NORMAL_3;
        gamedata.play_chara_Data.set_battle_dice_1Map[3].set_skill_kind = define.BATTLE_DICE1_NORMAL_2;
        gamedata.play_chara_Data.set_battle_dice_1Map[4].set_skill_kind = define.BATTLE_DICE1_NORMAL_2;
        gamedata.play_chara_Data.set_battle_dice_1Map[5].set_skill_kind = define.BATTLE_DICE1_NORMAL_3;
        gamedata.play_chara_Data.set_battle_dice_1Map[6].set_skill_kind = define.BATTLE_DICE1_NORMAL_3;

        gamedata.play_chara_Data.set_battle_dice_2Map[1].set_skill_kind = define.BATTLE_DICE2_WHOLE;
        gamedata.play_chara_Data.set_battle_dice_2Map[2].set_skill_kind = define.BATTLE_DICE2_WHOLE;
        gamedata.play_chara_Data.set_battle_dice_2Map[3].set_skill_kind = define.BATTLE_DICE2_WHOLE;
        gamedata.play_chara_Data.set_battle_dice_2Map[4].set_skill_kind = define.BATTLE_DICE2_WHOLE;
        gamedata.play_chara_Data.set_battle_dice_2Map[5].set_skill_kind = define.BATTLE_DICE2_WHOLE;
        gamedata.play_chara_Data.set_battle_dice_2Map[6].set_skill_kind = define.BATTLE_DICE2_WHOLE;

        // Tutorial turns 1 to 4 also fix the move skills: die 1 on faces 1 to 6 and die 2 on faces
        // 7 to 12. Any other turn number leaves the move dice unchanged.
        if (1 == turn_no)
        {
            gamedata.play_chara_Data.set_move_dice_1Map[1].set_skill_kind = define.FIELD_DICE_MOVE_2;
            gamedata.play_chara_Data.set_move_dice_1Map[2].set_skill_kind = define.FIELD_DICE_MOVE_2;
            gamedata.play_chara_Data.set_move_dice_1Map[3].set_skill_kind = define.FIELD_DICE_MOVE_2;
            gamedata.play_chara_Data.set_move_dice_1Map[4].set_skill_kind = define.FIELD_DICE_MOVE_2;
            gamedata.play_chara_Data.set_move_dice_1Map[5].set_skill_kind = define.FIELD_DICE_MOVE_2;
            gamedata.play_chara_Data.set_move_dice_1Map[6].set_skill_kind = define.FIELD_DICE_MOVE_2;

            gamedata.play_chara_Data.set_move_dice_2Map[7].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[8].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[9].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[10].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[11].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[12].set_skill_kind = define.FIELD_DICE_ITEM_2;

        }
        else if (2 == turn_no)
        {
            gamedata.play_chara_Data.set_move_dice_1Map[1].set_skill_kind = define.FIELD_DICE_MOVE_3;
            gamedata.play_chara_Data.set_move_dice_1Map[2].set_skill_kind = define.FIELD_DICE_MOVE_3;
            gamedata.play_chara_Data.set_move_dice_1Map[3].set_skill_kind = define.FIELD_DICE_MOVE_3;
            gamedata.play_chara_Data.set_move_dice_1Map[4].set_skill_kind = define.FIELD_DICE_MOVE_3;
            gamedata.play_chara_Data.set_move_dice_1Map[5].set_skill_kind = define.FIELD_DICE_MOVE_3;
            gamedata.play_chara_Data.set_move_dice_1Map[6].set_skill_kind = define.FIELD_DICE_MOVE_3;

            gamedata.play_chara_Data.set_move_dice_2Map[7].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[8].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[9].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[10].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[11].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[12].set_skill_kind = define.FIELD_DICE_ITEM_2;
        }
        else if (3 == turn_no)
        {
            gamedata.play_chara_Data.set_move_dice_1Map[1].set_skill_kind = define.FIELD_DICE_MOVE_2;
            gamedata.play_chara_Data.set_move_dice_1Map[2].set_skill_kind = define.FIELD_DICE_MOVE_2;
            gamedata.play_chara_Data.set_move_dice_1Map[3].set_skill_kind = define.FIELD_DICE_MOVE_2;
            gamedata.play_chara_Data.set_move_dice_1Map[4].set_skill_kind = define.FIELD_DICE_MOVE_2;
            gamedata.play_chara_Data.set_move_dice_1Map[5].set_skill_kind = define.FIELD_DICE_MOVE_2;
            gamedata.play_chara_Data.set_move_dice_1Map[6].set_skill_kind = define.FIELD_DICE_MOVE_2;

            gamedata.play_chara_Data.set_move_dice_2Map[7].set_skill_kind = define.FIELD_DICE_ITEM_3;
            gamedata.play_chara_Data.set_move_dice_2Map[8].set_skill_kind = define.FIELD_DICE_ITEM_3;
            gamedata.play_chara_Data.set_move_dice_2Map[9].set_skill_kind = define.FIELD_DICE_ITEM_3;
            gamedata.play_chara_Data.set_move_dice_2Map[10].set_skill_kind = define.FIELD_DICE_ITEM_3;
            gamedata.play_chara_Data.set_move_dice_2Map[11].set_skill_kind = define.FIELD_DICE_ITEM_3;
            gamedata.play_chara_Data.set_move_dice_2Map[12].set_skill_kind = define.FIELD_DICE_ITEM_3;
        }
        else if (4 == turn_no)
        {
            gamedata.play_chara_Data.set_move_dice_1Map[1].set_skill_kind = define.FIELD_DICE_MOVE_3;
            gamedata.play_chara_Data.set_move_dice_1Map[2].set_skill_kind = define.FIELD_DICE_MOVE_3;
            gamedata.play_chara_Data.set_move_dice_1Map[3].set_skill_kind = define.FIELD_DICE_MOVE_3;
            gamedata.play_chara_Data.set_move_dice_1Map[4].set_skill_kind = define.FIELD_DICE_MOVE_3;
            gamedata.play_chara_Data.set_move_dice_1Map[5].set_skill_kind = define.FIELD_DICE_MOVE_3;
            gamedata.play_chara_Data.set_move_dice_1Map[6].set_skill_kind = define.FIELD_DICE_MOVE_3;

            gamedata.play_chara_Data.set_move_dice_2Map[7].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[8].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[9].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[10].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[11].set_skill_kind = define.FIELD_DICE_ITEM_2;
            gamedata.play_chara_Data.set_move_dice_2Map[12].set_skill_kind = define.FIELD_DICE_ITEM_2;
        }

    }
}
