/*
 * Runs the adventure board scene: it builds the visible tiles, enemies, events, disasters, goals
 * and minimap from AdventureModel, then alternates pet turns and enemy turns. Control moves mostly
 * through callbacks assigned to view components and through coroutines. A pet turn goes from a
 * start animation to dice buttons, the dice roll, movement one tile at a time, and then a chain of
 * end-of-turn checks indexed by check_turn_end_event that ends in TurnChangeController. Battles
 * leave through ChangeScene and come back through BackSceneFromBattle. Reaching a goal opens the
 * result layer, and the turn limit or the retire menu loads the "Loading" scene. Game state lives
 * in s_model; this class creates and destroys GameObjects and switches clicks on and off with
 * SetClickWork.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdventureController : CommonController{

    /// <summary>
    /// Situation codes passed to SetBattleEnemyInfo and ChangeBattleSceneController. MEET and
    /// DISASTER pick their own battle-start order, and every other value, SKILL included, falls
    /// through to SetOrderDiceSkill.
    /// </summary>
    private const int MEET = 1;
    private const int SKILL = 2;
    private const int DISASTER = 3;

    /// <summary>
    /// Situation codes for CheckEnemyInTile. Only END is compared there: with no enemy on the tile,
    /// END moves the check chain to its next step, and any other value sets the counter to -1 so
    /// the chain goes straight to its final branch.
    /// </summary>
    private const int WALKING = 1;
    private const int END = 2;

    /// <summary>
    /// Passed to CheckEnemyInTile after enemies move. Because it is not END, an empty tile ends the
    /// enemy turn through the chain's final branch.
    /// </summary>
    private const int ENEMY = 3;

    /// <summary>
    /// Stored in DiceBtnObjectView.kind and returned through ClickDice. Only MOVE plays the
    /// rolling-dice sound when pressed.
    /// </summary>
    private const int MOVE = 1;
    private const int BATTLE = 2;

    /// <summary>
    /// Scene objects set in the inspector. TileObject parents every tile parent object, CharaObject
    /// parents the pet model, and UIObject parents the dice buttons, result panels and most
    /// pop-ups. Their active flags are toggled to switch between the board, the detail map and the
    /// turn animations.
    /// </summary>
    public GameObject TileObject;
    public GameObject Camera_TileObject;
    public GameObject CharaObject;
	public GameObject CharaBackLayerObject;
    public GameObject UIObject;
	public GameObject CharaShadow;
    public GameObject BrachSelectArrowObject;
    public GameObject MiniMapObject;
    public GameObject DetailMapObject;
    public GameObject SceneChangeLayer;
	public GameObject OwnerSkillBtnObject;
    public GameObject PetStatusObject;
    public GameObject EnemyCamera;
    public GameObject HeadObject;
    public GameObject BackGroundObject;
    public GameObject HeadMenuBtn;
    public GameObject AllObject;
    public GameObject ResultSceneObject;

    /// <summary>
    /// Holds the async load of the "Loading" scene so SceneChangeInMyPage can keep it inactive
    /// while it saves and fades, and then let it activate.
    /// </summary>
    private AsyncOperation ao;
    private AdventureModel s_model;
    private SetAdventureSystemBalance s_balance;

    private SoundManager s_soundManager;
    /// <summary>
    /// Step index for CheckPetTurnEndController. Steps 1 to 7 run the disaster, event, enemy,
    /// enemy-skill, item-skill, goal and appearance checks in that order. Any other value, such as
    /// -1 or 8, reaches the final branch, which resets the index to 1. Each step either increments
    /// it and recurses, or waits for a pop-up or battle whose callback increments it later.
    /// </summary>
    private int check_turn_end_event;

    /// <summary>
    /// Runs before Start, so the model, balance settings and sound manager are cached, and the
    /// minimap and owner-skill button callbacks are wired, before Init reads any of them.
    /// </summary>
    private void Awake()
    {
        s_model = GetComponent<AdventureModel>();
        s_soundManager = SoundManager.GetInstance();

        s_balance = GetComponent<SetAdventureSystemBalance> ();

        MiniMapObject.GetComponent<MiniMapObjectView>().func = DetailMapController;
        OwnerSkillBtnObject.GetComponent<OwnerSkillBtnObjectView>().func = OwnerSkillController;
    }

    // Use this for initialization
    void Start () 
    {
        Init();
    }

    /// <summary>
    /// Builds the scene from the model. Map, enemy, event and disaster data must exist before tiles
    /// are built, because CreateTileController asks the model which decorations each tile needs. It
    /// then either hands control to the tutorial or resumes whichever side's turn the model holds.
    /// </summary>
    public void Init()
    {
        //マップデータ作る
		s_model.SetScene(define.SCENE_ADVENTURE);
		// PlayBGM reads the map kind and map number from the model, so the scene must be set
		// first.
		PlayBGM();
		// Map tile data must be loaded before any HasMapTileNo or GetMoveTile call, since tile and
		// line creation skip numbers the map does not contain.
		s_model.SetAllMapData(ReadXml.ReadMapTileData(s_model.GetMapXMLData()));
        s_model.SetLimitTurnCount(ReadXml.ReadMapLimitCount(s_model.GetMapXMLData()));

        Camera_TileObject.GetComponent<TileCameraObjectView>().SetModelScript(
            s_model,
            s_balance);
        //エネミー作る
        GetComponent<AdventureModel>().CreateEnemyData(s_model.GetMapXMLData());

        //ボスエネミー作る
        GetComponent<AdventureModel>().CreateBossEnemyData();

        //イベントデータ作る
        GetComponent<AdventureModel>().CreateEventData(s_model.GetMapXMLData());
		
        //災害データ作る
        GetComponent<AdventureModel>().CreateDisasterData(s_model.GetMapXMLData());

        //タイル作る
        for (int create_tile_col = -1; create_tile_col < s_balance.DISPLAY_TILE_COUNT;create_tile_col++)
        {
            // Builds DISPLAY_TILE_COUNT + 1 columns, from one column behind the current tile up to
            // DISPLAY_TILE_COUNT - 1 columns ahead. For example, at column 4 with a display count
            // of 5, the loop covers offsets -1 to 4, which is columns 3 to 8.
            this.CreateTileController(
                s_model.GetTileColumnNumber(s_model.GetNowTileNo()) + create_tile_col
            );
        }

        //タイル間の線を作る
        for (int create_tile_col = -1; create_tile_col < s_balance.DISPLAY_TILE_COUNT;create_tile_col++)
        {
            // Runs after every tile in the window exists, because CreateTileLineController parents
            // each line to its source tile object and skips tiles that have none.
            this.CreateTileLineController(
                s_model.GetTileColumnNumber(s_model.GetNowTileNo()) + create_tile_col
            );
        }

        //ミニマップを表示する
        for (int create_tile_col = -1; create_tile_col < s_balance.DISPLAY_TILE_COUNT;create_tile_col++)
        {
            // Passes an offset rather than a column: CreateMiniMapController adds it to the
            // current tile number, so the minimap follows the pet.
            CreateMiniMapController(
                create_tile_col
            );
        }

        //ボタンしばり
        SetClickWork(MiniMapObject, false);
		// The owner-skill button is optional in the scene, so it is null-checked every time it is
		// touched.
		if(null != OwnerSkillBtnObject)
		{
	        SetClickWork(OwnerSkillBtnObject, false);
		}

        //キャラを作る
        CreateCharaController();

        // The head menu callback is wired here, but the button is made unclickable below. It only
        // becomes clickable on a pet turn once the tutorial has been cleared.
        HeadMenuBtn.GetComponent<AdventureHeadMenuBtnObjectView>().click_btn = HeadMenuController;

        // The menu button's OnDown is called only while the tutorial is still running, before the
        // tutorial layer is created.
        if(!s_model.GetTutorialClearFlg())
        {
            HeadMenuBtn.GetComponent<AdventureHeadMenuBtnObjectView>().OnDown();
        }

        // Looks up the shared adventure object by name each time. The head view shows the turn
        // limit read from the map XML above and the current turn count.
        GameObject.Find(define.ADVENTURE_COMMON_OBJECT_NAME).GetComponent<AdventureCommonObjectView>().Head.GetComponent<HeadObjectView>().SetLimitTurnCount();

        GameObject.Find(define.ADVENTURE_COMMON_OBJECT_NAME).GetComponent<AdventureCommonObjectView>().Head.GetComponent<HeadObjectView>().SetTurnCount();
        SetHeadInfo();

        SetClickWork(HeadMenuBtn, false);

		if(null != OwnerSkillBtnObject)
		{
			OwnerSkillBtnObject.GetComponent<OwnerSkillBtnObjectView>().SetSprite(s_model);
		}

        if(!s_model.GetTutorialClearFlg())
        {
            // The instance is renamed so that the later
            // GameObject.Find(define.TUTORIAL_OBJECT_NAME) calls in this class find it. Every
            // tutorial branch below relies on that object existing while the tutorial flag is
            // unset.
            GameObject tutorial_obj = Instantiate(Resources.Load("SceneLayer/Tutorial"), Vector3.zero, Quaternion.identity) as GameObject;
			tutorial_obj.name = define.TUTORIAL_OBJECT_NAME;
			
            tutorial_obj.GetComponent<TutorialMypageController>().Adventure1TutoriaiInit();
            // The first tutorial step does not start a turn animation. When it ends,
            // TutorialTurnChange flips the turn, and the normal turn cycle starts from there.
            tutorial_obj.GetComponent<TutorialMypageController>().tutorial_adventure1_end = TutorialTurnChange;
        }
        else
        {
            // Resuming on a pet turn counts down the owner-skill turns, which TurnChangeController
            // would otherwise have done. It then plays the pet-turn intro. Any other stored turn
            // plays the enemy intro.
            if(define.TURN_PET == s_model.GetPlayTurn())
            {
				s_model.ReduceOwnerSkillTurnCount();
				CreatePetTurnStartController();
            }
            else
            {
                CreateEnemyTurnStartController();
            }
        }
    }

    /// <summary>
    /// Public entry with a battle result code. The adventure objects were deactivated, not
    /// destroyed, when the battle began, so the board state is still there. This method restores
    /// the scene and BGM, plays the return animation, and resumes play after a delay.
    /// </summary>
    public void BackSceneFromBattle(int battle_result)
    {
        s_model.SetScene(define.SCENE_ADVENTURE);
        PlayBGM();
        // The return animation is created and started right away; RestartAdventure waits two
        // seconds so it can play before the board reacts.
        GameObject o_ss = GetComponent<AdventureObjectFactory>().CreateReturnBattleLayerObject();
        o_ss.GetComponent<SsSprite>().Play();

        StartCoroutine( RestartAdventure(battle_result) );
    }

    /// <summary>
    /// Continues play after a battle according to its result. Only a win removes the enemy. Both a
    /// draw and a loss hand the turn over.
    /// </summary>
    private IEnumerator RestartAdventure(int battle_result)
    {
        yield return new WaitForSeconds(2f);

        // After a win, the defeated enemy is removed from the model before the goal check, so the
        // goal tile is no longer treated as holding an enemy or boss.
        if(define.BATTLE_RESULT_WIN == battle_result)
        {
            s_model.DestroyEnemy(s_model.GetBattleEnemyID());

            bool goal = false;
            // Compares the current tile with every goal tile number. A match starts the goal
            // sequence and skips the board refresh below.
            foreach(int tile_no in s_model.GetGoalTileNo())
            {
                if(s_model.GetNowTileNo() == tile_no)
                {
                    StartCoroutine(GoalController());
                    goal = true;
                }
            }

            if( !goal )
            {
                // DestroyObject is broadcast to the minimap's children, and missing receivers are
                // ignored, so the old icons are removed before the ring is rebuilt without the
                // beaten enemy.
                MiniMapObject.gameObject.BroadcastMessage("DestroyObject",SendMessageOptions.DontRequireReceiver);

                for (int create_tile_col = -1; create_tile_col < s_balance.DISPLAY_TILE_COUNT;create_tile_col++)
                {
                    CreateMiniMapController(
                        create_tile_col
                    );
                }

                // On the pet's own turn, the battle came either from the end-of-turn chain or from
                // meeting an enemy mid-walk. With no steps left, the counter is incremented to
                // resume the chain after the step that started the battle. With steps left,
                // movement continues.
                if(define.TURN_PET == s_model.GetPlayTurn())
                {
                    if( !s_model.GetEnableWalk() )
                    {
                        this.check_turn_end_event++;
                        CheckPetTurnEndController();
                    }
                    else
                    {
                        MoveCharaController();
                    }
                }
                else
                {
                    // A battle won during the enemy turn ends that turn.
                    TurnChangeController();
                }
            }
        }
        else if(define.BATTLE_RESULT_DRAW == battle_result)
        {
            // A draw leaves the enemy on its tile and passes the turn.
            TurnChangeController();
        }
        else if(define.BATTLE_RESULT_LOSE == battle_result)
        {
            // After a loss, a KO object replaces the pet model on the Chara layer, and the
            // one-turn-break count is set to 2. CreateMoveDiceController counts it down, and when
            // it reaches 0 it rebuilds the normal pet with CreateCharaController.
            GameObject o_ko = GetComponent<AdventureObjectFactory>().CreateKOObject();
            ChangeLayersRecursively(o_ko.transform, "Chara");
            o_ko.transform.parent = CharaObject.transform;
            Destroy(s_model.GetPlayCharaObject());
            s_model.SetPlayCharaObject(o_ko);
            s_model.SetOneturnBreakCount(2);
            TurnChangeController();
        }
    }

		/// <summary>
		/// Builds one column of tiles across 11 rows, -5 to 5. Tile numbers are col + row * 100 +
		/// TILE_BASE, so rows are 100 apart and columns are 1 apart. For example, column 3 in row
		/// -2 is 3 - 200 + TILE_BASE.
		/// </summary>
		private void CreateTileController(int create_tile_col)
    {
        //タイル作る
        for (int create_tile_row = -5; create_tile_row < 6; create_tile_row++)
        {
            int new_tile_no = create_tile_col + create_tile_row * 100 + define.TILE_BASE;

            // Skips numbers the map lacks. Skipping numbers that already have a tile object lets
            // the method be called again on the same column without duplicating tiles, which
            // StartMoveingChara relies on.
            if( s_model.HasMapTileNo(new_tile_no) )
            {
                if( s_model.HasTileData(new_tile_no) )
                {
                    continue;
                }

				// The parent object owns the tile sprite and every decoration added below, so
				// destroying it in DestroyTile removes them all together.
				GameObject o_tile_parent = GetComponent<AdventureObjectFactory>().CreateTileParentObject(new_tile_no);
				GameObject o_tile = GetComponent<AdventureObjectFactory>().CreateTileObject();

				o_tile.transform.parent = o_tile_parent.transform;
				o_tile_parent.transform.parent = TileObject.transform;

                // The parent is named after its tile number, and the model stores it under that
                // number so later calls can look it up.
                o_tile_parent.name = new_tile_no.ToString();
                s_model.SetTileData(new_tile_no, o_tile_parent);

				o_tile.GetComponent<TileObjectView>().SetTileTransform(new_tile_no);

                //存在したら敵の表示
                if( s_model.HasEnemy(new_tile_no) || s_model.HasBossTileNo(new_tile_no) )
                {
                    // Bosses share this path with ordinary enemies. CreateEnemyObjectController
                    // picks the boss prefab when the tile is a boss tile.
                    this.CreateEnemyObjectController(new_tile_no);
                }

                if(s_model.HasDisaster(new_tile_no))
                {
                    this.CreateDisasterObjectController(new_tile_no);
                }

                //存在したらイベントの表示
                if(s_model.HasEvent(new_tile_no))
                {
                    this.CreateEventObjectController(new_tile_no);
                }

                // A tile gets a goal marker for each goal entry that matches its number.
                foreach(int goal_tile_no in s_model.GetGoalTileNo())
                {
                    if(new_tile_no == goal_tile_no)
                    {
                        CreateGoalObjectController(new_tile_no);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds the disaster marker to a built tile. Tiles outside the built window have no object and
    /// are skipped.
    /// </summary>
    private void CreateDisasterObjectController(int tile_no)
    {
        if(null == s_model.GetTileObject(tile_no))
        {
            return;
        }

        GameObject o_Disaster = GetComponent<AdventureObjectFactory>().CreateDisasterObject();
        o_Disaster.transform.parent = s_model.GetTileObject(tile_no).transform;

        // The marker is placed one unit lower on z than the tile position, so it layers apart from
        // the tile sprite.
        Vector3 pos = s_model.GetTilePosiotion(tile_no);
        pos.z--;
        o_Disaster.transform.position = pos;
    }

    /// <summary>
    /// Adds the event marker 2.3 units above the tile. CheckEventInTile later removes it by
    /// broadcasting DestroyEventSS to the tile.
    /// </summary>
    private void CreateEventObjectController(int tile_no)
    {
        if(null == s_model.GetTileObject(tile_no))
        {
            return;
        }


        GameObject o_Event = GetComponent<AdventureObjectFactory>().CreateEventTileObject();
        o_Event.transform.parent = s_model.GetTileObject(tile_no).transform;

        Vector3 pos = s_model.GetTilePosiotion(tile_no);
        pos.y += 2.3f;
        o_Event.transform.position = pos;
    }

    /// <summary>
    /// Adds the goal marker 2.3 units above the tile, at the same offset as events. GoalController
    /// later removes it with DestroyGoalSS.
    /// </summary>
    private void CreateGoalObjectController(int tile_no)
    {
        if(null == s_model.GetTileObject(tile_no))
        {
            return;
        }

        GameObject o_Goal = GetComponent<AdventureObjectFactory>().CreateGoalObject();
        o_Goal.transform.parent = s_model.GetTileObject(tile_no).transform;

        Vector3 pos = s_model.GetTilePosiotion(tile_no);
        pos.y += 2.3f;
        o_Goal.transform.position = pos;
    }


    /// <summary>
    /// Builds the path lines for one column, one line from each tile to each tile it can move to.
    /// Each line is a child of its source tile object, so it is removed with that tile.
    /// </summary>
    private void CreateTileLineController(int create_tile_col)
    {
        //タイル作る
        for (int create_tile_row = -5; create_tile_row < 6; create_tile_row++)
        {
            int new_tile_no = create_tile_col + create_tile_row * 100 + define.TILE_BASE;

            if( s_model.HasMapTileNo(new_tile_no) )
            {
                // A tile with several move targets, such as a branch, gets one line per target.
                List<int> move_tile_list = s_model.GetMoveTile(new_tile_no);
                foreach(int move_tile_no in move_tile_list)
                {
                    if(null != s_model.GetTileObject(new_tile_no))
                    {
                        GameObject o_TileLine = GetComponent<AdventureObjectFactory>().CreateTileLineObject();
                        o_TileLine.transform.parent = s_model.GetTileObject(new_tile_no).transform;
                        o_TileLine.GetComponent<TileLineObjectView>().SetTileLineTransform(new_tile_no, move_tile_no);
                    }
                }
            }
        }
    }	
    
    /// <summary>
    /// Rebuilds one minimap column at an offset from the current tile, covering only rows -1 to 1.
    /// Every call first empties the model's icon registry.
    /// </summary>
    private void CreateMiniMapController(int create_tile_col)
    {
        s_model.ClearAllMapIconObject();

        // Icons are created before lines because CreateMapLine parents each line to the icon
        // registered for its tile.
        for (int create_tile_row = -1; create_tile_row <= 1; create_tile_row++)
        {
            int new_tile_no = s_model.GetNowTileNo() + create_tile_row * 100 + create_tile_col;
            CreateMapIcon(new_tile_no,define.SIMPLAE);
        }
        for (int create_tile_row = -1; create_tile_row <= 1; create_tile_row++)
        {
            int new_tile_no = s_model.GetNowTileNo() + create_tile_row * 100 + create_tile_col;
            CreateMapLine(new_tile_no,define.SIMPLAE);
        }
    }

    /// <summary>
    /// Switches from the board to the scrollable detail map. It hides the board, UI, minimap and
    /// status, then draws every map tile as an icon.
    /// </summary>
    private void DetailMapController()
    {
        s_soundManager.playSE(define.SE_BTN);

        // Removes the tutorial step-6 prompt if it is on screen, since opening the map completes
        // that step.
        if(null != GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Adventure_6"))
        {
	        Destroy(GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Adventure_6").gameObject);
        }

        DetailMapObject.gameObject.BroadcastMessage("DestroyObject",SendMessageOptions.DontRequireReceiver);
        s_model.ClearAllMapIconObject();

        CharaObject.SetActive(false);
        TileObject.SetActive(false);
        UIObject.SetActive(false);
        MiniMapObject.SetActive(false);
        PetStatusObject.SetActive(false);
        SetClickWork(HeadMenuBtn, false);
        DetailMapObject.SetActive(true);


        // The scroll length grows with the map. For example, a maximum column of 20 with a spacing
        // of 100 and an offset of 50 gives a content length of 2050.
        GameObject.Find(define.ADVENTURE_DETAILMAP_SCROLLNAME).GetComponent<tk2dUIScrollableArea>().ContentLength =
            s_model.GetMaxColumnNumber()
            * s_balance.TILE_MINIMAP_DETAIL_SPACE_Y
            + s_balance.TILE_MINIMAP_DETAIL_OFFSET;

        DetailMapObject.GetComponent<DetailMapObjectView>().func = CallBackDetailMap;

        // An active map-viewing owner skill reveals the whole map. Without it, anything beyond the
        // display window stays hidden.
        bool skill_owner = RefrectOwnerSkillMiniMapLooking();

        List<int> tile_list = s_model.GetAllTileNo();

        foreach(int map_tile_no in tile_list)
        {
            // Tiles more than DISPLAY_TILE_COUNT columns ahead are hidden unless the skill is
            // active. The farthest goal is the exception, so the destination is always visible.
            if( s_model.GetTileColumnNumber(map_tile_no) > s_model.GetTileColumnNumber(s_model.GetNowTileNo()) + s_balance.DISPLAY_TILE_COUNT )
            {
                //ひとつ先を飛ばしてても、ゴールだったら表示する
                if(map_tile_no == s_model.GetMaxFarGoallTileNo())
                {
                }
                else
                {
                    if( !skill_owner )
                    {
                        continue;
                    }
                }
            }
                
            CreateMapIcon(map_tile_no,define.DETAIL);
        }

        foreach(int map_tile_no in tile_list)
        {
            // Lines use the same cut-off as icons, without the goal exception, so the farthest
            // goal shows up as a lone icon.
            if( s_model.GetTileColumnNumber(map_tile_no) > s_model.GetTileColumnNumber(s_model.GetNowTileNo()) + s_balance.DISPLAY_TILE_COUNT )
            {
                if( !skill_owner )
                {
                    continue;
                }
            }
            
			CreateMapLine(map_tile_no, define.DETAIL);
        }

        // With the map skill active, nothing is hidden and no cover sprite is needed.
        if( skill_owner )
        {
            return;
        }

        // The cover sprite sits over the hidden part of the map, between the edge of the visible
        // window and the farthest goal.
        GameObject icon_secret = GetComponent<AdventureObjectFactory>().CreateMapSecretObject();
        icon_secret.transform.parent = GameObject.Find(define.ADVENTURE_DETAILMAP_OBJECTNAME).transform;
        // Adding the offset to the tile number moves it by that many columns, since columns are 1
        // apart. Adding TILE_BASE to the resulting column gives that column's row-0 tile number,
        // which is used to look up the detail-map position.
        int open_front_column = s_model.GetTileColumnNumber(s_model.GetNowTileNo() + s_balance.DISPLAY_TILE_COUNT + 1);
        Vector3 top = s_model.GetMiniMapDetailPosiotion
            (
                open_front_column + define.TILE_BASE
            );
        icon_secret.transform.position = new Vector3(
            (-250f),
            top.y,
            0f
        );

        int far_goal_tile_no = s_model.GetMaxFarGoallTileNo();
        // The cover stops one column before the farthest goal, so the goal icon stays visible
        // below it.
        int bottom_column = s_model.GetTileColumnNumber(far_goal_tile_no) - 1;
        Vector3 bottom = s_model.GetMiniMapDetailPosiotion
            (
                bottom_column + define.TILE_BASE
            );
        float height = icon_secret.transform.position.y - bottom.y;
        Vector2 dimentions_vec;
        // When the goal lies inside the visible window, the bottom is above the top and the height
        // comes out negative. It is then clamped to 0, leaving a cover with no height.
        if( height < 0 )
        {
            dimentions_vec = new Vector2(
                500,
                0
            );
        }
        else
        {
            dimentions_vec = new Vector2(
                500,
                height
            );
        }
        icon_secret.GetComponent<tk2dTiledSprite>().dimensions = dimentions_vec;
        icon_secret.GetComponent<MiniMapIconObjectView>().SecretBack.GetComponent<tk2dTiledSprite>().dimensions = dimentions_vec;
    }

    /// <summary>
    /// Detail-map close callback. It restores the board, empties the icon registry and resets the
    /// scroll to the top without firing scroll events, so the next opening starts at the top again.
    /// </summary>
    private void CallBackDetailMap()
    {
        s_soundManager.playSE(define.SE_CANCEL);

        s_model.ClearAllMapIconObject();

        CharaObject.SetActive(true);
        TileObject.SetActive(true);
        UIObject.SetActive(true);
        MiniMapObject.SetActive(true);
        // The head menu stays locked for the whole tutorial.
        if(s_model.GetTutorialClearFlg())
        {
	        SetClickWork(HeadMenuBtn, true);
        }
        DetailMapObject.gameObject.BroadcastMessage("DestroyObject",SendMessageOptions.DontRequireReceiver);
        GameObject.Find(define.ADVENTURE_DETAILMAP_SCROLLNAME).GetComponent<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent(0);

        DetailMapObject.SetActive(false);

        //チュートリアル処理
        if(!s_model.GetTutorialClearFlg() &&
           2 == s_model.GetTurnCount())
        {
            // On tutorial turn 2, SelectionBranchWayController returned without creating arrows so
            // that the map would be opened first. The arrows are created here once the map is
            // closed.
            GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure17TutoriaiInit();
            TutorialBranchArrow();
        }
    }

    /// <summary>
    /// Creates the minimap or detail-map icon for one tile and registers it in the model. Numbers
    /// not in the map produce nothing.
    /// </summary>
    private void CreateMapIcon(int tile_no, int map_kind)
    {
        GameObject o_mini_map_icon = null;

        if(s_model.HasMapTileNo(tile_no))
        {
            // On the current tile, a pet icon is created first, and then one of the icons below.
            // The registry keeps only the one created later.
            if(tile_no == s_model.GetNowTileNo())
            {
                o_mini_map_icon = GetComponent<AdventureObjectFactory>().CreateMiniMapObject();
                o_mini_map_icon.GetComponent<MiniMapIconObjectView>().SetIconSprite(define.MINIMAP_CHARA);
                o_mini_map_icon.GetComponent<MiniMapIconObjectView>().tile_no = tile_no;
                o_mini_map_icon.GetComponent<MiniMapIconObjectView>().SetPosition(define.MINIMAP_CHARA, map_kind);
            }
                
            //存在したら敵の表示
            if(s_model.HasEnemy(tile_no))
            {
                // The kinds are checked in a fixed order: enemy first, then event, then disaster,
                // then goal, with a plain icon for any tile that has none of these.
                o_mini_map_icon = GetComponent<AdventureObjectFactory>().CreateMiniMapObject();
                o_mini_map_icon.GetComponent<MiniMapIconObjectView>().SetIconSprite(define.MINIMAP_ENEMY);
                o_mini_map_icon.GetComponent<MiniMapIconObjectView>().tile_no = tile_no;
                o_mini_map_icon.GetComponent<MiniMapIconObjectView>().SetPosition(define.MINIMAP_ENEMY, map_kind);
            }
            else if(s_model.HasEvent(tile_no))
            {
                o_mini_map_icon = GetComponent<AdventureObjectFactory>().CreateMiniMapObject();
                o_mini_map_icon.GetComponent<MiniMapIconObjectView>().SetIconSprite(define.MINIMAP_EVENT);
                o_mini_map_icon.GetComponent<MiniMapIconObjectView>().tile_no = tile_no;
                o_mini_map_icon.GetComponent<MiniMapIconObjectView>().SetPosition(define.MINIMAP_EVENT, map_kind);
            }
            else if(s_model.HasDisaster(tile_no))
            {
                o_mini_map_icon = GetComponent<AdventureObjectFactory>().CreateMiniMapObject();
                o_mini_map_icon.GetComponent<MiniMapIconObjectView>().SetIconSprite(define.MINIMAP_DISASTER);
                o_mini_map_icon.GetComponent<MiniMapIconObjectView>().tile_no = tile_no;
                o_mini_map_icon.GetComponent<MiniMapIconObjectView>().SetPosition(define.MINIMAP_DISASTER, map_kind);
            }
            else
            {
                // The goal flag stops a matched goal tile from also receiving a plain icon.
                bool goal = false;
                foreach(int goal_tile_no in s_model.GetGoalTileNo())
                {
                    if(tile_no == goal_tile_no)
                    {
                        goal = true;
                        o_mini_map_icon = GetComponent<AdventureObjectFactory>().CreateMiniMapObject();
                        o_mini_map_icon.GetComponent<MiniMapIconObjectView>().SetIconSprite(define.MINIMAP_GOAL);
                        o_mini_map_icon.GetComponent<MiniMapIconObjectView>().tile_no = tile_no;
                        o_mini_map_icon.GetComponent<MiniMapIconObjectView>().SetPosition(define.MINIMAP_GOAL, map_kind);
                    }
                }
                if( !goal )
                {
                    o_mini_map_icon = GetComponent<AdventureObjectFactory>().CreateMiniMapObject();
                    o_mini_map_icon.GetComponent<MiniMapIconObjectView>().SetIconSprite(define.MINIMAP_NORMAL);
                    o_mini_map_icon.GetComponent<MiniMapIconObjectView>().tile_no = tile_no;
                    o_mini_map_icon.GetComponent<MiniMapIconObjectView>().SetPosition(define.MINIMAP_NORMAL, map_kind);
                }
			}

			// Stores the icon under its tile number. CreateMapLine reads it back as the parent for
			// that tile's lines.
			s_model.SetMapIconObject(tile_no, o_mini_map_icon);
		}
    }

	private void CreateMapLine(int tile_no, int map_kind)
    {
        //タイル作る
        if( s_model.HasMapTileNo(tile_no) )
        {
            // Precondition: the tile's icon must already be registered, since every line is
            // parented to it.
            List<int> move_tile_list = s_model.GetMoveTile(tile_no);
            foreach(int move_tile_no in move_tile_list)
            {
                GameObject o_TileLine = GetComponent<AdventureObjectFactory>().CreateTileLineObject();
                o_TileLine.transform.parent = s_model.GetMapIconObject(tile_no).transform;
                // Lines are moved to the UIStretch layer so they draw with the map icons rather
                // than on the board.
                ChangeLayersRecursively(o_TileLine.transform,"UIStretch");

                // The same line prefab is laid out differently for the minimap and for the detail
                // map.
                if(define.SIMPLAE == map_kind)
                {
					o_TileLine.GetComponent<TileLineObjectView>().SetMiniMapTileLineTransform(tile_no, move_tile_no);
				}
				else
				{
					o_TileLine.GetComponent<TileLineObjectView>().SetDetailMapTileLineTransform(tile_no, move_tile_no);
				}
            }
        }
    }

    /// <summary>
    /// Creates the enemy or boss object on a tile and registers it under the tile's enemy number.
    /// The tile object is read without a null check, so the tile must already be built.
    /// </summary>
    private void CreateEnemyObjectController(int tile_no)
    {
        GameObject enemy_child_object = null;

        // A boss tile always gets the boss prefab, even when it is also listed as an ordinary
        // enemy tile.
        if(s_model.HasBossTileNo(tile_no))
        {
            enemy_child_object = GetComponent<AdventureObjectFactory>().CreateBossObject();
        }
        else
        {
            enemy_child_object = GetComponent<AdventureObjectFactory>().CreateTileEnemyObject(1);
        }

        ChangeLayersRecursively(enemy_child_object.transform, "Enemy");

        GameObject o_Tile = s_model.GetTileObject(tile_no);
        enemy_child_object.transform.parent = o_Tile.transform;

        enemy_child_object.GetComponent<EnemyObjectView>().SetEnemyTransform(tile_no);
        // Registering the object lets the enemy turn move it and lets the model destroy it later.
        s_model.SetEnemyData( s_model.GetEnemyNo(tile_no), enemy_child_object);
    }

    /// <summary>
    /// Builds the pet model for the active pet and places it under CharaObject on the Chara layer.
    /// </summary>
    private void CreateCharaController()
    {
        // The prefab is chosen by pet kind, which is looked up from the unique ID the model holds.
        int pet_id = s_model.GetPetKindByUniqueID(s_model.GetPlayPetUniqueID());

        GameObject char_prefab = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().GetCharaObject(pet_id);
        ChangeLayersRecursively(char_prefab.transform, "Chara");
        char_prefab.transform.parent = CharaObject.transform;
        // CharaObjectView is added at runtime, because the prefab from the factory is used on its
        // own without it.
        char_prefab.AddComponent<CharaObjectView>();
        char_prefab.GetComponent<CharaObjectView>().SetCharaTransformAndShadowObject(CharaShadow);
		// The model keeps the instance, which lets a KO object or a rebuilt pet replace it later
		// by destroying whatever it holds.
		s_model.SetPlayCharaObject(char_prefab);
    }

	/// <summary>
	/// Intro for a pet turn that does not follow an enemy turn, used when resuming in Init. It
	/// frees unused assets, hides the board controls and starts the pet-turn title animation on the
	/// back layer.
	/// </summary>
	private void CreatePetTurnStartController()
    {
        Resources.UnloadUnusedAssets();

        EnemyCamera.SetActive(false);
        MiniMapObject.SetActive(false);
        SetClickWork(HeadMenuBtn, false);
        if(null != OwnerSkillBtnObject)
        {
            OwnerSkillBtnObject.SetActive(false);
        }

		CharaBackLayerObject.SetActive(true);
		CharaBackLayerObject.GetComponent<CharaBackLayerObjectView>().DisplayCharaTurn();

		// The view calls display_title when the title appears and func when it finishes. func
		// leads to UndisplayCharaBackLayer and on to the dice.
		GameObject o_PetStart = GetComponent<AdventureObjectFactory>().CreatePetTurnStartObject();
        o_PetStart.transform.parent = UIObject.transform;
        o_PetStart.transform.localPosition = new Vector3(0, 0, -3);
        o_PetStart.GetComponent<PetTurnStartObjectView>().SetTransform(o_PetStart);
        o_PetStart.GetComponent<PetTurnStartObjectView>().AnimationInStartPetTurnStart(1);
        o_PetStart.GetComponent<PetTurnStartObjectView>().func = UndisplayCharaBackLayer;
        o_PetStart.GetComponent<PetTurnStartObjectView>().display_title = PlayPetTurnTitleSE;
    }


    private void PlayPetTurnTitleSE()
    {
        s_soundManager.playSE(define.SE_PETTURN_TITLE);
    }

    /// <summary>
    /// End of both pet-turn intros. It restores the enemy camera, removes the back layer and
    /// refreshes the skill button's turn count before the dice appear.
    /// </summary>
    private void UndisplayCharaBackLayer()
	{
        EnemyCamera.SetActive(true);
        CharaBackLayerObject.SetActive(false);
        CharaBackLayerObject.GetComponent<CharaBackLayerObjectView>().EndCharaTurnStartAnim();

        if(null != OwnerSkillBtnObject)
        {
            OwnerSkillBtnObject.GetComponent<OwnerSkillBtnObjectView>().SetTurnCount(s_model);
        }

        // A one-turn-break disaster set on the previous turn takes effect here. It sets the break
        // count that CreateMoveDiceController checks next, and then clears the disaster.
        if(s_model.HasDisasterOneTurnBreak())
        {
            s_model.SetOneturnBreakCount(2);
            s_model.SetDisasterEnd();
        }

        CreateMoveDiceController();
    }

    /// <summary>
    /// Starts the pet's move phase. It handles tutorial steps and any pending one-turn break,
    /// restores the board UI, and then shows dice buttons that depend on what is on the current
    /// tile.
    /// </summary>
    private void CreateMoveDiceController()
    {
		// Stops any turn-intro sound that is still playing.
		s_soundManager.stopSE();

        //チュートリアル処理：283
        if(!s_model.GetTutorialClearFlg() &&
           1 == s_model.GetTurnCount())
        {
            // Tutorial turns 1 and 2 show a prompt and then carry on to the dice. They skip the
            // one-turn-break handling in the else branch.
            GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure2TutoriaiInit();
        }
            //チュートリアル処理：371
        else if(!s_model.GetTutorialClearFlg() &&
           2 == s_model.GetTurnCount())
        {
            GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure5TutoriaiInit();
        }
            //チュートリアル処理：4歩目
        else if(!s_model.GetTutorialClearFlg() &&
           3 == s_model.GetTurnCount() &&
           s_model.GetOwnerSkillEnableFlg())
        {
            // On tutorial turn 3, with the skill still unused, only the skill button is offered
            // and the dice are not created. OwnerSkillUseController later hands
            // CreateMoveDiceController to tutorial step 9, and by then the skill flag is false, so
            // this branch is skipped on re-entry.
            GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure8TutoriaiInit();
            OwnerSkillBtnObject.SetActive(true);
            SetClickWork(OwnerSkillBtnObject, true);
            return;
        }
        else
        {
            //1ターンダメージの場合
            if(0 < s_model.IsOneturnBreak())
            {
                //ダメージを回避可能か
                if(RefrectOwnerSkillBreakAvoidance())
                {
                    //1ターンダメージのカウントと引くのはのちに
                    s_model.SetOneturnBreakCount(-1);

                    // With the break-avoidance skill active, the break is counted down, HP is
                    // refilled, and the turn continues to the dice.
                    s_model.SetRecoveryHPMax();
                }
                    //回避できなかった場合アニメを動かす
                else
                {
                    // Without the skill, the break animation plays and the turn is skipped.
                    // EndOneBreakAnim refills HP and changes the turn after two seconds.
                    GameObject o_OneTrunBreak = GetComponent<AdventureObjectFactory>().CreateOneBreakAnimObject();
                    o_OneTrunBreak.transform.parent = UIObject.transform;
                    o_OneTrunBreak.transform.localPosition = new Vector3(0, 0, -10);
                    StartCoroutine( EndOneBreakAnim(o_OneTrunBreak) );

                    s_model.SetOneturnBreakCount(-1);

                    //次のターンに行く
                    return;
                }
            }
        }

        // A break count of exactly 0 means the break that followed a lost battle is over. The
        // count is moved on again and the KO object is replaced by a freshly built pet.
        if(0 == s_model.IsOneturnBreak())
        {
            s_model.SetOneturnBreakCount(-1);
            Destroy( s_model.GetPlayCharaObject() );
            CreateCharaController();
        }


        // The minimap and head menu are made clickable only after the tutorial, so tutorial
        // prompts cannot be skipped.
        EnemyCamera.SetActive(true);
        MiniMapObject.SetActive(true);
        if(s_model.GetTutorialClearFlg())
        {
            SetClickWork(MiniMapObject, true);
            SetClickWork(HeadMenuBtn, true);
        }

        if(null != OwnerSkillBtnObject && s_model.GetTutorialClearFlg())
        {
            OwnerSkillBtnObject.SetActive(true);
            SetClickWork(OwnerSkillBtnObject, true);
        }

        PetStatusObject.SetActive(true);

        //ステータス情報を更新する
        PetStatusObject.GetComponent<PetStatusObjectVIew>().SetStatusValue();

        //ボストライルの場合の処理
        if(s_model.HasBossTileNo( s_model.GetNowTileNo() ))
        {
	        // A boss on the current tile allows only the battle die. The button starts
	        // unclickable, and the view calls display_comp, here SetClickWork, once its entry
	        // animation is done.
	        GameObject dice_battle = GetComponent<AdventureObjectFactory>().CreateDiceBattleBtnObject();
	        dice_battle.transform.parent = UIObject.transform;
            //サイコロのクリックを禁止
            SetClickWork(dice_battle, false);

            dice_battle.GetComponent<DiceBtnObjectView>().kind = BATTLE;
            dice_battle.GetComponent<DiceBtnObjectView>().SetBossBattleDiceSize();
            dice_battle.GetComponent<DiceBtnObjectView>().DisplayBtn(0.0f);
            // The dice button views call back in this order: display_comp when shown, click_btn
            // when pressed, dice_complete when the press animation ends, and dice_btn_cancel on
            // cancel.
            dice_battle.GetComponent<DiceBtnObjectView>().display_comp = SetClickWork;
            dice_battle.GetComponent<DiceBtnObjectView>().click_btn = ClickDice;
            dice_battle.GetComponent<DiceBtnObjectView>().dice_complete = PushBattleBtn;
            dice_battle.GetComponent<DiceBtnObjectView>().dice_btn_cancel = PlayDiceBtnCancelSE;
        }
        else if(s_model.HasDisasterEnemy())
        {
            // A pending disaster enemy is placed on the current tile and fought at once, with no
            // dice. The disaster is cleared first so it does not fire again.
            CreateEnemyObjectController( s_model.GetNowTileNo() );
            s_model.SetDisasterEnd();
            SetBattleEnemyInfo(DISASTER);
        }
            //モンスターが足もとにいるならば
        else if(s_model.HasEnemy(s_model.GetNowTileNo()))
        {
            //サイコロを振るかの選択ボタン
            GameObject dice_move = GetComponent<AdventureObjectFactory>().CreateDiceMoveBtnObject();
            // With an enemy on the current tile, the player chooses between moving, with the
            // button on the left at -160, and fighting, with the button on the right at 160.
            dice_move.transform.parent = UIObject.transform;
            SetClickWork(dice_move, false);
            dice_move.GetComponent<DiceBtnObjectView>().kind = MOVE;
            dice_move.GetComponent<DiceBtnObjectView>().DisplayBtn(-160.0f);
            // Both choice buttons share SetChoiceDiceBtnWolk, so whichever finishes its entry
            // animation enables both at once.
            dice_move.GetComponent<DiceBtnObjectView>().display_comp = SetChoiceDiceBtnWolk;
            dice_move.GetComponent<DiceBtnObjectView>().click_btn = ClickDice;
            dice_move.GetComponent<DiceBtnObjectView>().dice_complete = PushMoveBtn;
            dice_move.GetComponent<DiceBtnObjectView>().dice_btn_cancel = PlayDiceBtnCancelSE;

			//サイコロを振らないかの選択ボタン
            GameObject dice_battle = GetComponent<AdventureObjectFactory>().CreateDiceBattleBtnObject();
	        dice_battle.transform.parent = UIObject.transform;
            SetClickWork(dice_battle, false);
            dice_battle.GetComponent<DiceBtnObjectView>().kind = BATTLE;
            dice_battle.GetComponent<DiceBtnObjectView>().DisplayBtn(160.0f);
            dice_battle.GetComponent<DiceBtnObjectView>().display_comp = SetChoiceDiceBtnWolk;
            dice_battle.GetComponent<DiceBtnObjectView>().click_btn = ClickDice;
            dice_battle.GetComponent<DiceBtnObjectView>().dice_complete = PushBattleBtn;
            dice_battle.GetComponent<DiceBtnObjectView>().dice_btn_cancel = PlayDiceBtnCancelSE;
            // The model holds both choice buttons so that choosing one can destroy the other.
            s_model.SetChoiceDiceBtn(dice_move, dice_battle);
        }
        else
        {
            //サイコロを振るボタン
            GameObject dice_move = GetComponent<AdventureObjectFactory>().CreateShakingDiceBtnObject();
            // With nothing on the tile, a single centred roll button is shown, and it leads
            // straight to DiceController.
            dice_move.transform.parent = UIObject.transform;
            SetClickWork(dice_move, false);
            dice_move.GetComponent<DiceBtnObjectView>().kind = MOVE;
            dice_move.GetComponent<DiceBtnObjectView>().DisplayBtn(0.0f);
            dice_move.GetComponent<DiceBtnObjectView>().display_comp = SetClickWork;
            dice_move.GetComponent<DiceBtnObjectView>().click_btn = ClickDice;
            dice_move.GetComponent<DiceBtnObjectView>().dice_complete = DiceController;
            dice_move.GetComponent<DiceBtnObjectView>().dice_btn_cancel = PlayDiceBtnCancelSE;
	    }
    }

    /// <summary>
    /// The cancel sound is played three times, the last two calls with arguments 0.2f and 0.3f.
    /// </summary>
    private void PlayDiceBtnCancelSE()
    {
        s_soundManager.playSE(define.SE_DICEBTN_CANCEL);
        s_soundManager.playSE(define.SE_DICEBTN_CANCEL, 0.2f);
        s_soundManager.playSE(define.SE_DICEBTN_CANCEL, 0.3f);
    }

    //ダイスボタンを押した際の動き
    private void ClickDice(GameObject obj, bool flg, int kind)
    {
        // Runs on any dice-button press. It sets the pressed button's clickability to the flag
        // passed in, and locks the minimap, head menu and skill button while the roll or battle
        // starts.
        s_soundManager.playSE(define.SE_DICEBTN);

        this.SetClickWork(obj, flg);
        this.SetClickWork(MiniMapObject, false);
        this.SetClickWork(HeadMenuBtn, false);
        if(null != OwnerSkillBtnObject)
        {
            SetClickWork(OwnerSkillBtnObject, false);
        }

        if(MOVE == kind)
        {
	        s_soundManager.playSE(define.SE_DICE, 1.2f);
	    }
    }

    //モンスターが足もとにいる場合のクリック
    private void SetChoiceDiceBtnWolk(GameObject obj, bool flg)
    {
        // Ignores which button was passed and applies the flag to both choice buttons.
        this.SetClickWork(s_model.GetChoiceDiceMoveBtn(), flg);
        this.SetClickWork(s_model.GetChoiceDiceBattleBtn(), flg);
    }

    private void PushMoveBtn()
    {
        // Choosing to move removes the battle button, and the roll goes ahead as normal.
        Destroy(s_model.GetChoiceDiceBattleBtn());
        DiceController();
    }

    private void PushBattleBtn()
    {
        // Choosing to fight removes the move button, targets the enemy on the current tile, and
        // starts the battle as MEET.
        Destroy(s_model.GetChoiceDiceMoveBtn());

        s_model.SetBattleEnemyID( s_model.GetEnemyNo( s_model.GetNowTileNo() ) );
        StartCoroutine(ChangeBattleSceneController(MEET));
    }



    //サイコロを振った時の動き
    private void DiceController()
    {
        // Locks the board UI and hides the status panel for the length of the roll.
        this.SetClickWork(MiniMapObject, false);
        this.SetClickWork(HeadMenuBtn, false);
		if(null != OwnerSkillBtnObject)
        SetClickWork(OwnerSkillBtnObject, false);

        PetStatusObject.SetActive(false);

        //サイコロを動かす
        GameObject shaking_dice = GetComponent<AdventureObjectFactory>().CreateShakingDiceAllObject();
        // The two-dice object is placed under this controller, not under UIObject.
        shaking_dice.transform.parent = this.transform;
        shaking_dice.GetComponent<ShakingDiceAllItemobjectView>().SetDiceSurface();
        shaking_dice.GetComponent<ShakingDiceAllItemobjectView>().Dice_1.GetComponent<DiceObjectView>().func = DisplayDiceEffect;
        shaking_dice.GetComponent<ShakingDiceAllItemobjectView>().Dice_2.GetComponent<DiceObjectView>().func = DisplayDiceEffect;
        // The dice view reports both face values through decision_value, and SetDiceValue stores
        // them in the model before the result is shown.
        shaking_dice.GetComponent<ShakingDiceAllItemobjectView>().decision_value = SetDiceValue;
        shaking_dice.GetComponent<ShakingDiceAllItemobjectView>().SetDiceMoveing(s_model);

        // Owner-skill bonuses on both dice are set to zero before each roll. The dice-change
        // effects in DisplayDiceResultController and the discovery checks read these bonuses
        // afterwards.
        s_model.SetOwnerskillPlus(define.DICE_KIND_ADVENTURE_1, 0);
        s_model.SetOwnerskillPlus(define.DICE_KIND_ADVENTURE_2, 0);

        // The shaking_dice_complete callback is set last; it calls DisplayDiceResultController.
        shaking_dice.GetComponent<ShakingDiceAllItemobjectView>().shaking_dice_complete = this.DisplayDiceResultController;
    }

    //出た目を確定する
    private void SetDiceValue(int dice_1, int dice_2)
    {
        s_model.SetDiceSkill(dice_1, dice_2);
    }

    //さいころの目が表示されたときはエフェクトを表示
    private void DisplayDiceEffect(GameObject obj, int dice_no)
    {
        // Places a particle burst on a die when its face appears and moves it to the Dice1 layer.
        GameObject effect = GetComponent<AdventureObjectFactory>().CreateDiceEffectObject();
        effect.transform.parent = obj.transform;
        effect.transform.position = obj.transform.position;

        ChangeLayersRecursively(effect.transform,"Dice1");

        // Destroys the effect after its duration plus particle lifetime, so the last particles
        // fade out first. For example, 1.0 s plus 0.5 s gives 1.5 s.
        Destroy(effect, effect.particleSystem.duration + effect.particleSystem.startLifetime);
    }

    //サイコロの結果を表示
    private void DisplayDiceResultController()
    {
        //スキルの効果を反映させる必要があるか確認する
        RefrectOwnerSkillInDiceSkill();
        // Owner-skill dice effects and disaster movement penalties are written into the model
        // before either result view is built, so both views show the changed values.
        RefrectDisasterSkillInDiceSkill();

        GameObject o_DiceSimple = GetComponent<AdventureObjectFactory>().CreateDiceSimpleResult();
        o_DiceSimple.transform.parent = UIObject.transform;
        o_DiceSimple.GetComponent<DiceSimpleResultObjectView>().SetResultSkillInfo();
        o_DiceSimple.GetComponent<DiceSimpleResultObjectView>().MoveObject();
        // The simple result panel is kept in the model. Its walk count is updated after each step
        // and it is destroyed when the enemy turn starts.
        s_model.SetSimpleDiceResult(o_DiceSimple);

        GameObject o_DiceDetail = GetComponent<AdventureObjectFactory>().CreateDiceDetailResult();
        o_DiceDetail.transform.parent = UIObject.transform;
        o_DiceDetail.transform.localPosition = new Vector3(0, 0, -1);
        o_DiceDetail.GetComponent<DiceDetailResultObjectView>().SetResultSkillInfo();
        o_DiceDetail.GetComponent<DiceDetailResultObjectView>().MoveObject();
        // Turns both dice into step counts in the model.
        s_model.SetMoveCount(define.DICE_KIND_ADVENTURE_1);
        s_model.SetMoveCount(define.DICE_KIND_ADVENTURE_2);

        // A negative owner-skill walk value is a penalty. If it uses up all of a die's walk count,
        // for example 2 + (-3) = -1, no steps are taken, the penalty is applied, and the turn goes
        // to the end checks. Only the first die with a negative value is checked.
        if(s_model.GetOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_1) < 0)
        {
            int dice_value = s_model.GetWalkCount(define.DICE_KIND_ADVENTURE_1) + s_model.GetOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_1);
            if(dice_value <= 0)
            {
                s_model.ReduceOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_1);
                StartCoroutine( ReduceOwnerSkillWalkCount() );
            }
            else
            {
                // The half-second wait lets the result panels appear before the pet starts moving.
                StartCoroutine( AdjustFirstMove() );
            }
        }
        else if(s_model.GetOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_2) < 0)
        {
            int dice_value = s_model.GetWalkCount(define.DICE_KIND_ADVENTURE_2) + s_model.GetOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_2);
            if(dice_value <= 0)
            {
                s_model.ReduceOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_2);
                StartCoroutine( ReduceOwnerSkillWalkCount() );
            }
            else
            {
                StartCoroutine( AdjustFirstMove() );
            }
        }
        else
        {
            StartCoroutine( AdjustFirstMove() );
        }
    }

    IEnumerator AdjustFirstMove()
    {
        yield return new WaitForSeconds(0.5f);

        MoveCharaController();
    }

    //キャラ１ターンの動き
    private void MoveCharaController()
    {
        //移動できるのか？
        if(!s_model.GetEnableWalk())
        {
            // With no steps left, the end-of-turn chain starts at step 1, the disaster check.
            this.check_turn_end_event = 1;
            CheckPetTurnEndController();
            return;
        }

        {
            //ゴールの座標にいるか
            foreach(int goal_tile_no in s_model.GetGoalTileNo())
            {
                // A goal is checked before each step. A boss standing on the goal must be fought
                // first; otherwise the goal sequence starts.
                if(s_model.GetNowTileNo() == goal_tile_no)
                {
                    if(s_model.HasBossTileNo( s_model.GetNowTileNo() ))
                    {
                        SetBattleEnemyInfo(MEET);
                        return;
                    }
                    else
                    {
                        StartCoroutine(GoalController());
                        return;
                    }
                }
            }

            // At a branch the player picks a direction. Otherwise the model's next tile is used,
            // and the pet moves.
            if( s_model.HasBranchTile() )
            {
                SelectionBranchWayController();
            }
            else
            {
                s_model.SetNextMovingTile(s_model.GetNextTileNo());
                StartMoveingChara();
            }
        }
    }

    //ターンを入れ替えてターンの終わり判定
    private void TurnChangeController()
    {
        //ターンを変更
        s_model.SetPlayTurn();

		// Called after the model has been switched to the other side. Leftover sounds are stopped
		// so they do not play over the next intro.
		s_soundManager.stopSE();
        if(define.TURN_PET == s_model.GetPlayTurn())
        {
			// The turn count goes up only when the pet's turn begins, so each count covers one pet
			// turn and one enemy turn.
			s_model.AddTurnCount();

			// When the turn limit is used up, the game ends with the turn-over animation. The
			// skill countdown and the pet intro below are skipped.
			if( !s_model.HasAdventureTurn() )
			{
				StartCoroutine( AdjustTurnOverAnim() );
				return;
			}

			s_model.ReduceOwnerSkillTurnCount();

			GameObject.Find(define.ADVENTURE_COMMON_OBJECT_NAME).GetComponent<AdventureCommonObjectView>().Head.GetComponent<HeadObjectView>().SetTurnCount();

			// The skill button is hidden once the skill has been used and has no active turns
			// left.
			if(null != OwnerSkillBtnObject && !s_model.HasOwnerSkillTurnCount() && !s_model.GetOwnerSkillEnableFlg())
			{
				OwnerSkillBtnObject.SetActive(false);
			}

            //エネミーからペットへ通常アニメを再生する
			CreateFromEnemyToPetStartController();
        }
        else if(define.TURN_ENEMY == s_model.GetPlayTurn())
        {
            // The enemy-turn sound plays after a delay that matches the intro animation. The BGM
            // volume is lowered then and restored in CreateFromEnemyToPetStartController.
            StartCoroutine(StartTurnAnimController());
            // The pet's dice result panel is removed when the enemy turn begins.
            if(null != s_model.GetSimpleDiceResult())
            {
                s_model.GetSimpleDiceResult().GetComponent<DiceSimpleResultObjectView>().DestaroyObject();
            }

            CreateEnemyTurnStartController();
        }
    }

    /// <summary>
    /// Waits one second before the turn-over animation so the last move can settle.
    /// </summary>
    private IEnumerator AdjustTurnOverAnim()
    {
        yield return new WaitForSeconds(1);
        
		DisplayTurnOverAnim();
    }

	/// <summary>
	/// Turn-limit ending. It stops the BGM, plays the turn-over animation in the header, and goes
	/// back to My Page through SceneChangeInMyPage.
	/// </summary>
	private void DisplayTurnOverAnim()
    {
        s_soundManager.stopBgm();
        s_soundManager.playSE(define.SE_RETIA, 0.2f);

		GameObject o_Retia_anim = GetComponent<AdventureObjectFactory>().CreateTurnOverObject();
		o_Retia_anim.transform.parent = HeadObject.transform;
		o_Retia_anim.transform.localPosition = new Vector3(0, 0, -5);

		StartCoroutine( SceneChangeInMyPage() );        
    }

    /// <summary>
    /// Delayed enemy-turn audio: the BGM is halved and the enemy-turn sound plays.
    /// </summary>
    private IEnumerator StartTurnAnimController()
    {
        yield return new WaitForSeconds(1.5f);
        
        s_soundManager.changeVolueBGM(0.5f);
        s_soundManager.playSE(define.SE_ENEMY_TURN);
    }

    /// <summary>
    /// Enemy-turn intro. The minimap and enemy camera stay hidden until EnemyTurnController shows
    /// them again.
    /// </summary>
    private void CreateEnemyTurnStartController()
    {
        MiniMapObject.SetActive(false);


        EnemyCamera.SetActive(false);

        GameObject o_EnemyStart = GetComponent<AdventureObjectFactory>().CreateEnemyTurnStartObject();
        o_EnemyStart.transform.parent = UIObject.transform;
        o_EnemyStart.GetComponent<EnemyTurnStartObjectView>().SetTransform(o_EnemyStart);
        o_EnemyStart.GetComponent<EnemyTurnStartObjectView>().AnimationInStartEnemyTurnStart(1);
        o_EnemyStart.GetComponent<EnemyTurnStartObjectView>().display_title = PlayEnemyTurnTitleSE;

        if(!s_model.GetTutorialClearFlg() &&
           1 == s_model.GetTurnCount())
        {
            // On tutorial turn 1, the enemy turn waits for tutorial step 4, which then calls
            // EnemyTurnController itself.
            o_EnemyStart.GetComponent<EnemyTurnStartObjectView>().func = TutorialEnemyTurn;
        }
        else
        {
            o_EnemyStart.GetComponent<EnemyTurnStartObjectView>().func = EnemyTurnController;
        }
    }

    private void PlayEnemyTurnTitleSE()
    {
        s_soundManager.playSE(define.SE_ENEMYTURN_TITLE);
    }

    /// <summary>
    /// Intro used when the pet's turn follows an enemy turn. It restores the full BGM volume and
    /// plays the enemy-to-pet animation.
    /// </summary>
    private void CreateFromEnemyToPetStartController()
    {
        MiniMapObject.SetActive(false);
        EnemyCamera.SetActive(false);

        s_soundManager.changeVolueBGM(1.0f);
        s_soundManager.stopSE();

        GameObject o_ToPetStart = GetComponent<AdventureObjectFactory>().CreateFromEnemyToPetStartObject();
        o_ToPetStart.transform.parent = UIObject.transform;
        o_ToPetStart.GetComponent<FromEnemyToPetTurnStartObjectView>().SetTransform(o_ToPetStart);
        o_ToPetStart.GetComponent<FromEnemyToPetTurnStartObjectView>().AnimationToEnemyFromPetTurnStart(1);
        // Ends in the same UndisplayCharaBackLayer as CreatePetTurnStartController, so both intros
        // lead to the dice the same way.
        o_ToPetStart.GetComponent<FromEnemyToPetTurnStartObjectView>().func = UndisplayCharaBackLayer;
        // The view calls chara_back_call partway through, so the pet's back layer appears during
        // the animation rather than after it.
        o_ToPetStart.GetComponent<FromEnemyToPetTurnStartObjectView>().chara_back_call = this.DisplayPetInFromEnemyToPetTurn;
        o_ToPetStart.GetComponent<FromEnemyToPetTurnStartObjectView>().display_title = PlayPetTurnTitleSE;
    }

    /// <summary>
    /// Shows the back layer with the pet's turn display. UndisplayCharaBackLayer later hides it.
    /// </summary>
    private void DisplayPetInFromEnemyToPetTurn()
    {
        CharaBackLayerObject.SetActive(true);
		CharaBackLayerObject.GetComponent<CharaBackLayerObjectView>().DisplayCharaTurn();
    }

    /// <summary>
    /// Shows one arrow for each possible direction at a branch. The minimap stays clickable so the
    /// player can check the route before choosing.
    /// </summary>
    private void SelectionBranchWayController()
    {
        SetClickWork(MiniMapObject, true);
		if(s_model.GetTutorialClearFlg())
		{
			SetClickWork(HeadMenuBtn, true);
	    }

        // On tutorial turn 2 no arrows are created; the player is first told to open the map, and
        // CallBackDetailMap creates the arrows through TutorialBranchArrow.
        if(!s_model.GetTutorialClearFlg() &&
           2 == s_model.GetTurnCount())
        {
            GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure6TutoriaiInit();
            return;
        }

        List<int> move_tile_list = s_model.GetMoveTile(s_model.GetNowTileNo());
        foreach(int move_tile_no in move_tile_list)
        {
            //道を選択する矢印を作る
            GameObject branch_arrow_child = GetComponent<AdventureObjectFactory>().CreateBrachSelectionArrow();
            branch_arrow_child.transform.parent = BrachSelectArrowObject.transform;
            branch_arrow_child.GetComponent<BrachSelectArrowObjectView>().select_tile_no = move_tile_no;
            branch_arrow_child.GetComponent<BrachSelectArrowObjectView>().SetTransform();
            branch_arrow_child.GetComponent<BrachSelectArrowObjectView>().push_callback = DecisionBrachArrowController;

			// During the tutorial on turn 2, the arrow for one fixed tile is made unclickable and
			// shown pressed, which steers the player onto a set route.
			if(!s_model.GetTutorialClearFlg() && 
			   2 == s_model.GetTurnCount() &&
			   1104 == move_tile_no)
			{
                SetClickWork(branch_arrow_child, false);

				branch_arrow_child.GetComponent<BrachSelectArrowObjectView>().OnDown();
			}
		}

		//チュートリアル処理320
		if(!s_model.GetTutorialClearFlg() &&
		   4 == s_model.GetTurnCount())
		{
			// Tutorial step 14 runs at the branch on turn 4, once the arrows exist.
			GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure14TutoriaiInit();
		}
    }

    /// <summary>
    /// Creates the same arrows as SelectionBranchWayController, but without the tutorial checks or
    /// the minimap and menu clicks. CallBackDetailMap calls it after the detail map is closed.
    /// </summary>
    private void TutorialBranchArrow()
    {
        List<int> move_tile_list = s_model.GetMoveTile(s_model.GetNowTileNo());
        foreach(int move_tile_no in move_tile_list)
        {
            //道を選択する矢印を作る
            GameObject branch_arrow_child = GetComponent<AdventureObjectFactory>().CreateBrachSelectionArrow();
            branch_arrow_child.transform.parent = BrachSelectArrowObject.transform;
            branch_arrow_child.GetComponent<BrachSelectArrowObjectView>().select_tile_no = move_tile_no;
            branch_arrow_child.GetComponent<BrachSelectArrowObjectView>().SetTransform();
            branch_arrow_child.GetComponent<BrachSelectArrowObjectView>().push_callback = DecisionBrachArrowController;

			if(!s_model.GetTutorialClearFlg() && 
			   2 == s_model.GetTurnCount() &&
			   1104 == move_tile_no)
			{
                SetClickWork(branch_arrow_child, false);

				branch_arrow_child.GetComponent<BrachSelectArrowObjectView>().OnDown();
			}
		}
    }

    /// <summary>
    /// Arrow callback. It locks the minimap and menu, removes every arrow through their shared
    /// parent, and moves the pet toward the chosen tile.
    /// </summary>
    private void DecisionBrachArrowController(int selected_tile_no)
    {
        s_soundManager.playSE(define.SE_BTN);

        SetClickWork(MiniMapObject, false);
        SetClickWork(HeadMenuBtn, false);

        // Removing every arrow before moving stops the player from picking a second direction.
        BrachSelectArrowObject.GetComponent<BrachSelectArrowParentObjectView>().DestroyArrowInSendBroadcastMessage();

        // Records the chosen tile for the step that StartMoveingChara takes next.
        s_model.SetNextMovingTile(selected_tile_no);

        StartMoveingChara();
    }

    /// <summary>
    /// Moves the pet one step to the next tile set in the model and keeps the built tile window
    /// around it. After the step, it either goes to the end-of-turn checks or continues walking.
    /// </summary>
    private void StartMoveingChara()
    {
        //デバッグでステップ量を増やして移動した場合、一気にタイルが増えるので画面に表示するタイルを増やす
        if(s_model.GetNextTileNo() != -1 && !s_model.HasTileData(s_model.GetNextTileNo()))
        {
            // Runs when the next tile has not been built, that is, when a step jumps further than
            // the window reaches.
            int now_colum_number = s_model.GetTileColumnNumber(s_model.GetNowTileNo());
            int next_colum_number = s_model.GetTileColumnNumber(s_model.GetNextTileNo());

            // For example, at column 10 moving to column 14 with a display count of 5, the loop
            // builds columns 14 to 19. For each column built, it destroys one column behind the
            // current position.
            int start_colum_number = now_colum_number + s_balance.DISPLAY_TILE_COUNT - 1;
            for(int colum = start_colum_number; colum <= next_colum_number + s_balance.DISPLAY_TILE_COUNT; colum++)
            {
                CreateTileController(colum);
                DestroyTile(now_colum_number - s_balance.DISPLAY_BACK_TILE_COUNT);
                now_colum_number++;
            }
            now_colum_number = s_model.GetTileColumnNumber(s_model.GetNowTileNo());
            next_colum_number = s_model.GetTileColumnNumber(s_model.GetNextTileNo());
            // Lines are built one column short of the tile loop, for columns 14 to 18 in that
            // example.
            for(int colum = start_colum_number; colum < next_colum_number + s_balance.DISPLAY_TILE_COUNT; colum++)
            {
                CreateTileLineController(colum);
                now_colum_number++;
            }
        }

        s_model.GetPlayCharaObject().GetComponent<CharaObjectView>().CharaJump();

        // The starting tile is saved so the number of columns passed can be worked out after the
        // model moves.
        int before_move_tile_no = s_model.GetNowTileNo();
        // The model moves the pet, and then MovedCharaDataController spends a step and advances
        // the tile window by one column.
        s_model.SetMovingTile();
        MovedCharaDataController();

        // When a move crosses more than one column, the columns in between also need to be built
        // and the ones behind destroyed. MovedCharaDataController only advances the window by one
        // column.
        int moved_tile_no = s_model.GetTileColumnNumber(s_model.GetNowTileNo()) - s_model.GetTileColumnNumber(before_move_tile_no);
        if(1 < moved_tile_no)
        {
            for(int i = 1; i < moved_tile_no; i++)
            {
                // Adding i to the tile number moves i columns, so this is the column i steps past
                // the start.
                int colum = s_model.GetTileColumnNumber(before_move_tile_no + i);
                CreateTileController(
                    colum + (s_balance.DISPLAY_TILE_COUNT - 1)
                );
                CreateTileLineController(
                    colum + (s_balance.DISPLAY_TILE_COUNT - 1)
                );
                DestroyTile(
                    s_model.GetTileColumnNumber(before_move_tile_no - 1 + i)
                );
            }
        }

        //ここで移動不可になっていないかワープで道をおもいっきりとばしていないか
        if(s_model.GetOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_1) < 0)
        {
            // The walk penalty is checked again after every step, since the remaining steps can
            // now fall to or below the penalty.
            int dice_value = s_model.GetWalkCount(define.DICE_KIND_ADVENTURE_1) + s_model.GetOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_1);
            if(dice_value <= 0)
            {
                s_model.ReduceOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_1);
                StartCoroutine( ReduceOwnerSkillWalkCount() );
            }
            else
            {
                CheckWalk();
            }
        }
        else if(s_model.GetOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_2) < 0)
        {
            int dice_value = s_model.GetWalkCount(define.DICE_KIND_ADVENTURE_2) + s_model.GetOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_2);
            if(dice_value <= 0)
            {
                s_model.ReduceOwnerSkillWalkCount(define.DICE_KIND_ADVENTURE_2);
                StartCoroutine( ReduceOwnerSkillWalkCount() );
            }
            else
            {
                CheckWalk();
            }
        }
        else
        {
            // Moves on to CheckWalk when no penalty applies.
            CheckWalk();
        }
    }

    /// <summary>
    /// Waits half a second, refreshes the walk count on the simple result panel so the penalty
    /// shows, and then runs CheckWalk.
    /// </summary>
    IEnumerator ReduceOwnerSkillWalkCount()
    {
        yield return new WaitForSeconds(0.5f);

        if(null != s_model.GetSimpleDiceResult())
        {
            s_model.GetSimpleDiceResult().GetComponent<DiceSimpleResultObjectView>().UpdateWalkCount();
        }

        CheckWalk();
    }

    /// <summary>
    /// With steps left, CheckEnemyInTile(MEET) checks for an enemy on the new tile. If there is
    /// none, the counter is set to -1, which makes the chain's final branch call AdjustNextMove for
    /// the next step.
    /// </summary>
    private void CheckWalk()
    {
        //移動できなかったらターンを終了する
        if(!s_model.GetEnableWalk())
        {
            this.check_turn_end_event = 1;
            CheckPetTurnEndController();
        }
            //残り移動歩数が残っていたら
        else
        {
            CheckEnemyInTile(MEET);
        }
    }

    //連続してチェックしていかなければならないときに使う
    private void CheckPetTurnEndController()
    {
        //災害が発生するか
        if(1 == this.check_turn_end_event)
        {
            // Each step below calls its check and returns. The check either increments the counter
            // and calls back here, or waits on a pop-up or battle whose callback does so later.
            CheckDisasterInTile();
            return;
        }
            //イベントが発生するか
        else if(2 == this.check_turn_end_event)
        {
            CheckEventInTile();
            return;
        }
            //敵に遭遇するか
        else if(3 == this.check_turn_end_event)
        {
            // Step 3 passes END so that an empty tile goes on to step 4 instead of ending the
            // checks.
            CheckEnemyInTile(END);
            return;
        }
        else if(4 == this.check_turn_end_event)
        {
            CheckEnemyDiscoverySkill();
            return;
        }
        else if(5 == this.check_turn_end_event)
        {
            CheckItemDiscoverySkill();
            return;
        }
        else if(6 == this.check_turn_end_event)
        {
            // Step 6 repeats the goal check from MoveCharaController, because the pet can stop on
            // a goal with no steps left.
            foreach(int goal_tile_no in s_model.GetGoalTileNo())
            {
                if(s_model.GetNowTileNo() == goal_tile_no)
                {
                    if(s_model.HasBossTileNo( s_model.GetNowTileNo() ))
                    {
                        SetBattleEnemyInfo(MEET);
                        return;
                    }
                    else
                    {
                        StartCoroutine(GoalController());
                        return;
                    }
                }
            }

            this.check_turn_end_event++;
            CheckPetTurnEndController();
        }
        else if(7 == this.check_turn_end_event)
        {
            // Step 7 shows the enemy-appearance owner skill's pop-up when that skill applies.
            if(RefrectOwnerSkillAppearanceEnemy())
            {
                DisplayOwnerSkilRefrectPopUp();
            }
            else
            {
                this.check_turn_end_event++;
                CheckPetTurnEndController();
            }
        }
        else
        {
            // Final branch. It resets the counter for next time and decides what happens after the
            // checks.
            this.check_turn_end_event = 1;

            //ターン終了の条件を全て満たしていたらターンを終了
            if(define.TURN_PET == s_model.GetPlayTurn())
            {
                // Steps remaining means the checks ran mid-walk, so the pet keeps moving after a
                // short pause.
                if(s_model.GetEnableWalk())
                {
                    StartCoroutine( AdjustNextMove() );
                }
                else if( !s_model.GetTutorialClearFlg() &&
                         1 == s_model.GetTurnCount() )
                {
                    // On tutorial turns 1 to 3, the turn does not change by itself. The tutorial
                    // step's end callback, TutorialTurnChange, changes it.
                    GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure3TutoriaiInit();
                    GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tutorial_adventure3_end = TutorialTurnChange;
                }
                //チュートリアル
                else if(!s_model.GetTutorialClearFlg() &&
                   2 == s_model.GetTurnCount())
                {
                    GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure7TutoriaiInit();
                    GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tutorial_adventure7_end = TutorialTurnChange;
                }
                    //チュートリアル　テキストしゃべらないバージョン
                else if(!s_model.GetTutorialClearFlg() &&
                   3 == s_model.GetTurnCount())
                {
                    GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure10TutoriaiInit();
                    GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tutorial_adventure10_end = TutorialTurnChange;
                }
                else
                {
                    // A one-second pause lets the player see the final position before the enemy
                    // turn starts.
                    StartCoroutine( AdjustTurnChange() );
                }
            }
            else
            {
                // When the checks run on the enemy's turn, for example after enemies move, the
                // turn is handed back right away.
                TurnChangeController();
            }

        }
    }

    /// <summary>
    /// Changes the turn after a one-second pause.
    /// </summary>
    private IEnumerator AdjustTurnChange()
    {
        yield return new WaitForSeconds(1.0f);
        TurnChangeController();
    }

    //移動可能ならモンスターがいるかチェック
    //situation:他の判定の後にくる場合には移動後になる、判定の前くる場合は移動前の判定になる
    private void CheckEnemyInTile(int situation)
    {
        //端までいって来たときには処理を行わない
        if(s_model.HasEnemy(s_model.GetNowTileNo()) && -1 == s_model.IsOneturnBreak())
        {
            // A battle is only started when there is an enemy on the tile and no one-turn break in
            // progress, with -1 as the break count in that case. With the through-enemy skill
            // active, a pop-up lets the pet pass the enemy instead.
            if(RefrectOwnerSkillThroughEnemy())
            {
                DisplayOwnerSkilRefrectPopUp();
            }
            else
            {
                // Every battle started here is a MEET battle, whichever situation was passed in.
                SetBattleEnemyInfo(MEET);
            }
        }
            //モンスターがいなかったら
        else
        {
            //移動後の判定が終わっていなかったらENDは通さない
            if( END == situation )
            {
                // No enemy during the end checks: the chain moves on to step 4.
                this.check_turn_end_event++;
                CheckPetTurnEndController();
            }
                //移動後の判定がすべて終わったら
            else
            {
                // No enemy mid-walk or after enemies move: -1 sends the chain straight to its
                // final branch.
                this.check_turn_end_event = -1;
                CheckPetTurnEndController();
            }
        }
    }

    /// <summary>
    /// Targets the enemy on the current tile. While the tutorial is running, step 11 runs first,
    /// and TutorialEnemyBattle then always starts the battle as MEET.
    /// </summary>
    private void SetBattleEnemyInfo(int situation)
    {
        s_model.SetBattleEnemyID( s_model.GetEnemyNo( s_model.GetNowTileNo() ) );

        if( !s_model.GetTutorialClearFlg() )
        {
            GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure11TutoriaiInit();
            GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tutorial_adventure11_end = TutorialEnemyBattle;
        }
        else
        {
            StartCoroutine(ChangeBattleSceneController(situation));
        }
    }

    //災害が発生するかチェック
    private void CheckDisasterInTile()
    {
        //端までいって来たときには処理を行わない
        if(!s_model.HasDisaster(s_model.GetNowTileNo()))
        {
            // No disaster on this tile: the chain moves on to step 2.
            this.check_turn_end_event++;
            CheckPetTurnEndController();
        }
        else
        {
            // The disaster-guard skill cancels the disaster. Its pop-up's callback moves the chain
            // on.
            if(RefrectOwnerSkillDesasterGard())
            {
                DisplayOwnerSkilRefrectPopUp();
                return;
            }

            Dictionary<int, string> text_dic = ReadXml.ReadDisasterText();

            GameObject o_PopUp = GetComponent<AdventureObjectFactory>().CreatePopUpObject();
            // The pop-up starts unclickable, and PopUpDisplayComplete enables it once it has
            // appeared.
            this.SetClickWork(o_PopUp, false);

            // The model picks which disaster, if any, happens. Each kind is stored and takes
            // effect on the next pet turn.
            int kind = s_model.CalcuateDisasterOccurrence();

            if(define.DISASTER_MOVE_CHANGE == kind)
            {
                int disaster_value = s_model.GetDisasterValue();
                o_PopUp.GetComponent<PopupObjectView>().SetDisasterContent(text_dic[1], "災害マスだ！\n砂漠は歩きづらい", "次ターン移動マイナス" + disaster_value.ToString());
                // A movement penalty is applied in RefrectDisasterSkillInDiceSkill at the next
                // roll.
                s_model.SetDisasterKind(define.DISASTER_MOVE_CHANGE);
            }
            else if(define.DISASTER_ONE_TURN_BREAK == kind)
            {
                o_PopUp.GetComponent<PopupObjectView>().SetDisasterContent(text_dic[1], "災害マスだ！\n寒くて動けない", "次ターン一回休み");
                // A one-turn break is picked up by UndisplayCharaBackLayer when the next pet turn
                // starts.
                s_model.SetDisasterKind(define.DISASTER_ONE_TURN_BREAK);
            }
            else if(define.DISASTER_ENEMY == kind)
            {
                o_PopUp.GetComponent<PopupObjectView>().SetDisasterContent(text_dic[1], "災害マスだ！\n暗闇から突然襲われた！", "次ターン開始時モンスター出現！");
                // A disaster enemy is placed and fought at the start of the next
                // CreateMoveDiceController.
                s_model.SetDisasterKind(define.DISASTER_ENEMY);
            }
            else
            {
                o_PopUp.GetComponent<PopupObjectView>().SetDisasterContent(text_dic[1], "災害マスだ！", "うまくよけた！");
                // Kind 0 records that the disaster was dodged, so nothing carries over to the next
                // turn.
                s_model.SetDisasterKind(0);
            }

            o_PopUp.GetComponent<PopupObjectView>().AnimationDisplayPopUp();
            // Clicking the pop-up calls StartDisasterResult, which moves the chain on to the event
            // check.
            o_PopUp.GetComponent<PopupObjectView>().display_complete = PopUpDisplayComplete;
            o_PopUp.GetComponent<PopupObjectView>().click_popup = StartDisasterResult;
        }
    }

    //イベントが発生するかチェック
    private void CheckEventInTile()
    {
        // No event on this tile: the chain moves on to step 3.
        if(!s_model.HasEvent(s_model.GetNowTileNo()))
        {
            this.check_turn_end_event++;
            CheckPetTurnEndController();
            return;
        }

        //SEを流す
        s_soundManager.playSE(define.SE_STAR);

        // DestroyEventSS is broadcast to the tile's children to remove the event marker, and
        // missing receivers are ignored.
        s_model.GetTileObject(s_model.GetNowTileNo()).BroadcastMessage("DestroyEventSS",SendMessageOptions.DontRequireReceiver);

        // A burst object is placed at the marker's position, 2.3 units above the tile.
        GameObject o_starte = GetComponent<AdventureObjectFactory>().CreateEventStarteObject();
        o_starte.transform.parent = s_model.GetTileObject(s_model.GetNowTileNo()).transform;
        Vector3 pos = s_model.GetTilePosiotion(s_model.GetNowTileNo());
        pos.y += 2.3f;
        o_starte.transform.position = pos;

        //アイテムの処理
        SetGetItemData(9, define.KIND_EVNT);
    }

    //ポップアップが生成された時に呼ぶメソッド
    private void PopUpDisplayComplete(GameObject obj)
    {
        // Called by a pop-up once it has appeared, so it cannot be clicked while it is still
        // animating in.
        this.SetClickWork(obj, true);
    }

    //ポップアップが押された時に呼ぶメソッド
    private void StartDisasterResult(GameObject obj)
    {
        // Disaster pop-up click. It locks the pop-up and moves the chain on.
        s_soundManager.playSE(define.SE_CANCEL);
        this.SetClickWork(obj, false);
        //判定を次に移す
        this.check_turn_end_event++;
        CheckPetTurnEndController();
    }

    /// <summary>
    /// Event pop-up click. It turns off the tile's event so it cannot fire again, which also
    /// changes the tile's minimap icon, and then moves the chain on.
    /// </summary>
    private void StartEventResult(GameObject obj)
    {
        s_soundManager.playSE(define.SE_CANCEL);
        this.SetClickWork(obj, false);
        //一回遇ったら見つからないようにする
        s_model.SetEventTile(s_model.GetNowTileNo(), false);
        //判定を次に移す
        this.check_turn_end_event++;
        CheckPetTurnEndController();
    }


    //バトルへのシーン遷移リクエスト（situationは動作の始まったところを定義）
    private IEnumerator ChangeBattleSceneController(int situation)
    {
        // Frees unused assets before the battle layer is loaded, then waits half a second before
        // stopping the BGM and starting the battle intro.
        Resources.UnloadUnusedAssets();

        yield return new WaitForSeconds(0.5f);

        s_soundManager.stopBgm();
        s_soundManager.stopSE();

        s_soundManager.playSE(define.SE_BATTLE_START);
        GameObject o_Battle_ss = GetComponent<AdventureObjectFactory>().CreateBattleStartObject();
        o_Battle_ss.transform.parent = UIObject.transform;

        // The situation picks the intro text: MEET and DISASTER have their own, and anything else,
        // including SKILL, uses the dice-skill version.
        if(MEET == situation)
        {
            o_Battle_ss.GetComponent<ChangeToBattleSceneObjectView>().SetOrderHappenToMeet();
        }
        else if(DISASTER == situation)
        {
            o_Battle_ss.GetComponent<ChangeToBattleSceneObjectView>().SetOrderHappenToDisaster();
        }
        else
        {
            o_Battle_ss.GetComponent<ChangeToBattleSceneObjectView>().SetOrderDiceSkill();
        }
        o_Battle_ss.GetComponent<ChangeToBattleSceneObjectView>().DisplayBattleStartAnimation();
        o_Battle_ss.GetComponent<ChangeToBattleSceneObjectView>().func = AdjustSceneChangeInBattle;

        // Moves the intro two units lower on z so it layers above the rest of UIObject.
        Vector3 pos = o_Battle_ss.transform.position;
        pos.z -= 2;
        o_Battle_ss.transform.position = pos;
    }

    /// <summary>
    /// Called when the battle intro finishes. It plays the transition sound and switches scenes a
    /// second later.
    /// </summary>
    private void AdjustSceneChangeInBattle(GameObject obj)
    {
        s_soundManager.playSE(define.SE_CHANGE_SCENE);
        StartCoroutine( ChangeScene(obj) );
    }

    /// <summary>
    /// AllObject is deactivated rather than destroyed, so BackSceneFromBattle can resume with every
    /// tile, enemy and the model unchanged.
    /// </summary>
    private IEnumerator ChangeScene(GameObject o_Battle_ss)
    {
        yield return new WaitForSeconds(1.0f);

        Destroy (o_Battle_ss);

        AllObject.SetActive(false);
        Resources.UnloadUnusedAssets();

        // The battle layer is loaded from Resources, renamed so other code can find it, placed one
        // unit lower on z and initialized.
        GameObject battle_scene = Instantiate(Resources.Load("SceneLayer/Battle"), Vector3.zero, Quaternion.identity) as GameObject;
        battle_scene.name = define.BATTLE_MAIN_OBJECT_NAME;
        battle_scene.transform.position = new Vector3(0, 0, -1);
        battle_scene.GetComponent<BattleController>().Init();
    }

    /// <summary>
    /// Pauses half a second between steps so each jump can be seen.
    /// </summary>
    private IEnumerator AdjustNextMove()
    {
        yield return new WaitForSeconds(0.5f);
        
        MoveCharaController();
    }

    /// <summary>
    /// Bookkeeping after every step. It plays the pet's step animation, spends one step, refreshes
    /// the counter on the panel, moves the tile window forward one column and rebuilds the minimap.
    /// </summary>
    private void MovedCharaDataController()
    {
        s_model.GetPlayCharaObject().GetComponent<CharaObjectView>().StartCharaSS();

        s_model.ReduceWalkCount();
        if(null != s_model.GetSimpleDiceResult())
        {
            s_model.GetSimpleDiceResult().GetComponent<DiceSimpleResultObjectView>().UpdateWalkCount();
        }

        // For example, at column 7 with a display count of 5 and a back count of 2, column 11 is
        // built here and DestroyTile(5) removes column 4.
        CreateTileController(
            s_model.GetTileColumnNumber(s_model.GetNowTileNo()) + (s_balance.DISPLAY_TILE_COUNT - 1)
        );
        CreateTileLineController(
            s_model.GetTileColumnNumber(s_model.GetNowTileNo()) + (s_balance.DISPLAY_TILE_COUNT - 1)
        );
        DestroyTile(
            s_model.GetTileColumnNumber(s_model.GetNowTileNo()) - s_balance.DISPLAY_BACK_TILE_COUNT
        );

        // Old minimap icons are removed before the rebuild so they do not pile up.
        MiniMapObject.gameObject.BroadcastMessage("DestroyObject",SendMessageOptions.DontRequireReceiver);

        //ミニマップを作る()
        for (int create_tile_col = -1; create_tile_col < s_balance.DISPLAY_TILE_COUNT;create_tile_col++)
        {
            CreateMiniMapController(
                create_tile_col
            );
        }
    }

    /// <summary>
    /// Removes the 11 tiles of one column. DestroyTile subtracts one from del_col, so
    /// DestroyTile(5) clears column 4.
    /// </summary>
    private void DestroyTile(int del_col)
    {
        int del_tile_no = del_col - 1;

        //画面に6歩分のタイル生成
        for (int create_tilw_row = -5; create_tilw_row < 6; create_tilw_row++)
        {
            int del_row = del_tile_no + create_tilw_row * 100 + define.TILE_BASE;
            // The model drops the tile from its lookup and returns its object, or null when the
            // number has no tile or the tile was never built.
            GameObject destroy_obj = s_model.DestroyTiletData(del_row);
            if(null == destroy_obj)
            {
                continue;
            }

            // Destroying the parent also removes its decorations and path lines, since they are
            // its children.
            Destroy(destroy_obj);
        }
    }

    /// <summary>
    /// Runs the enemy turn. If the pet stands on an enemy, a battle starts. Otherwise every listed
    /// enemy moves, their board objects are updated, and the turn ends after a pause.
    /// </summary>
    private void EnemyTurnController()
    {
        MiniMapObject.SetActive(true);
        EnemyCamera.SetActive(true);

        GameObject o_EnemyMove = GetComponent<AdventureObjectFactory>().CreateEnemyMoveObject();
        o_EnemyMove.transform.parent = UIObject.transform;
        // Shows the enemy-move display at y = -370.
        o_EnemyMove.transform.position = new Vector3(0,-370,0);

        // The through-enemy skill lets the pet avoid a battle on the enemy's turn.
        bool refrect = false;
        if(RefrectOwnerSkillThroughEnemy())
        {
            Dictionary<int, int> effect_list = s_model.GetOwnerSkillEffect(s_model.GetPlayOwnerKind());
            foreach(int key in effect_list.Keys)
            {
                if(define.OWNER_SKILL_THROUGH_ENEMY == key)
                {
                    refrect = true;
                }
            }
        }

        // Same battle condition as CheckEnemyInTile: an enemy on the tile, no break in progress,
        // and no skill protection.
        if(s_model.HasEnemy(s_model.GetNowTileNo()) && -1 == s_model.IsOneturnBreak() && !refrect)
        {
            //判定ポップアップを消す
            Destroy(o_EnemyMove);
            s_model.SetBattleEnemyID(s_model.GetEnemyNo(s_model.GetNowTileNo()));
            StartCoroutine(ChangeBattleSceneController(MEET));
        }
        else
        {
            // During the tutorial, enemies stay still on every turn except turn 3.
            if(!s_model.GetTutorialClearFlg() && 
               3 != s_model.GetTurnCount())
            {
                
            }
            else
            {
                Dictionary<int, int> enemy_list = s_model.GetEnemyList();

                foreach(int key in enemy_list.Keys)
                {
                    // The list's value is the enemy's current tile. The model moves the enemy and
                    // returns its new tile.
                    int enemy_tile_no = s_model.SetAndGetEnemyMoveTileNo(enemy_list[key]);

                    // An enemy that moves off the built tiles loses its board object but keeps its
                    // data, so it can be drawn again when the window reaches it.
                    if( !s_model.HasTileData(enemy_tile_no) )
                    {
                        //描写対象外だったら最後の位置は歴史上の位置として取っておくためデータは消さない
                        s_model.DestroyEnemyData(key);
                    }
                    else if(enemy_tile_no == enemy_list[key])
                    {
                        // An enemy that did not move needs no board update.
                        continue;
                    }
                        //一度EnemyObjectを消したけど歴史上の位置が描写対象になったとき
                    else 
                    {
                        //一回も描写したことがないなら作る
                        if(!s_model.HasEnemyData(key))
                        {
                            // An object is created both for an enemy never drawn before and for
                            // one whose object was destroyed off-screen.
                            CreateEnemyObjectController(enemy_tile_no);
                        }
                            //一度EnemyObjectを消したけど歴史上の位置が描写対象になったとき
                        else if(null == s_model.GetEnemyObject(key))
                        {
                            // An enemy that has data but no object, because it went off-screen
                            // earlier, gets a new one.
                            CreateEnemyObjectController(enemy_tile_no);
                        }
                        else
                        {
                            //位置を移動する
                            s_model.GetEnemyObject(key).GetComponent<EnemyObjectView>().MoveEnemy(enemy_tile_no);
                        }
                    }
                }
            }

            //次のアニメを動かす前に消しておく
            StartCoroutine( AdjustEnemyTurn(o_EnemyMove) );
        }
    }

    /// <summary>
    /// Waits one second for enemy moves to animate, rebuilds the minimap, then checks whether an
    /// enemy now stands on the pet's tile.
    /// </summary>
    private IEnumerator AdjustEnemyTurn(GameObject display_move)
    {
        //アニメーションがある場合ここでWaitを設定する
        yield return new WaitForSeconds(1.0f);

        Destroy(display_move);

        // The minimap is rebuilt so its icons show where the enemies moved.
        MiniMapObject.gameObject.BroadcastMessage("DestroyObject",SendMessageOptions.DontRequireReceiver);

        for (int create_tile_col = -1; create_tile_col < s_balance.DISPLAY_TILE_COUNT;create_tile_col++)
        {
            CreateMiniMapController(
                create_tile_col
            );
        }

        //エネミーターン終了
        CheckEnemyInTile(ENEMY);
    }

    //hp出現スキルのチェック
    private void CheckEnemyDiscoverySkill()
    {
        // The skill value is the first die whose skill kind is enemy discovery, its level plus
        // that die's owner-skill bonus; the first die wins when both have it. For example, level 2
        // plus bonus 1 gives 3.
        int set_value = 0;
        //出現率が上がっているスキルレベルの値も足す
        if(define.FIELD_SKILL_ENEMY == s_model.GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_1))
        {
            set_value += s_model.GetDependMapDiceLv(define.DICE_KIND_ADVENTURE_1)
                + s_model.GetOwnerskillPlus(define.DICE_KIND_ADVENTURE_1);
        }
        else if(define.FIELD_SKILL_ENEMY == s_model.GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_2))
        {
            set_value += s_model.GetDependMapDiceLv(define.DICE_KIND_ADVENTURE_2)
                + s_model.GetOwnerskillPlus(define.DICE_KIND_ADVENTURE_2);
        }

        //レベルの値が０だった場合この時点で処理を抜ける
        if(0 == set_value)
        {
            //チェックするのを終了する
            this.check_turn_end_event++;
            CheckPetTurnEndController();
            return;
        }
        //モンスターがすでに存在していたらそこで終了
        if(s_model.HasEnemy(s_model.GetNowTileNo()))
        {
            //チェックするのを終了する
            this.check_turn_end_event++;
            CheckPetTurnEndController();
            return;
        }

        // The model rolls against the skill value. An enemy is spawned only if the roll succeeds
        // and the tile accepts one.
        if(s_model.CalculationDiceSkillEnemy(set_value))
        {
            //タイルにデータが出来ているかチェックする
            if(s_model.CreateEnemyTile(s_model.GetNowTileNo()))
            {
                // The enemy object is created only when the pop-up is clicked, in
                // SetEnemyDiscovarySkillInfo.
                DisplayEnemySkillSuccessPopUp();
                return;
            }
        }
        //チェックするのを終了する
        this.check_turn_end_event++;
        CheckPetTurnEndController();
    }

    /// <summary>
    /// Shows the enemy-discovery pop-up with its title and body text, entries 1 and 2 of the text
    /// table.
    /// </summary>
    private void DisplayEnemySkillSuccessPopUp()
    {
        Dictionary<int,string> discouvery_dictionary = ReadXml.ReadEnemyDiscoverySkillText();

        GameObject o_popup = GetComponent<AdventureObjectFactory>().CreatePopUpObject();
        this.SetClickWork(o_popup, false);
        o_popup.GetComponent<PopupObjectView>().SetContent(discouvery_dictionary[1], discouvery_dictionary[2]);

        o_popup.GetComponent<PopupObjectView>().AnimationDisplayPopUp();
        o_popup.GetComponent<PopupObjectView>().display_complete = PopUpDisplayComplete;
        o_popup.GetComponent<PopupObjectView>().click_popup = SetEnemyDiscovarySkillInfo;
    }

    /// <summary>
    /// Enemy-discovery pop-up click. It places the spawned enemy on the tile and starts a SKILL
    /// battle. The chain resumes from BackSceneFromBattle.
    /// </summary>
    private void SetEnemyDiscovarySkillInfo(GameObject obj)
    {
        s_soundManager.playSE(define.SE_CANCEL);
        SetClickWork(obj, false);

        //モンスターをタイル情報に入れて表示させる
        CreateEnemyObjectController( s_model.GetNowTileNo() );

        //戦闘に移るための判定へ進める
        SetBattleEnemyInfo(SKILL);
    }

    //アイテム発見スキルのチェック
    private void CheckItemDiscoverySkill()
    {
        // Item discovery uses the same value as enemy discovery, but for the die whose skill kind
        // is item discovery.
        int set_value = 0;
        //アイテム出現率が上がっているスキルレベルの値も足す
        if(define.FIELD_SKILL_ITEM == s_model.GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_1))
        {
            set_value += s_model.GetDependMapDiceLv(define.DICE_KIND_ADVENTURE_1)
                + s_model.GetOwnerskillPlus(define.DICE_KIND_ADVENTURE_1);
        }
        else if(define.FIELD_SKILL_ITEM == s_model.GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_2))
        {
            set_value += s_model.GetDependMapDiceLv(define.DICE_KIND_ADVENTURE_2)
                + s_model.GetOwnerskillPlus(define.DICE_KIND_ADVENTURE_2);
        }

        //レベルの値が０だった場合この時点で処理を抜ける
        if(0 == set_value)
        {
            this.check_turn_end_event++;
            CheckPetTurnEndController();
            return;
        }

        //強制イベントの場合はスキルで見つかったこととする
        if(!s_model.GetTutorialClearFlg() &&
           3 == s_model.GetTurnCount())
        {
            // On tutorial turn 3 the item is always found, with no roll and no check for an event
            // on the tile.
            SetGetItemData(set_value, define.FIELD_SKILL_ITEM);
        }
        //発動してアイテムが得られるかチェック
        //すでにイベントがタイルに配置されていたら処理を終了させる
        else if(s_model.GetTutorialClearFlg() && 
           !s_model.HasEvent(s_model.GetNowTileNo()) && 
           s_model.CalculationDiceSkillItem(set_value))
        {
            //スキルでのアイテム発見として、ポップアップの表示以外はイベントと同じ処理
            SetGetItemData(set_value, define.FIELD_SKILL_ITEM);
        }
        else
        {
            // A failed roll, a tile that already has an event, or an unfinished tutorial moves the
            // chain on to step 6.
            this.check_turn_end_event++;
            CheckPetTurnEndController();
        }
    }

    /// <summary>
    /// Shared by event tiles and the item skill. The model picks an item for the level and kind; if
    /// it returns none, the chain moves on, and otherwise the item is added and the matching pop-up
    /// is shown.
    /// </summary>
    private void SetGetItemData(int skill_lv, int kind)
    {
        int get_item_no;
        ItemData get_item;
        // The level and kind are passed to the model, which returns the item number and its data
        // through out parameters.
        s_model.CalculationGetItem(skill_lv, out get_item_no, out get_item, kind);

        //アイテムを所持していなかったら処理を行わない
        if (null == get_item)
        {
            //チェックするのを終了する
            this.check_turn_end_event++;
            CheckPetTurnEndController();
            return;
        }

        //アイテムを所持数に加える
        s_model.SetGetItem(get_item_no);
        // Refreshes the header so the new item count shows.
        SetHeadInfo();

        // Only the item-skill pop-up and the event pop-up follow.
        if(define.FIELD_SKILL_ITEM == kind)
        {
            DisplayItemSkillSuccessPopUp(get_item_no, get_item, kind);
        }
        else if(define.KIND_EVNT == kind)
        {
            DisplayEventPopUp(get_item_no, get_item, kind);
        }
    }

    /// <summary>
    /// Item-skill pop-up. The item is already in the inventory, and the click only moves the chain
    /// on.
    /// </summary>
    private void DisplayItemSkillSuccessPopUp(int item_no, ItemData item, int kind)
    {
        s_soundManager.playSE(define.SE_POPUP, 1.0f);

        Dictionary<int,string> discouvery_dictionary = ReadXml.ReadItemDiscoverySkillText();

        GameObject o_popup = GetComponent<AdventureObjectFactory>().CreatePopUpObject();
        this.SetClickWork(o_popup, false);
        o_popup.GetComponent<PopupObjectView>().SetItemContent(discouvery_dictionary[1], item, item_no, kind);

        o_popup.GetComponent<PopupObjectView>().AnimationDisplayPopUp();
        o_popup.GetComponent<PopupObjectView>().display_complete = PopUpDisplayComplete;
        o_popup.GetComponent<PopupObjectView>().click_popup = SetItemDiscovarySkillInfo;
    }

    /// <summary>
    /// Event pop-up. Unlike the item-skill pop-up, clicking it also turns off the tile's event
    /// through StartEventResult.
    /// </summary>
    private void DisplayEventPopUp(int item_no, ItemData item, int kind)
    {
        s_soundManager.playSE(define.SE_POPUP, 1.0f);

        Dictionary<int,string> discouvery_dictionary = ReadXml.ReadEventText();

        GameObject o_popup = GetComponent<AdventureObjectFactory>().CreatePopUpObject();
        this.SetClickWork(o_popup, false);
        o_popup.GetComponent<PopupObjectView>().SetItemContent(discouvery_dictionary[1], item, item_no, kind);

        o_popup.GetComponent<PopupObjectView>().AnimationDisplayPopUp();
        o_popup.GetComponent<PopupObjectView>().display_complete = PopUpDisplayComplete;
        o_popup.GetComponent<PopupObjectView>().click_popup = StartEventResult;
    }

    //ポップアップが押された時に呼ぶメソッド
    private void SetItemDiscovarySkillInfo(GameObject obj)
    {
        // Item-skill pop-up click. It locks the pop-up and moves the chain on.
        s_soundManager.playSE(define.SE_CANCEL);
        SetClickWork(obj, false);

        //判定を次に移す
        this.check_turn_end_event++;
        CheckPetTurnEndController();
    }

    /// <summary>
    /// Waits half a second, removes the goal marker, switches to the result BGM and plays the goal
    /// animation.
    /// </summary>
    private IEnumerator GoalController()
    {
        yield return new WaitForSeconds(0.5f);
        
        s_model.GetTileObject(s_model.GetNowTileNo()).BroadcastMessage("DestroyGoalSS",SendMessageOptions.DontRequireReceiver);

        s_soundManager.playBGM(define.BGM_RESULT);

        GameObject o_anim = GetComponent<AdventureObjectFactory>().CreateGoalReachingAnimObject();
        o_anim.transform.parent = UIObject.transform;

        o_anim.transform.localPosition = new Vector3(0, 0, -5);
        o_anim.GetComponent<GoalReachingSSObjectView>().StartReachinGoalAnim();

        // The map's clear items are keyed by goal tile number, so each goal can have its own bonus
        // or none.
        Dictionary<int, int> data = s_model.GetMapClearItem();
        if(!data.ContainsKey( s_model.GetNowTileNo() ))
        {
            o_anim.GetComponent<GoalReachingSSObjectView>().anim_complete = ChangeSceneInResultController;
        }
        else
        {
            // With a bonus, its pop-up is shown before the result layer; without one, the result
            // layer follows the animation directly.
            o_anim.GetComponent<GoalReachingSSObjectView>().anim_complete = ClearItemGetController;
        }
    }

    private void ClearItemGetController()
    {
        // The item number is read again using the current tile as the key. GoalController only
        // sets this callback when that key exists.
        Dictionary<int, int> data = s_model.GetMapClearItem();

        s_soundManager.playSE(define.SE_POPUP, 1.0f);
        GameObject o_popup = GetComponent<AdventureObjectFactory>().CreatePopUpObject();
        this.SetClickWork(o_popup, false);
        // The bonus uses the event display kind, with a fixed title string.
        o_popup.GetComponent<PopupObjectView>().SetItemContent("クリアボーナスゲット", s_model.GetItemData(data[s_model.GetNowTileNo()]), data[s_model.GetNowTileNo()], define.KIND_EVNT);

        o_popup.GetComponent<PopupObjectView>().AnimationDisplayPopUp();
        o_popup.GetComponent<PopupObjectView>().display_complete = PopUpDisplayComplete;
        o_popup.GetComponent<PopupObjectView>().click_popup = ClearItemPopUpEnd;
    }

    /// <summary>
    /// Bonus pop-up click. It locks the pop-up and goes on to the result layer.
    /// </summary>
    private void ClearItemPopUpEnd(GameObject obj)
    {
        s_soundManager.playSE(define.SE_CANCEL);
        SetClickWork(obj, false);

        ChangeSceneInResultController();
    }

    //シーンを変えてリザルト
    private void ChangeSceneInResultController()
    {
        // Fades to black before the result layer loads. The layer is scaled up tenfold to cover
        // the screen, and AnimationAlphaIncrease calls AdjustSceneChange when the fade ends.
        SceneChangeLayer.SetActive(true);
        SceneChangeLayer.GetComponent<tk2dSprite>().SetSprite("black");
        SceneChangeLayer.transform.localScale = new Vector3(10, 10, 10);

        SceneChangeLayer.AddComponent<AnimationAlphaIncrease>();
        SceneChangeLayer.GetComponent<AnimationAlphaIncrease>().Display();
        SceneChangeLayer.GetComponent<AnimationAlphaIncrease>().func = AdjustSceneChange;
    }

    /// <summary>
    /// Destroys the adventure objects and the shared adventure object, since no battle will return
    /// to them, frees the assets, and shows the result layer a second later.
    /// </summary>
    private void AdjustSceneChange()
    {
		Debug.Log("AdjustSceneChange");
		SceneChangeLayer.SetActive(true);

        Destroy(GameObject.Find("Adventure/AllObject"));
        Destroy(GameObject.Find(define.ADVENTURE_COMMON_OBJECT_NAME));

        Resources.UnloadUnusedAssets();

        StartCoroutine( DisplayResultSceneController() );
    }

    /// <summary>
    /// Hides the fade layer and loads the result layer from Resources, renamed, placed one unit
    /// lower on z and initialized.
    /// </summary>
    private IEnumerator DisplayResultSceneController()
    {
        yield return new WaitForSeconds(1.0f);

        SceneChangeLayer.SetActive(false);

        GameObject result_scene = Instantiate(Resources.Load("SceneLayer/Result"), Vector3.zero, Quaternion.identity) as GameObject;
        result_scene.name = define.RESULT_MAIN_OBJECT_NAME;
        result_scene.transform.position = new Vector3(0, 0, -1);
        result_scene.GetComponent<ResultController>().Init();
    }

    /// <summary>
    /// Skill button handler. If the skill is not available, it shows an info pop-up with the
    /// remaining turns; otherwise it asks whether to use the skill now.
    /// </summary>
    private void OwnerSkillController()
	{
        SetClickWork(OwnerSkillBtnObject, false);
        s_soundManager.playSE(define.SE_BTN);
		// Removes the tutorial step-8 prompt, since pressing the button completes that step.
		if(null != GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Adventure_8"))
		{
	        Destroy(GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Adventure_8").gameObject);
		}

        if(!s_model.GetOwnerSkillEnableFlg())
        {
	        //発動できない場合はコメントを出す
	        Dictionary<int, string> dictionary = ReadXml.ReadOwnerSkillText();
	        Dictionary<int, int> skill_effect = s_model.GetOwnerSkillEffect(s_model.GetPlayOwnerKind());

	        GameObject o_popup = GetComponent<AdventureObjectFactory>().CreatePopUpObject();
	        o_popup.transform.parent = UIObject.transform;
	        o_popup.transform.localPosition = new Vector3(0, 0, -5);
	        SetClickWork(o_popup, false);
	        // The info pop-up shows how many turns remain, the skill name and its effects.
	        o_popup.GetComponent<PopupObjectView>()
	            .SetContentUsingOwnerSkill(dictionary[1], s_model.GetNowOwnerSkillTurnCount(), s_model.GetOwnerSkillName(s_model.GetPlayOwnerKind()), skill_effect);

	        o_popup.GetComponent<PopupObjectView>().AnimationDisplayPopUpNotDelay();
	        o_popup.GetComponent<PopupObjectView>().display_complete = PopUpDisplayComplete;
            // Clicking the info pop-up calls CheckOwnerSkillPopUp, which enables the skill button
            // again.
            o_popup.GetComponent<PopupObjectView>().click_popup = CheckOwnerSkillPopUp;
		}
        else
        {
            //発動できる場合はスキル使うかこの状況で発動させるか聞く
			
            GameObject o_popup = GetComponent<AdventureObjectFactory>().CreateOwnerSkillPopUpObject();
            o_popup.transform.parent = UIObject.transform;
            o_popup.transform.localPosition = new Vector3(0, 0, -5);
            Dictionary<int, string> dictionary = ReadXml.ReadOwnerSkillText();
            Dictionary<int, int> skill_effect = s_model.GetOwnerSkillEffect(s_model.GetPlayOwnerKind());
            // The confirm pop-up shows how many turns the effect will last, read from the owner
            // kind's data.
            o_popup.GetComponent<OwnerSkillPopUpObjectView>().SetContent(dictionary[1], s_model.GetOwnerSkillEffecttTurn(s_model.GetPlayOwnerKind()), s_model.GetOwnerSkillName(s_model.GetPlayOwnerKind()), skill_effect);
            o_popup.GetComponent<OwnerSkillPopUpObjectView>().AnimationDisplayPopUp();
            o_popup.GetComponent<OwnerSkillPopUpObjectView>().display_complete = OwnerSkillPopUpDisplayComplete;
            // The yes and no buttons start unclickable until OwnerSkillPopUpDisplayComplete
            // enables them.
            o_popup.GetComponent<OwnerSkillPopUpObjectView>().click_btn = OwnerSkillUseController;

        }
	}

	private void OwnerSkillPopUpDisplayComplete(GameObject yes, GameObject no)
    {
        SetClickWork(yes, true);
        SetClickWork(no, true);
    }

	/// <summary>
	/// Called with the player's yes or no choice. Either way the skill button is re-enabled and the
	/// pop-up is closed.
	/// </summary>
	private void OwnerSkillUseController(bool selection, GameObject obj)
	{
        this.SetClickWork(OwnerSkillBtnObject, true);

        this.SetClickWork(obj.GetComponent<OwnerSkillPopUpObjectView>().Yesbtn, false);
        this.SetClickWork(obj.GetComponent<OwnerSkillPopUpObjectView>().Nobtn, false);

		obj.GetComponent<OwnerSkillPopUpObjectView>().AnimationUndisplayPopUp();

        if(!selection)
        {
            s_soundManager.playSE(define.SE_CANCEL);
            PetStatusObject.SetActive(true);
        }
        else
        {
            // Using the skill clears the available flag and starts the countdown of active turns.
            // TurnChangeController counts it down, and the Refrect checks require it to be
            // non-zero.
            s_soundManager.playSE(define.SE_BTN);
            //スキルを使ったことを通達する
            s_model.SetOwnerSkillEnableFlg(false);
            //スキルが効いているターン数を設定する
            s_model.SetOwnerSkillTurnCount(s_model.GetOwnerSkillEffecttTurn(s_model.GetPlayOwnerKind()));
			OwnerSkillBtnObject.GetComponent<OwnerSkillBtnObjectView>().SetSprite(s_model);

			UserdOwnerSkillAnim();

			//チュートリアル処理395
			if(!s_model.GetTutorialClearFlg() && 
			   3 == s_model.GetTurnCount())
			{
				// In the tutorial on turn 3, the dice were held back in CreateMoveDiceController.
				// Tutorial step 9 now creates them when it ends.
				GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure9TutoriaiInit();
				GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tutorial_adventure9_end = CreateMoveDiceController;
			}
        }
	}

    /// <summary>
    /// Plays the skill sound and places the effect one unit below the pet.
    /// </summary>
    private void UserdOwnerSkillAnim()
    {
        s_soundManager.playSE(define.SE_OWNERSKILL);

        GameObject o_effect = GetComponent<AdventureObjectFactory>().CreateOwnerSkillEffectObject();
        Vector3 vec = s_model.GetPlayCharaObject().transform.position;
        vec.y -= 1;
        o_effect.transform.position = vec;

        StartCoroutine(EndOwnerEffect());
    }

    /// <summary>
    /// Shows the minimap and status at once. After one second it shows the UI again, unlocks the
    /// menu once the tutorial is cleared, and refreshes the status values.
    /// </summary>
    private IEnumerator EndOwnerEffect()
    {
        MiniMapObject.SetActive(true);
        PetStatusObject.SetActive(true);

        yield return new WaitForSeconds(1f);
        
        UIObject.SetActive(true);

		if(s_model.GetTutorialClearFlg())
		{
			this.SetClickWork(HeadMenuBtn, true);
    	}

        PetStatusObject.GetComponent<PetStatusObjectVIew>().SetStatusValue();
    }




    //スキルの反映を促すポップアップの表示
    private void DisplayOwnerSkilRefrectPopUp()
    {
        // Shows the pop-up confirming that an owner skill took effect, and chooses its click
        // handler from the skill's effect keys.
        Dictionary<int, string> dictionary = ReadXml.ReadOwnerSkillRefrectText();
        Dictionary<int, int> skill_effect = s_model.GetOwnerSkillEffect(s_model.GetPlayOwnerKind());

        GameObject o_popup = GetComponent<AdventureObjectFactory>().CreatePopUpObject();
        this.SetClickWork(o_popup, false);
        o_popup.GetComponent<PopupObjectView>()
            .SetContentRefrectOwnerSkill(dictionary[1], s_model.GetOwnerSkillName(s_model.GetPlayOwnerKind()), skill_effect);

        o_popup.GetComponent<PopupObjectView>().AnimationDisplayPopUp();
        o_popup.GetComponent<PopupObjectView>().display_complete = PopUpDisplayComplete;

        // Every key sets the handler again, so the last matching key in the dictionary's
        // enumeration order decides. Keys not named below send the click to
        // DisplayDiceResultController.
        foreach(int skill_kind in skill_effect.Keys)
        {
            if(define.OWNER_SKILL_APPEARANCE_ENEMY == skill_kind)
            {
                o_popup.GetComponent<PopupObjectView>().click_popup = CallCreateEnemyMethodFromOwnerSkillPopUp;
            }
            else if(define.OWNER_SKILL_APPEARANCE_ENEMY == skill_kind)
            {
                o_popup.GetComponent<PopupObjectView>().click_popup = CallCheckTileMethodFromOwnerSkillPopUp;
            }
            else if(define.OWNER_SKILL_DISASTER_GARD == skill_kind)
            {
                // After a disaster guard, the chain moves on to the event check.
                o_popup.GetComponent<PopupObjectView>().click_popup = CallCheckTileAfterDisasterMethodFromOwnerSkillPopUp;
            }
            else if(define.OWNER_SKILL_THROUGH_ENEMY == skill_kind)
            {
                // After passing an enemy, movement continues from
                // CallMoveCharaControllerMethodFromOwnerSkillPopUp.
                o_popup.GetComponent<PopupObjectView>().click_popup = CallMoveCharaControllerMethodFromOwnerSkillPopUp;
            }
            else
            {
                o_popup.GetComponent<PopupObjectView>().click_popup = CallDiceResultControllerMethodFromOwnerSkillPopUp;
            }
        }
    }

	//スキルの反映を促すポップアップがクリックされたが不発した場合
	private void CheckOwnerSkillPopUp(GameObject obj)
	{

        // Info pop-up click. It locks the pop-up and re-enables the skill button, so the player
        // can try again later.
        s_soundManager.playSE(define.SE_CANCEL);
        SetClickWork(obj, false);
        SetClickWork(OwnerSkillBtnObject, true);
	}


    /// <summary>
    /// Sets the counter to -1, which sends the chain to its final branch.
    /// </summary>
    private void CallCheckTileMethodFromOwnerSkillPopUp(GameObject obj)
    {
        s_soundManager.playSE(define.SE_CANCEL);
        SetClickWork(obj, false);
        this.check_turn_end_event = -1;
        CheckPetTurnEndController();
    }
    
    /// <summary>
    /// Moves the chain on to the next check, as a normal disaster pop-up would.
    /// </summary>
    private void CallCheckTileAfterDisasterMethodFromOwnerSkillPopUp(GameObject obj)
    {
        s_soundManager.playSE(define.SE_CANCEL);
        SetClickWork(obj, false);
        this.check_turn_end_event++;
        CheckPetTurnEndController();
    }
    
    /// <summary>
    /// Spawns the enemy created by the skill and starts a SKILL battle. When the model will not
    /// create one, the handler does nothing further.
    /// </summary>
    private void CallCreateEnemyMethodFromOwnerSkillPopUp(GameObject obj)
    {
        s_soundManager.playSE(define.SE_CANCEL);
        SetClickWork(obj, false);

        if(s_model.CreateEnemyTile(s_model.GetNowTileNo()))
        {
            CreateEnemyObjectController(s_model.GetNowTileNo());
            SetBattleEnemyInfo(SKILL);
            return;
        }
    }
    
    /// <summary>
    /// Shows the dice result again, which re-applies the skill and disaster effects.
    /// </summary>
    private void CallDiceResultControllerMethodFromOwnerSkillPopUp(GameObject obj)
    {
        s_soundManager.playSE(define.SE_CANCEL);
        SetClickWork(obj, false);
        DisplayDiceResultController();
    }
    
    /// <summary>
    /// After passing an enemy, movement continues if steps remain; otherwise the chain moves on
    /// past the enemy check.
    /// </summary>
    private void CallMoveCharaControllerMethodFromOwnerSkillPopUp(GameObject obj)
    {
        s_soundManager.playSE(define.SE_CANCEL);
        SetClickWork(obj, false);

        if(!s_model.GetEnableWalk())
        {
            this.check_turn_end_event++;
            CheckPetTurnEndController();
        }
        else
        {
            MoveCharaController();
        }
    }

    //ペットスキルの効果を反映させられるか判定する
    //戻り値　true:有効 false:無効
    private bool RefrectOwnerSkillInDiceSkill()
    {
        // Applies every dice-changing effect of the active owner skill to both dice. It returns
        // true whenever the skill has active turns, even if none of its effects changes the dice.
        if(!s_model.HasOwnerSkillTurnCount())
        {
            return false;
        }


        Dictionary<int, int> skill_effect = s_model.GetOwnerSkillEffect(s_model.GetPlayOwnerKind());
        foreach(int key in skill_effect.Keys)
        {
            if(!s_model.HasOwnerSkillWithDiceChange(key))
            {
                continue;
            }

            s_model.SetOwnerSkillWithDiceChange( key, skill_effect[key], define.DICE_KIND_ADVENTURE_1 );
            s_model.SetOwnerSkillWithDiceChange( key, skill_effect[key], define.DICE_KIND_ADVENTURE_2 );
        }

        return true;
    }

    private bool RefrectDisasterSkillInDiceSkill()
    {
        if(!s_model.HasDisasterMoveChange())
        {
            return false;
        }
        // Applies the disaster movement value to the dice.
        s_model.SetDisasterWithDiceChange( s_model.GetDisasterValue() );

        return true;
    }

    /// <summary>
    /// The enemy-appearance skill applies only when the tile has no enemy. Only the first key in
    /// the effect dictionary is examined, because every path in the loop returns.
    /// </summary>
    private bool RefrectOwnerSkillAppearanceEnemy()
    {
        if(!s_model.HasOwnerSkillTurnCount())
        {
            return false;
        }

        Dictionary<int, int> skill_effect = s_model.GetOwnerSkillEffect(s_model.GetPlayOwnerKind());
        foreach(int key in skill_effect.Keys)
        {
            // A tile that already has an enemy blocks the effect.
            if(s_model.HasEnemy(s_model.GetNowTileNo()))
            {
                return false;
            }

            if(!s_model.HasOwnerSkillWithEnemyAppearance(key))
            {
                return false;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// The check functions below share one pattern. They return false when no skill turns are
    /// active or when the effect list is empty, and otherwise they decide using only the first key
    /// the dictionary enumerates.
    /// </summary>
    private bool RefrectOwnerSkillThroughEnemy()
    {
        if(!s_model.HasOwnerSkillTurnCount())
        {
            return false;
        }

        Dictionary<int, int> skill_effect = s_model.GetOwnerSkillEffect(s_model.GetPlayOwnerKind());
        foreach(int key in skill_effect.Keys)
        {
            if(!s_model.HasOwnerSkillWithThroughEnemy(key))
            {
                return false;
            }
            return true;
        }

        return false;
    }


    /// <summary>
    /// True when the first effect is map viewing. DetailMapController uses it to show the whole
    /// map.
    /// </summary>
    private bool RefrectOwnerSkillMiniMapLooking()
    {
        if(!s_model.HasOwnerSkillTurnCount())
        {
            return false;
        }

        Dictionary<int, int> skill_effect = s_model.GetOwnerSkillEffect(s_model.GetPlayOwnerKind());
        foreach(int key in skill_effect.Keys)
        {
            if(!s_model.HasOwnerSkillWithMiniMapLooking(key))
            {
                return false;
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// True when the first effect guards against disasters. CheckDisasterInTile uses it to skip the
    /// disaster.
    /// </summary>
    private bool RefrectOwnerSkillDesasterGard()
    {
        if(!s_model.HasOwnerSkillTurnCount())
        {
            return false;
        }

        Dictionary<int, int> skill_effect = s_model.GetOwnerSkillEffect(s_model.GetPlayOwnerKind());
        foreach(int key in skill_effect.Keys)
        {
            if(!s_model.HasOwnerSkillWithDisasterGard(key))
            {
                return false;
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// True when the first effect avoids breaks. CreateMoveDiceController uses it to skip a
    /// one-turn break.
    /// </summary>
    private bool RefrectOwnerSkillBreakAvoidance()
    {
        if(!s_model.HasOwnerSkillTurnCount())
        {
            return false;
        }

        Dictionary<int, int> skill_effect = s_model.GetOwnerSkillEffect(s_model.GetPlayOwnerKind());
        foreach(int key in skill_effect.Keys)
        {
            if(!s_model.HasOwnerSkillWithBreakAvoidance(key))
            {
                return false;
            }
            return true;
        }

        return false;
    }




	/// <summary>
	/// Chooses the area BGM from a place code string. Normal maps take it from the field of the
	/// current map number, and other maps from the map's place kind.
	/// </summary>
	private void PlayBGM()
	{
		// The "1" is replaced in both branches below.
		string place_kind = "1";
		if(SelectAdventureModel.CATEGORY_NORMAL == s_model.GetMapKind())
		{
			place_kind = s_model.GetFieldString( s_model.GetNowMapNo() );
		}
		else
		{
			place_kind = s_model.GetMapPlaceKind().ToString();
		}

		if(define.MAP_NODOKA == place_kind)
		{
			s_soundManager.playBGM(define.BGM_NODOKA);
		}
		else if(define.MAP_SAHURAN == place_kind)
		{
			s_soundManager.playBGM(define.BGM_SAHURAN);
		}
		else if(define.MAP_SIPURIN == place_kind)
		{
			s_soundManager.playBGM(define.BGM_SIPURIN);
		}
		else if(define.MAP_DOUKUTU == place_kind)
		{
			s_soundManager.playBGM(define.BGM_DOUKUTU);
		}
		else
		{
			// Any unrecognised code falls back to the NODOKA track.
			s_soundManager.playBGM(define.BGM_NODOKA);
		}
	}



	/// <summary>
	/// Opens the header menu with three callbacks: close, show the retire confirmation, and handle
	/// the retire choice.
	/// </summary>
	private void HeadMenuController()
	{
        s_soundManager.playSE(define.SE_BTN);
		GameObject o_HeadMenu = GetComponent<AdventureObjectFactory>().CreateHeadMenuObject();
		o_HeadMenu.transform.parent = HeadObject.transform;
		o_HeadMenu.transform.localPosition = new Vector3(0, 0, -5);
		o_HeadMenu.GetComponent<AdventureHeadMenuObjectView>().SetContent();
		o_HeadMenu.GetComponent<AdventureHeadMenuObjectView>().click_close_btn = CloseHeadMenu;
		o_HeadMenu.GetComponent<AdventureHeadMenuObjectView>().click_retia_btn = DisplayHeadMenuRitia;
		o_HeadMenu.GetComponent<AdventureHeadMenuObjectView>().click_retia_choice_btn = RetiaController;
	}



    /// <summary>
    /// Closes the header menu by destroying its object.
    /// </summary>
    private void CloseHeadMenu(GameObject obj)
    {
        s_soundManager.playSE(define.SE_CANCEL);
        Destroy(obj);
    }

	/// <summary>
	/// Swaps the menu's main panel for the retire confirmation panel.
	/// </summary>
	private void DisplayHeadMenuRitia(GameObject obj)
	{
        s_soundManager.playSE(define.SE_BTN);
		obj.GetComponent<AdventureHeadMenuObjectView>().MainMenuObject.SetActive(false);
		obj.GetComponent<AdventureHeadMenuObjectView>().RetiaObject.SetActive(true);
	}

	/// <summary>
	/// Retire choice. Yes plays the retire animation and returns to My Page; the menu is destroyed
	/// either way.
	/// </summary>
	private void RetiaController(bool selection, GameObject obj)
	{
		if(selection)
		{
            s_soundManager.playSE(define.SE_BTN);
			DisplayRetiaAnim();
		}
		else
		{
            s_soundManager.playSE(define.SE_CANCEL);
		}
		
		Destroy(obj);
	}

	/// <summary>
	/// Stops the BGM, plays the retire sound and animation in the header, and starts the My Page
	/// transition.
	/// </summary>
	private void DisplayRetiaAnim()
	{
		s_soundManager.stopBgm();
		s_soundManager.playSE(define.SE_RETIA, 0.2f);
		GameObject o_Retia_anim = GetComponent<AdventureObjectFactory>().CreateRetiaAnimObject();
		o_Retia_anim.transform.parent = HeadObject.transform;
		o_Retia_anim.transform.localPosition = new Vector3(0, 0, -5);

		StartCoroutine( SceneChangeInMyPage() );
	}

	/// <summary>
	/// Loads the "Loading" scene without activating it, waits two seconds, saves the model, fades
	/// out, and activates the scene a second later.
	/// </summary>
	private IEnumerator SceneChangeInMyPage()
    {
		ao = Application.LoadLevelAsync("Loading");
		// Keeping the scene from activating stops the load from replacing this scene before the
		// save and the fade finish.
		ao.allowSceneActivation = false;
        //CreatePetDataクラス内で作った端末にデータを置くタスク終了まで待つ
        yield return new WaitForSeconds(2f);

        // The save happens after the first wait and before the fade.
        s_model.SaveParameter();

        //2秒待った後に暗転する
        GameObject o_LayerSS = GetComponent<AdventureObjectFactory>().CreateSceneChangeOutObject();
        o_LayerSS.transform.localPosition = new Vector3(0, 0, -10);
        //終了時間が短いので暗転するSSよりも少し待ってから画面遷移する
        yield return new WaitForSeconds(1f);
        // Activation comes a second after the fade starts, so the fade is visible before the
        // switch.
        ao.allowSceneActivation = true;
    }



    //スキルが発動したので終了させる
    private IEnumerator EndOneBreakAnim(GameObject obj)
    {
        // The one-turn break skips the pet's turn. After two seconds HP is refilled to maximum,
        // the animation is removed, and the turn passes to the enemy.
        yield return new WaitForSeconds(2);
        //超しにHPを全回復しておく
        s_model.SetRecoveryHPMax();
        Destroy(obj);
		TurnChangeController();
    }

	/// <summary>
	/// Tutorial end callback that changes the turn.
	/// </summary>
	private void TutorialTurnChange()
	{
		TurnChangeController();
	}

	/// <summary>
	/// Tutorial turn-1 enemy intro. It shows step 4 first, and that step's end callback starts
	/// EnemyTurnController.
	/// </summary>
	private void TutorialEnemyTurn()
	{
		GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure4TutoriaiInit();
		GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tutorial_adventure4_end = EnemyTurnController;
	}

	/// <summary>
	/// Tutorial callback that always starts a MEET battle, whichever situation SetBattleEnemyInfo
	/// was given.
	/// </summary>
	private void TutorialEnemyBattle()
	{
        StartCoroutine(ChangeBattleSceneController(MEET));
	}

}
