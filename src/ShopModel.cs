/*
 * Shop operations on gamedata: spending mana, reading gacha tables parsed from gamedata.gatya_xml,
 * and raising food and the food maximum with caps.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopModel : CommonModel {

	public const int MENU_MANA = 1;
	public const int MENU_GATYA = 2;
	public const int MENU_FRIEND = 3;
	public const int MENU_FOOD = 4;
	public const int MENU_FARM = 5;

	public const int GATYA_PAY = 1;
	public const int GATYA_FOOD = 2;
	public const int GATYA_PET = 3;

	public void ReduceMana(int reduce) {
		gamedata.Mana -= reduce;
	}

	public int GetPayGatyaNeccesaryMana() {
		// Each gacha getter parses the XML again through ReadXml.CreteGatyaData and returns one
		// part of the result.
		GatyaXMLData xml_data = ReadXml.CreteGatyaData(gamedata.gatya_xml);
		return xml_data.pay_mana;
	}

	public Dictionary<int, int> GetPayGatyaData() {
		GatyaXMLData xml_data = ReadXml.CreteGatyaData(gamedata.gatya_xml);
		return xml_data.pay_data;
	}

	public Dictionary<int, int> GetPetGatyaData() {
		GatyaXMLData xml_data = ReadXml.CreteGatyaData(gamedata.gatya_xml);
		return xml_data.pet_data;
	}

	public Dictionary<int, int> GetFoodGatyaData() {
		GatyaXMLData xml_data = ReadXml.CreteGatyaData(gamedata.gatya_xml);
		return xml_data.food_data;
	}

	public void AddGettingFood(int food) {
		// Food is clamped to Food_Max. With Food_Max 100, Food 90 and a gain of 20, the result is
		// 100.
		if (gamedata.Food_Max<gamedata.Food+food) {
			gamedata.Food = gamedata.Food_Max;
		} else {
			gamedata.Food += food;
		}
	}

	//フード増加
	public void IncreaseFoodMax(int food) {
		// Food_Max is likewise clamped at define.MAX_FOOD.
		if(define.MAX_FOOD < gamedata.Food_Max + food) {
			gamedata.Food_Max = define.MAX_FOOD;
		}else {
			gamedata.Food_Max += food;
		}
	}

	public int GetFriendMax() {
		return gamedata.Friend_Max;
	}

	public int GetFarmMax() {
		return gamedata.Farm_Max;
	}
}
