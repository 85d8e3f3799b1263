using UnityEngine;

// 進化クラス
public class EvolutionData : ItemData {
	 // ペットの種類
	public int use_pet_id;
	 // 進化後のペットの種類
	public int evolution_pet_id;
}
