/*
 * Loads battle prefabs from the Resources folder and instantiates them for the battle scene. Every
 * public method follows the same pattern: it joins the shared folder prefix in path with one fixed
 * prefab name, loads that asset and instantiates it at the world origin with no rotation. Each
 * call creates a new independent object and returns it. The caller then places it, wires its
 * callbacks and destroys it, because the factory keeps no reference. The factory has no other
 * state, so the methods can be called in any order and any number of times.
 */
using UnityEngine;

public class BattleObjectFactory : MonoBehaviour {

	/// <summary>
	/// Folder prefix under a Resources folder, shared by every Create method; the prefab names
	/// below are appended directly, so it must keep its trailing slash.
	/// </summary>
	string path = "Battle/Prefab/";
	
	//
	// ペットの名前表示などに使用するSSオブジェクト
	//
	public GameObject CreatePetTurnSSObject() { 
		// Resources.Load returns null when no asset exists at the joined path, such as
		// "Battle/Prefab/Battle_PetTurnPrefab"; Instantiate then throws rather than returning
		// null, so a renamed prefab fails here.
		GameObject obj = Instantiate(Resources.Load(path+ "Battle_PetTurnPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// シェイキングダイス時に表示するボタンオブジェクト
	//
	public GameObject CreateShakingDiceBtnObject() { 
		// The asset name contains a space before the 1, so the prefab in the project must carry
		// exactly that name.
		GameObject obj = Instantiate(Resources.Load(path+ "BattleDicePrefab 1"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// シェイキングダイス時に表示する全体オブジェクト
	//
	public GameObject CreateShakingDiceAllObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "BattleDiceLayer"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// ダイス演出用
	//
	public GameObject CreateDiceEffectObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "DiceEffect"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// ダイスの結果表示用(パラメータ仕様で消えた)
	//
	public GameObject CreateDiceResultObject() { 
		// The returned object starts at the origin like all the others; the caller has to move it
		// to where the result should appear.
		GameObject obj = Instantiate(Resources.Load(path+ "BattleDiceResultPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// 攻撃時のエフェクト
	//
	public GameObject CreateAttackAnimObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "Attack_anime"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// すかの時の攻撃エフェクト
	//
	public GameObject CreateSukaAttackAnimObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "SukaAnim"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// 攻撃時のダメージ表示
	//
	public GameObject CreateDamageCountObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "DamageFontPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// 討伐時に表示される演出
	//
	public GameObject CreateEnemyDestroyEffectObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "EnemyDestroyEffect"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// 回復演出
	//
	public GameObject CreateRecoverEffectObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "RecoverEffect"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	/// <summary>
	/// Absorb effect prefab, loaded and placed at the origin in the same way as the recover effect
	/// above.
	/// </summary>
	public GameObject CreateAbsorbEffectObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "AbsorbEffect"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// 回復値
	//
	public GameObject CreateRecoverCountObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "RecoverFontPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// 敵ターン
	//
	public GameObject CreateEnemyTurnSSObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "Battle_EnemyTurnPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// 敵パワー演出
	//
	public GameObject CreateEnemyPowerObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "EnemyPowerEffect"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// バトル終了時表示、勝利
	//
	public GameObject CreateBattleResultWin() { 
		// The three result methods differ only in the prefab name, so the caller picks win, draw
		// or lose and calls exactly one of them.
		GameObject obj = Instantiate(Resources.Load(path+ "Battle_result_win"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// バトル終了時表示、引き分け
	//
	public GameObject CreateBattleResultDraw() { 
		GameObject obj = Instantiate(Resources.Load(path+ "Battle_result_draw"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// バトル終了時表示、負け
	//
	public GameObject CreateBattleResultLose() { 
		GameObject obj = Instantiate(Resources.Load(path+ "Battle_result_lose"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// ポップアップ
	//
	public GameObject CreatePopUpObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "PopUp"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// バトルスタート演出レイヤー
	//
	public GameObject CreateBattleStartLayerObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "Battle_Start"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// クラッシュの演出用オブジェクト
	//
	public GameObject CreateCrashAnimObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "CrashAnim"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	//
	// バトル終了時演出レイヤー
	//
	public GameObject CreateBattleEndLayerObject() { 
		GameObject obj = Instantiate(Resources.Load(path+ "BattleEnd"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
}
