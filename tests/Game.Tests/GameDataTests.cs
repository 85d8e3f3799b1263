/*
 * Writes a GameData with one pet (its move dice map, battle dice skill and achievements), a
 * favourite, an animal, food, user id, flags, officer data and a cleared map through Save into a
 * new PlayerPrefs file. A second GameData component then has to hold the same values without any
 * Load call of its own.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The saved game: what GameData.Save writes, a new GameData loads back (pets with their dice, owner, flags, progress).
public class GameDataTests {
	[Fact]
	public void SaveThenLoadBringsTheGameBack() {
		// A unique temp file, so no earlier save exists and the first Load finds nothing.
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		GameData first = new GameObject("a").AddComponent<GameData>();
		Assert.False(first.Load());
		PlayCharaData pet = new PlayCharaData { kind = 2, name = "pet", lv = 3, hp = 40, hp_max = 50, Ex = 12 };
		pet.set_move_dice_1Map.Add(1, new SetDiceData { set_dice_kind = 1, set_dice_no = 1, set_skill_kind = 3 });
		pet.all_battle_dice2_skill.Add(1, 7);
		pet.achievement_comp_data.Add(2, true);
		first.all_pet_data.Add(4, pet);
		first.favorite_pet[1] = 4;
		first.all_animal_data.Add(1, 2001);
		first.Food = 42;
		first.user_id = 7;
		first.tutorial_clear_flg = true;
		first.OfficerPetData.Add(2, 0);
		first.clear_map_data.Add("1_1_1", new ClearMapData { clear_flg = true });
		first.Save();

		// Nothing calls Load on this component: the values have to be there once AddComponent
		// returns.
		GameData second = new GameObject("b").AddComponent<GameData>();
		PlayCharaData back = second.all_pet_data[4];
		Assert.Equal(new object[] { 2, "pet", 3, 40, 50, 12 }, new object[] { back.kind, back.name, back.lv, back.hp, back.hp_max, back.Ex });
		Assert.Equal(3, back.set_move_dice_1Map[1].set_skill_kind);
		Assert.Equal(7, back.all_battle_dice2_skill[1]);
		Assert.True(back.achievement_comp_data[2]);
		Assert.Equal(4, second.favorite_pet[1]);
		Assert.Equal(2001, second.all_animal_data[1]);
		Assert.Equal(new object[] { 42, 7, true, 0 }, new object[] { second.Food, second.user_id, second.tutorial_clear_flg, second.OfficerPetData[2] });
		Assert.True(second.clear_map_data["1_1_1"].clear_flg);
		// Removes the temp prefs file, which would otherwise stay behind after each run.
		File.Delete(PlayerPrefs.FilePath);
	}
}
