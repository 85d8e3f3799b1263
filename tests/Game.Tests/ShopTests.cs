/*
 * Plays the shop as a user would, by scripting waits, taps and screen dumps ("show") through the
 * player, against a GameServer whose user state and Gatya.xml each test sets first. Every script
 * starts with Start, glued to the other command arrays by Then. Each test then checks three
 * things: the printed output, the server's user fields and the game's saved data. Many checks cut
 * the output at the last "> show" so that they read only the final screen dump.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Issue: the Shop (gachas, capacity, mana purchase), played from the player as a user would.
public class ShopTests {
	/// <summary>
	/// Waits out the logo, taps Top and waits into the game; Then puts these in front of every
	/// script.
	/// </summary>
	static readonly string[] Start = { "wait 4", "tap Top", "wait 6" };
	static readonly string[] Gacha = { "tap ShopBtn", "wait 2", "tap Shop/MenuBtn OnGatyaClick", "wait 1" };
	// The pet gacha's show: the door opens, an egg is picked, the pet's board; a touch goes back to the gacha menu.
	static readonly string[] Draw = { "wait 5", "tap Btn/Center_Btn", "wait 6", "show", "tap Anim", "wait 1" };
	/// <summary>
	/// Taken once when the class loads, in the same yyyy-MM-dd form that the server's pet_gacha and
	/// food_gacha fields are compared against.
	/// </summary>
	static readonly string Today = DateTime.Now.ToString("yyyy-MM-dd");

	/// <summary>
	/// Flattens the arrays in the order given behind Start, e.g. Then(Gacha, X) gives the 3 Start
	/// commands, then the 4 Gacha commands, then X.
	/// </summary>
	static string[] Then(params string[][] commands) { return Start.Concat(commands.SelectMany(c => c)).ToArray(); }



	/// <summary>
	/// Parses the first four-space-indented Food line of a dump; with no match the group is empty
	/// and int.Parse throws FormatException.
	/// </summary>
	static int FoodShown(string show) { return int.Parse(Regex.Match(show, "\n    Food \"(\\d+)\"").Groups[1].Value); }

	/// <summary>
	/// One free food entry at rate 100, so the food draw always gives no; the paid gacha costs 5
	/// mana and there are no free pets.
	/// </summary>
	static string Food(int no) { return "<Gatya><PayGatya><PayMana>5</PayMana></PayGatya><FreePet></FreePet><FreeFood><Food><No>" + no + "</No><Rate>100</Rate></Food></FreeFood></Gatya>"; }

	[Fact]
	public void PetGachaIsFreeOnceADayThenCostsItsManaAndTheDrawnPetIsSaved() {
		using PlayerRun run = new PlayerRun();
		// the free draw gives only ルニャン (kind 2), the paid one only ワンニャ (kind 1)
		using GameServer server = run.SignedUpOnServer("Gatya.xml", "<Gatya><PayGatya><PayMana>5</PayMana><Pet><No>1</No><Rate>100</Rate></Pet><Pet><No>2</No><Rate>0</Rate></Pet></PayGatya>"
			+ "<FreePet><Pet><No>1</No><Rate>0</Rate></Pet><Pet><No>2</No><Rate>100</Rate></Pet></FreePet><FreeFood><Food><No>10</No><Rate>100</Rate></Food></FreeFood></Gatya>");
		server.state.users[0].mana = 7;
		run.Start("--no-server");
		string o = run.Play(Then(Gacha, new[] { "tap GachaMenu OnPetBtnClick" }, Draw, new[] { "show", "tap PetBtn", "tap GachaMenu OnPayBtnClick", "tap Yesbtn" }, Draw,
			new[] { "tap GachaMenu OnPayBtnClick", "show" }));
		Assert.Contains("DetailTxt \"ルニャン\"", o);
		Assert.Contains("PetEndText", o);
		// PetBtn is gone after the free draw, so the player reports the tap as missing its object.
		Assert.Contains("no active object PetBtn", o);
		Assert.Contains("DetailTxt \"ワンニャ\"", o);
		// Only the last dump counts, so the error popup must come from the second paid try.
		Assert.Contains("PayErrorPopUp(Clone)", o.Substring(o.LastIndexOf("> show")));
		Assert.Equal(new object[] { 2, Today }, new object[] { server.state.users[0].mana, server.state.users[0].pet_gacha });
		// Kinds are sorted so the dictionary's order does not matter.
		Assert.Equal(new[] { 1, 1, 2 }, run.Saved().all_pet_data.Values.Select(p => p.kind).OrderBy(k => k).ToArray());
	}

	[Fact]
	public void FoodGachaIsFreeOnceADayAndGivesFoodOrOn99RaisesTheFoodMaximum() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = run.SignedUpOnServer("Gatya.xml", Food(10));
		run.EditSave((model, data) => data.Food = 50);
		run.Start("--no-server");
		string o = run.Play(Then(Gacha, new[] { "tap GachaMenu OnFoodBtnClick", "wait 3", "show", "tap FoodGatyaAnim(Clone)", "wait 1", "show", "tap FoodBtn" }));
		Assert.Contains("ResultText \"エサを10もらいました！\"", o);
		// the food shown before the result's touch, and after it
		Assert.Equal(FoodShown(o.Substring(o.IndexOf("> show"))) + 10, FoodShown(o.Substring(o.LastIndexOf("> show"))));
		Assert.Contains("no active object FoodBtn", o);
		Assert.Equal(Today, server.state.users[0].food_gacha);
		// the next day the draw is 99
		File.WriteAllText(Path.Combine(run.Data, "Xml", "Gatya.xml"), Food(99));
		server.state.users[0].food_gacha = "2000-01-01";
		run.Start("--no-server");
		o = run.Play(Then(Gacha, new[] { "tap GachaMenu OnFoodBtnClick", "wait 3", "show", "tap FoodGatyaAnim(Clone)", "wait 1", "show" }));
		Assert.Contains("ResultText \"エサ最大値が10上昇した！\"", o);
		Assert.Contains("Food_Max \"/110\"", o.Substring(o.LastIndexOf("> show")));
	}

	[Fact]
	public void CapacityRaisesTakeTheServersMaximumAndManaAndAreRefusedAtTheCapOrWithoutMana() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = run.SignedUpOnServer();
		server.state.users[0].mana = 2;
		// One step below the cap, so the first farm raise reaches FARM_MAX and the second gets
		// MaxPopUp.
		server.state.users[0].farm_max = define.FARM_MAX - define.FARM_INCREAE;
		run.Start("--no-server");
		string o = run.Play(Then(new[] { "tap MenuBtn", "tap Menu/Shop", "wait 3", "tap Shop/MenuBtn OnFarmClick", "show", "tap Yesbtn", "wait 1", "tap FarmSuccessPopUp(Clone)",
			"tap Shop/MenuBtn OnFarmClick", "show", "tap MaxPopUp(Clone)", "tap Shop/MenuBtn OnFoodClick", "tap Yesbtn", "wait 1", "tap FoodSuccessPopUp(Clone)",
			"tap Shop/MenuBtn OnFriendClick", "show" }));
		Assert.Contains("AfterFarm \"100\"", o);
		Assert.Contains("これ以上のうえんを拡張できません。", o);
		string last = o.Substring(o.LastIndexOf("> show"));
		Assert.Contains("Food_Max \"/110\"", last);
		// the friend book is refused: the error popup names the mana it needs
		Assert.Contains("ErrorPopUp(Clone)", last);
		Assert.Contains("Text \"1\"", last);
		GameServer.User user = server.state.users[0];
		// The farm and food raises spend both mana, which is why the friend raise is refused.
		Assert.Equal(new[] { 0, 10, 110, 100 }, new[] { user.mana, user.friend_max, user.food_max, user.farm_max });
	}

	[Fact]
	public void ManaShopListsTheServersProductsAndOnlyAPaidPurchaseAddsItsMana() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = run.SignedUpOnServer();
		server.state.users[0].mana = 10;
		// Index 1 is the product that the script taps as Mana(Clone)#2.
		var product = server.state.mana_shop[1];
		// buy the second product, then the paid gacha's popup shows the game's mana
		string[] buy = Then(new[] { "tap ShopBtn", "wait 2", "tap Shop/MenuBtn OnManaClick", "wait 1", "show", "tap Mana(Clone)#2", "wait 1", "tap ManaShopPopUp(Clone)" },
			new[] { "tap Shop/MenuBtn OnGatyaClick", "wait 1", "tap GachaMenu OnPayBtnClick", "show" });
		run.Start("--no-server");
		string o = run.Play(buy);
		Assert.Contains("ManaCount \"" + product["item_count"] + "\"", o);
		Assert.Contains("Price \"→ ¥" + product["price"] + "\"", o);
		Assert.Contains("BeforeMana \"10\"", o);
		// Without a paid answer, neither the server's mana nor its purchase list changes.
		Assert.Equal(new object[] { 10, 0 }, new object[] { server.state.users[0].mana, server.state.purchases.Count });
		// a test's own paid answer, the game played in this process
		AndroidInAppPurchaseManager.TestPays = true;
		GameData game;
		// Same script with the shows dropped and the plain Mana(Clone) tapped, which the checks
		// pair with mana_shop[0].
		try { game = run.PlayHere(buy.Select(c => c.Replace("Mana(Clone)#2", "Mana(Clone)")).Where(c => !c.StartsWith("show")).ToArray()); }
		finally { AndroidInAppPurchaseManager.TestPays = false; }
		product = server.state.mana_shop[0];
		// E.g. an item_count of "50" expects 60.
		int mana = 10 + int.Parse(product["item_count"]);
		// Single also proves exactly one purchase was recorded.
		Assert.Equal(product["app_product_id"], server.state.purchases.Single()["product"]);
		Assert.Equal(mana, server.state.users[0].mana);
		Assert.Equal(mana, game.Mana);
	}
}
