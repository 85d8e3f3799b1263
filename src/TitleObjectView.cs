/*
 * Sets the heading text. SetTitle shows the title of the model's selected map, and SetEventTitle
 * shows a fixed label for each event kind. Both commit the text mesh so the change appears.
 */
using UnityEngine;

//<summary>
//タイトルViewクラス
//</summary>
public class TitleObjectView : MonoBehaviour {

	public GameObject Content;
	
	//<summary>
	//タイトルセット
	//</summary>
	public void SetTitle(SelectAdventureModel s_model){
		Content.GetComponent<tk2dTextMesh>().text = s_model.GetMapTitleContent(s_model.GetSelectedMapNo());
		Content.GetComponent<tk2dTextMesh>().Commit();		
	}
	
	/// <summary>
	/// Four kinds have labels; any other kind leaves the old text but still commits.
	/// </summary>
	public void SetEventTitle(int kind){
		if(kind == SelectAdventureModel.EVENT_EVENT){
			Content.GetComponent<tk2dTextMesh>().text = "イベントマップ";
		}else if(kind == SelectAdventureModel.EVENT_FRIEND ){
			Content.GetComponent<tk2dTextMesh>().text = "ともだちマップ";
		}else if(kind == SelectAdventureModel.EVENT_NOT_FRIEND){
			Content.GetComponent<tk2dTextMesh>().text = "ユーザーマップ";
		}else if(kind == SelectAdventureModel.EVENT_TUTORIAL){
			Content.GetComponent<tk2dTextMesh>().text = "チュートリアル";
		}
		Content.GetComponent<tk2dTextMesh>().Commit();
	}
}
