using UnityEngine;

public class MypageCommonObjectFactory : MonoBehaviour 
{

	private string path = "Common/Prefab/";

	/// <summary>
	/// メニューオブジェクトの生成
	/// </summary>
	/// <returns>The bar object.</returns>
	public GameObject CreateMenuObject()
	{
		
		// Prefabs load from Resources/Common/Prefab/. A missing name makes Load return null and
		// Instantiate throw.
		var MenuObject = Instantiate(Resources.Load(path + "Menu"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return MenuObject;
	}

	/// <summary>
	/// インフォメーション中の数字小ポップアップ
	/// </summary>
	/// <returns>The information cout object.</returns>
	public GameObject CreateInfoCountObject()
	{
		var CountObject = Instantiate(Resources.Load(path + "InfoCount"),Vector3.zero,Quaternion.identity) as GameObject;
		return CountObject;
	}


}
