/*
 * Wires the home button so that pressing it saves all data through CommonModel, unloads unused
 * assets, and shows and reinitializes the pet main screen while it hides the other three screens.
 */
using UnityEngine;

public class HeadFootCpntroller : MonoBehaviour {

	public GameObject HomeBtn;

	public GameObject PetMain;
	public GameObject PetDetail;
	public GameObject Farm;
	public GameObject SelectAdventure;

	void Start () {
		HomeBtn.GetComponent<HomeBtnObjectView>().click_btn = ChangeSceneInpetMain;
	}

	private void ChangeSceneInpetMain(){
		CommonModel cm = GameObject.Find (define.MANAGER_OBJECT_NAME).GetComponent<CommonModel> ();

		cm.SaveAllData ();
		Resources.UnloadUnusedAssets ();

		PetMain.SetActive (true);
		PetMain.GetComponent<PetMainController> ().Init ();
		PetDetail.SetActive (false);
		Farm.SetActive (false);
		SelectAdventure.SetActive (false);
	}

}
