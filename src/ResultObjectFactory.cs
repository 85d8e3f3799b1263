/*
 * Creates the result screen's objects from prefabs stored under Resources/Result/Prefab/. Each
 * method loads one prefab by its fixed name, instantiates a new copy at the world origin with no
 * rotation and no parent, and returns it as a GameObject. Nothing is cached or tracked, so every
 * call makes a new instance that the caller must position, parent and later destroy.
 */
using UnityEngine;

public class ResultObjectFactory : MonoBehaviour 
{

	/// <summary>
	/// The prefix is joined directly to each prefab name, so it keeps its trailing slash; for
	/// example "GetExp" loads "Result/Prefab/GetExp".
	/// </summary>
	private string path = "Result/Prefab/";

	public GameObject CreatePetIconObject()
	{
		// Resources.Load runs on every creation. If no prefab with that name exists under the
		// path, the load returns null and Instantiate throws rather than returning an empty
		// object.
		GameObject obj = Instantiate(Resources.Load(path + "GetPetIcon"), 
		                             			Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateSkillNameObject()
	{
		GameObject obj = Instantiate(Resources.Load(path + "SkillName"), 
		                             			Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateLvUpObject()
	{
				GameObject obj = Instantiate (Resources.Load (path + "Lvup"), 
		                             			Vector3.zero, Quaternion.identity) as GameObject;
				return obj;
	}
	
	public GameObject CreateLvUpEffectObject()
		{
		GameObject obj = Instantiate (Resources.Load (path + "Effect"),
		                                            Vector3.zero, Quaternion.identity) as GameObject;
				return obj;
		}

	public GameObject CreateNaviSSObject()
	{
		GameObject obj = Instantiate (Resources.Load (path + "Navi_chara"), 
		                              Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}


	public GameObject CreateFriendRequestPopUpObject()
	{
		GameObject obj = Instantiate (Resources.Load (path + "FriendRequestPopUp"), 
		                              Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateFriendRequestEndPopUpObject()
	{
		GameObject obj = Instantiate (Resources.Load (path + "FriendRequestEndPopUp"), 
		                              Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreatePresentGetPopUpObject()
	{
		GameObject obj = Instantiate (Resources.Load (path + "PresentGetPopUp"), 
		                              Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateGetExpObject()
	{
		GameObject obj = Instantiate (Resources.Load (path + "GetExp"),
				                              Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateStatusBordObject()
	{
		GameObject obj = Instantiate (Resources.Load (path + "StatusBord"),
				                              Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	}
