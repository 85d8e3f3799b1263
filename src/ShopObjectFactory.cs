//ショップのオブジェクト生成
using UnityEngine;

/// <summary>
/// Every method loads a prefab by name from Resources under Shop/Prefab/ and returns a new instance
/// at the origin with no rotation. Placing, parenting and destroying it are left to the caller.
/// </summary>
public class ShopObjectFactory : MonoBehaviour {
	/// <summary>
	/// This is joined with each prefab name. For example, "Shop/Prefab/" + "Mana" gives the
	/// Resources path "Shop/Prefab/Mana", so the trailing slash is needed for that join.
	/// </summary>
	private string path = "Shop/Prefab/";

	/// <summary>
	/// If no prefab exists at the path, Resources.Load returns null and Instantiate throws an
	/// ArgumentException rather than returning null. The as-cast yields null only if the loaded
	/// asset is not a GameObject. This ErrorPopUp comes from a different folder than
	/// TutorialObjectFactory's.
	/// </summary>
	public GameObject CreateErrorPopUpObject() {
		return Instantiate(Resources.Load(path + "ErrorPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	/// <summary>
	/// Each call loads and instantiates anew, so two calls give two separate objects.
	/// </summary>
	public GameObject CreateMaxPopUpObject() {
		return Instantiate(Resources.Load(path + "MaxPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreatePayErrorPopUpObject() {
		return Instantiate(Resources.Load(path + "PayErrorPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreatePayGatyaPopUpObject() {
		return Instantiate(Resources.Load(path + "PayGatyaPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateGatyaMenuObject() {
		return Instantiate(Resources.Load(path + "GatyaMenu"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreatePayGatyaAnimObject() {
		return Instantiate(Resources.Load(path + "PayGatyaAnim"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreatePetGatyaAnimObject() {
		return Instantiate(Resources.Load(path + "PetGatyaAnim"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateFoodGatyaAnimObject() {
		return Instantiate(Resources.Load(path + "FoodGatyaAnim"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateFriendIncreaseObject() {
		return Instantiate(Resources.Load(path + "FriendIncrease"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateFriendSuccessPopUpObject() {
		return Instantiate(Resources.Load(path + "FriendSuccessPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateFoodIncreaseObject() {
		return Instantiate(Resources.Load(path + "FoodIncrease"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateFoodSuccessPopUpObject() {
		return Instantiate(Resources.Load(path + "FoodSuccessPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateFarmIncreaseObject() {
		return Instantiate(Resources.Load(path + "FarmIncrease"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateFarmSuccessPopUpObject() {
		return Instantiate(Resources.Load(path + "FarmSuccessPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateManaShopPopUpObject() {
		return Instantiate(Resources.Load(path + "ManaShopPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateManaObject() {
		return Instantiate(Resources.Load(path + "Mana"), Vector3.zero, Quaternion.identity) as GameObject;
	}
}
