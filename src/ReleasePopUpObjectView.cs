/*
 * Shows a confirmation popup for releasing a friend. SetContent stores the target user id, writes
 * the message with the given name, and points both the Yes and No buttons at one handler with
 * their sprite names. That handler forwards the button's bool, this popup object and the stored id
 * to click_btn.
 */
using UnityEngine;

public class ReleasePopUpObjectView : MonoBehaviour {

    public GameObject Content;
    public GameObject Yesbtn;
    public GameObject Nobtn;
    public delegate void funcDelegate(bool flg, GameObject deleteObject, int u_id);
    public funcDelegate click_btn;
    private int u_id;

    public void SetContent(int t_u_id,string name){
        u_id = t_u_id;
        string content = name +"さんと\nともだちを解除しますか？";
        Content.GetComponent<tk2dTextMesh>().text = content;
        Content.GetComponent<tk2dTextMesh>().Commit();
        // Both buttons share DeterminationChoice, so the bool that YesNoObjectView passes is the
        // only thing distinguishing Yes from No.
        Yesbtn.GetComponent<YesNoObjectView>().func = DeterminationChoice;
        Yesbtn.GetComponent<YesNoObjectView>().on_sprite_name = "btn_on_yes";
        Yesbtn.GetComponent<YesNoObjectView>().off_sprite_name = "btn_yes";
        Nobtn.GetComponent<YesNoObjectView>().func = DeterminationChoice;
        Nobtn.GetComponent<YesNoObjectView>().on_sprite_name = "btn_on_leave";
        Nobtn.GetComponent<YesNoObjectView>().off_sprite_name = "btn_leave";
    }

    private void DeterminationChoice(bool selection)
    {
        // SetContent must run first, or else u_id is still 0.
        click_btn(selection,gameObject,u_id);
    }


}
