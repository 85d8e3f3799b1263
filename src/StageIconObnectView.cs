/*
 * Shows one stage button. SetStageInfo stores the map number and fills the background sprite,
 * stage label, title, food cost and turn limit by querying the model, and a click passes the
 * stored map number to btn_click. SetNewest reveals the "new" text, and the press handlers are
 * left empty.
 */
using UnityEngine;

//<summary>
//ステージボタンViewクラス
//</summary>
public class StageIconObnectView : MonoBehaviour {
		
	string map_no;
	
	//ステージ番号
	public GameObject Stage;
	//タイトル
	public GameObject Title;
	//消費ごはん数
	public GameObject NeedFood;
	//残り手数
	public GameObject LimitTurn;
	//新規追加文字
	public GameObject NewestText;
	
	public delegate void funcDelegate(string map_no);
	
	public funcDelegate btn_click = null;
	
	//<summary>
	//ステージボタンの文字列等のセットの設定
	//</summary>
	public void SetStageInfo(string t_map_no,SelectAdventureModel s_model){
		map_no = t_map_no;
		// The background sprite comes from the stage's field string, so a field of "2" selects
		// "stage_2".
		gameObject.GetComponent<tk2dSprite>().SetSprite("stage_"+s_model.GetFieldString(map_no));
		Stage.GetComponent<tk2dTextMesh>().text = "STAGE:"+s_model.GetStageString(map_no);
		Stage.GetComponent<tk2dTextMesh>().Commit();
		Title.GetComponent<tk2dTextMesh>().text = s_model.GetStageTitle(map_no);
		Title.GetComponent<tk2dTextMesh>().Commit();
		// The stage's food cost and the play pet's food are shown side by side, not added
		// together: 3 and 2 display "3 + 2".
		NeedFood.GetComponent<tk2dTextMesh>().text = s_model.GetStageNeedFood(map_no).ToString() + " + "+s_model.GetPlayPetEatFood().ToString();
		NeedFood.GetComponent<tk2dTextMesh>().Commit();
		LimitTurn.GetComponent<tk2dTextMesh>().text = s_model.GetStageLimitTurn(map_no).ToString();
		LimitTurn.GetComponent<tk2dTextMesh>().Commit();
	}
	
	//Destroy
	private void DestroyObject(){
		Destroy(this.gameObject);
	}
		
	//action
	private void OnDown(){}

	//action
	private void OnUp(){}
	
	//action
	private void OnClick(){
		// This reports the map number from the last SetStageInfo call, so that method has to run
		// first.
		btn_click(map_no);
	}
	
	public void SetNewest(){
		NewestText.SetActive(true);
	}
}
