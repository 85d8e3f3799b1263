// Stand-in for the game's Unity scenes and prefabs: the short table of the roots each scene holds, the scripts on
// them, and the children that the code finds by name. Roots and prefabs are placeholders: what a script asks of them
// (child objects, sprites, text meshes) they gain on demand.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes {
	static readonly Dictionary<string, Action> table = new Dictionary<string, Action> {
		// The first scene: the persistent Manager that every scene finds by define.MANAGER_OBJECT_NAME, and the logo.
		["Logo"] = () => {
			Root(define.MANAGER_OBJECT_NAME, typeof(GameData), typeof(CommonModel), typeof(CharaObjectFactory), typeof(SoundManager));
			Root("Logo", typeof(LogoController));
		},
		["Top"] = () => Root("Top", typeof(TopAnimObjectView), typeof(TopController)),
		["Loading"] = () => Root("Loading", typeof(LoadingController)),
		// The hub: head, foot, menu and food; the pet home, and the owner home (inactive until the foot's owner button).
		["Mypage"] = () => {
			GameObject common = Root(define.MYPAGE_COMMON_OBJECT_NAME, typeof(MypageCommonObjectFactory), typeof(MypageCommonController));
			Child(common.GetComponent<MypageCommonController>().Head, define.HEAD_TEXT_OBJECTNAME);
			MypageMainController main = Root(define.MYPAGE_MAIN_OBJECT_NAME, typeof(MypageMainController)).GetComponent<MypageMainController>();
			UnityEngine.Object.Destroy(main.CommonObject);
			main.CommonObject = common;
			main.OwnerMain.SetActive(false);
			main.OwnerMain.AddComponent<OwnerMainController>();
			Favorites(main.OwnerMain.GetComponent<OwnerMainController>().FavoriteAnimal, define.OWNERMAIN_FAVORITE_SCROLLNAME);
			main.PetMain.AddComponent<PetMainController>();
			Favorites(main.PetMain.GetComponent<PetMainController>().FavoritePet, define.PETMAIN_FAVORITE_SCROLLNAME);
		},
		// The adventure: the map, the pet and the UI under Adventure, and the head (turns, items, enemies) in AdventureCommon.
		["Adventure"] = () => {
			Root(define.ADVENTURE_COMMON_OBJECT_NAME, typeof(AdventureCommonObjectView));
			GameObject adventure = Root(define.ADVENTURE_MAIN_OBJECT_NAME, typeof(AdventureModel), typeof(AdventureObjectFactory), typeof(SetAdventureSystemBalance), typeof(AdventureController));
			AdventureController controller = adventure.GetComponent<AdventureController>();
			Child(controller.DetailMapObject, define.ADVENTURE_DETAILMAP_SCROLLNAME);
			// the maps' icon groups (MiniMapIconObjectView.SetPosition); the detail map opens from the mini map
			foreach (GameObject map in new[] { controller.MiniMapObject, controller.DetailMapObject })
				foreach (string group in new[] { "Normal", "Event", "Disaster", "Enemy" }) Child(map, group);
			controller.DetailMapObject.SetActive(false);
		},
	};

	// Prefab path -> the children that the code finds by name (GameObject.Find) or expects inactive ("~Name").
	static readonly Dictionary<string, string[]> prefabs = new Dictionary<string, string[]> {
		["SceneLayer/Tutorial"] = new[] { "~SignUpBefore", "~SignUp", "~Confirmation", "~SignUpAfter",
			"Tutorial_Myapge_3", "Tutorial_SelectAdv_4", "Tutorial_Adventure_6", "Tutorial_Adventure_8",
			"Tutorial_Evolution_1", "Tutorial_Evolution_2", "Tutorial_Evolution_3", "Tutorial_Evolution_5" },
		["SceneLayer/SelectAdventure"] = new[] { define.SELECTADVENTURE_STAGE_OBJECTNAME, define.SELECTADVENTURE_MAPICON_OBJECTNAME },
		["SelecteAdventure/Prefab/StageIcon"] = new[] { "~NewestText" },
		["Adventure/Prefab/HeadMenu"] = new[] { "~RetiaObject" },
		["SceneLayer/Help"] = new[] { define.HELP_TITLE_OBJECTNAME },
		["SceneLayer/Info"] = new[] { define.INFO_TITLE_OBJECTNAME },
		["SceneLayer/Animal"] = new[] { define.ANIMAL_PET_SCROLLNAME, define.ANIMAL_PET_ICON_OBJECTNAME },
		["Friend/Prefab/FriendList"] = new[] { "~ReleaseBtn" },
		["Shop/Prefab/GatyaMenu"] = new[] { "~PetEndText", "~FoodEndtext" },
	};

	// Prefab path -> what the prefab sets on its children in the inspector.
	static readonly Dictionary<string, Action<GameObject>> settings = new Dictionary<string, Action<GameObject>> {
		// The head menu's buttons and their menu_kind (MypageCommonController.CreateScneneController: 1 News .. 9 Credit).
		["Common/Prefab/Menu"] = menu => {
			string[] buttons = { "News", "Farm", "Animal", "Shop", "Link", "User", "Help", "Setting", "Credit" };
			for (int i = 0; i < buttons.Length; i++) Child(menu, buttons[i]).AddComponent<MypageMenuBtnObjectView>().menu_kind = i + 1;
		},
		// The farm's favourite slots and their favorite_no (FarmController.FavoritePetObject: SetFavoriteParentObjectView.Icon_1 .. Icon_8).
		["SceneLayer/Farm"] = farm => SetFavorites(Child(farm, "FavoritePetObject")),
		// The animal layer's favourite slots and their favorite_no (AnimalController.FavoriteAnimalObject: FavoriteAnimalObject/Icon_1 .. Icon_8).
		["SceneLayer/Animal"] = animal => SetFavorites(Child(animal, "FavoriteAnimalObject")),
		// The friend layer's three tab pages, each holding its own parts; the list page is the one shown first.
		["SceneLayer/Friend"] = friend => {
			FriendController c = friend.AddComponent<FriendController>();
			foreach (GameObject part in new[] { c.SearchBtn, c.TextBtn }) part.transform.parent = c.SearchLayer.transform;
			foreach (GameObject part in new[] { c.RequestFriendArea, c.RequestFrienScroll }) part.transform.parent = c.RequestLayer.transform;
			foreach (GameObject part in new[] { c.FriendListArea, c.FriendListScroll, c.EditBtn, c.FriendMaxCount, c.FriendCount }) part.transform.parent = c.FriendLayer.transform;
			c.SearchLayer.SetActive(false);
			c.RequestLayer.SetActive(false);
		},
		// The move dice and their dice_no (ShakingDiceAllItemobjectView.Dice_1, Dice_2).
		["Adventure/Prefab/DiceLayerPrefab"] = layer => {
			for (int i = 1; i <= 2; i++) Child(layer, "Dice_" + i).AddComponent<DiceObjectView>().dice_no = i;
		},
		// The battle's enemy touches and the position each selects (BattleController.EnemyTouchLeft/Center/Right: SelectEnemyTouchObjectView.pos_no).
		["SceneLayer/Battle"] = battle => {
			Child(battle, "EnemyTouchLeft").AddComponent<SelectEnemyTouchObjectView>().pos_no = define.LEFT;
			Child(battle, "EnemyTouchCenter").AddComponent<SelectEnemyTouchObjectView>().pos_no = define.CENTER;
			Child(battle, "EnemyTouchRight").AddComponent<SelectEnemyTouchObjectView>().pos_no = define.RIGHT;
		},
		// The battle dice and their dice_no (ShakingBattleDiceAllItemObjectView.Dice_1, Dice_2).
		["Battle/Prefab/BattleDiceLayer"] = layer => {
			for (int i = 1; i <= 2; i++) Child(layer, "Dice_" + i).AddComponent<DiceObjectView>().dice_no = i;
		},
		// The result layer (AdventureController.DisplayResultSceneController): its model, factory and controller. The simple
		// result's board holds the detail and next buttons and the rows of found pets, evolution items and animals
		// (SimpleResultObjectView shows them and goes with the board); the detail page opens from its button.
		["SceneLayer/Result"] = result => {
			result.AddComponent<ResultModel>();
			result.AddComponent<ResultObjectFactory>();
			ResultController c = result.AddComponent<ResultController>();
			foreach (GameObject part in new[] { c.DetailBtn, c.NextBtn, c.GetPet, c.GetEvolution, c.GetAnimal }) part.transform.parent = c.SimpleResultObejct.transform;
			c.DetailResultObject.SetActive(false);
		},
		// The pet detail layer: its four tab pages with the parts on each (PetDetailController's fields) and the lists that the
		// controller finds by name (MoveDice, BattleDice, GrowthPetIcon, EvolutionIcon); the grow and evolution pages inside
		// the growth page; the dice holders' faces with their die kind and face number.
		["SceneLayer/PetDetail"] = detail => {
			PetDetailController c = detail.AddComponent<PetDetailController>();
			Parts(c.MoveLayer, c.MoveSetDiceSkillObject, c.MoveDiceSortBtn, Child(detail, define.PETDETAIL_MOVEDICE_OBJECTNAME));
			Parts(c.BattleLayer, c.BattleSetDiceSkillObject, c.BattleDiceSortBtn, Child(detail, define.PETDETAIL_BATTLEDICE_OBJECTNAME));
			Parts(c.GrowthLayer, c.GrowthTab, c.GrowLayer, c.EvolutionLayer);
			Parts(c.GrowLayer, c.GrowthBtn, c.HelpBtn, Child(detail, define.PETDETAIL_GROWTH_PET_ICON_OBJECTNAME));
			Parts(c.EvolutionLayer, c.EvolutionItemName, c.EvolutionItemContent, c.EvolutionItemBtn, Child(detail, define.PETDETAIL_EVOLUTION_ICON_OBJECTNAME));
			Parts(c.AchievementLayer, c.AchievementParent, c.OfficerBtn);
			DiceFaces(c.MoveSetDiceSkillObject, define.DICE_KIND_ADVENTURE_1, define.DICE_KIND_ADVENTURE_2);
			DiceFaces(c.BattleSetDiceSkillObject, define.DICE_KIND_BATTLE_1, define.DICE_KIND_BATTLE_2);
		},
		// The battle skill icons' die (SkillIconObjectView's dice_kind).
		["PetDetail/Prefab/Battle1SkillIcon"] = icon => Face(icon, define.DICE_KIND_BATTLE_1, 0),
		["PetDetail/Prefab/Battle2SkillIcon"] = icon => Face(icon, define.DICE_KIND_BATTLE_2, 0),
		// The growth help closes on a touch (OKPopUpObjectView).
		["PetDetail/Prefab/GrowthHelp"] = popup => popup.AddComponent<OKPopUpObjectView>(),
		// The shop's plain popups close on a touch (OKPopUpObjectView).
		["Shop/Prefab/PayErrorPopUp"] = popup => popup.AddComponent<OKPopUpObjectView>(),
		["Shop/Prefab/FriendSuccessPopUp"] = popup => popup.AddComponent<OKPopUpObjectView>(),
		["Shop/Prefab/FoodSuccessPopUp"] = popup => popup.AddComponent<OKPopUpObjectView>(),
		["Shop/Prefab/FarmSuccessPopUp"] = popup => popup.AddComponent<OKPopUpObjectView>(),
		// The gacha shows: the three eggs of PayGatyaObjectView are the buttons under Btn (GatyaBtnParentObjectView).
		["Shop/Prefab/PayGatyaAnim"] = GatyaEggs,
		["Shop/Prefab/PetGatyaAnim"] = GatyaEggs,
	};

	// Prefab path -> its yes button: the YesNoObjectView whose selection the prefab sets true (the other one answers no).
	static readonly Dictionary<string, string> yes = new Dictionary<string, string> {
		["SelecteAdventure/Prefab/AdventureConfirmPopUp"] = "Yesbtn", ["SelecteAdventure/Prefab/FoodRecoveryPopUp"] = "Yesbtn",
		["Adventure/Prefab/OwnerSkillPopUp"] = "Yesbtn", ["Adventure/Prefab/HeadMenu"] = "RetiaYes", ["Result/Prefab/FriendRequestPopUp"] = "Yesbtn",
		["PetDetail/Prefab/GrowthPopUp"] = "Yesbtn", ["PetDetail/Prefab/EvolutionPopUp"] = "Yesbtn", ["PetDetail/Prefab/OfficerPopUp"] = "Yesbtn",
		["Farm/Prefab/ReleasePopUp"] = "Yesbtn", ["Friend/Prefab/ReleasePopup"] = "Yesbtn", ["Shop/Prefab/PayGatyaPopUp"] = "Yesbtn",
		["Shop/Prefab/FriendIncrease"] = "Yesbtn", ["Shop/Prefab/FoodIncrease"] = "Yesbtn", ["Shop/Prefab/FarmIncrease"] = "Yesbtn",
	};

	public static bool Build(string scene) {
		if (!table.TryGetValue(scene, out Action build)) return false;
		build();
		return true;
	}

	public static void BuildPrefab(string path, GameObject prefab) {
		if (prefabs.TryGetValue(path, out string[] children))
			foreach (string name in children) Child(prefab, name.TrimStart('~')).SetActive(!name.StartsWith("~"));
		if (settings.TryGetValue(path, out Action<GameObject> set)) set(prefab);
		if (yes.TryGetValue(path, out string button)) Child(prefab, button).AddComponent<YesNoObjectView>().selection = true;
	}

	static GameObject Root(string name, params Type[] scripts) {
		GameObject go = Host.CreatePlaceholder(name);
		foreach (Type t in scripts) go.AddComponent(t);
		return go;
	}

	// A favourites row: its scroll area and the slots Icon_1 .. Icon_8 with their favorite_no.
	static void Favorites(GameObject row, string scroll) {
		Child(row, scroll);
		for (int i = 1; i <= 8; i++) Child(row, "Icon_" + i).AddComponent<FavoriteIconObjectView>().favorite_no = i;
	}

	// A row of favourite slots to set (farm, animals): Icon_1 .. Icon_8 with their favorite_no.
	static void SetFavorites(GameObject row) {
		for (int i = 1; i <= 8; i++) Child(row, "Icon_" + i).AddComponent<SetFavoriteIconObjectView>().favorite_no = i;
	}

	// A page of a layer and the parts shown on it.
	static void Parts(GameObject page, params GameObject[] parts) {
		foreach (GameObject part in parts) part.transform.parent = page.transform;
	}

	// A dice holder (SetSkillObjectView): faces dice1_skill1..6 of die1 and dice2_skill1..6 of die2.
	static void DiceFaces(GameObject holder, int die1, int die2) {
		holder.AddComponent<SetSkillObjectView>();
		for (int i = 1; i <= 6; i++) {
			Face(holder.transform.Find("dice1_skill" + i).gameObject, die1, i);
			Face(holder.transform.Find("dice2_skill" + i).gameObject, die2, i);
		}
	}

	// A skill icon's die kind and face number (SkillIconObjectView's [SerializeField] _dice_kind, _dice_surface_no).
	static void Face(GameObject icon, int kind, int surface) {
		SkillIconObjectView view = icon.AddComponent<SkillIconObjectView>();
		typeof(SkillIconObjectView).GetField("_dice_kind", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, kind);
		typeof(SkillIconObjectView).GetField("_dice_surface_no", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, surface);
	}

	static void GatyaEggs(GameObject anim) {
		PayGatyaObjectView view = anim.AddComponent<PayGatyaObjectView>();
		foreach (GameObject egg in new[] { view.Left_Btn, view.Center_Btn, view.Righe_Btn }) egg.transform.parent = view.Btn.transform;
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject go = Host.CreatePlaceholder(name);
		go.transform.parent = parent.transform;
		return go;
	}
}
