/*
 * Represents one row in the incoming friend request list. It fills the row through the shared base
 * helpers and the model's login-time setter. The OK and NG buttons swap sprites on press and
 * release. A click reports the row's user id through pushed_btn, with true for OK and false for
 * NG.
 */
using UnityEngine;

public class FriendRequestListObjectView : FriendListParentObjectView {
    public int u_id;
    public GameObject UserName;
    public GameObject PetIcon;
    public GameObject PetText;
    public GameObject MapText;
    public GameObject LoginTime;
    public GameObject OKBtn;
    public GameObject NGBtn;

    // ビュー内でコールバック可能にするためのデリゲートを宣言
    public delegate void funcDelegate(int u_id,bool result);

    // 呼び出したい関数を実際に入れる変数
    public funcDelegate pushed_btn;


    /// <summary>
    /// Must run before any click, since both click handlers send the stored u_id.
    /// </summary>
    public void SetUserId(int id){

        u_id = id;

    }

    public void SetFriendData(FriendModel s_model, string name, int kind, string pet_name, string map_name, string login_time){

        SetFriendName(name,UserName);
        SetPetIcon(kind,PetIcon);
        SetPetName(pet_name,PetText);
        SetMapName(map_name,MapText);
        s_model.SetLoginTime(login_time,LoginTime);
    }

     private void DestroyList(){

         Destroy(this.gameObject);

     }

    private void OnOKDown()
    {
        OKBtn.GetComponent<tk2dSprite>().SetSprite("syounin_1");
    }

    private void OnOKUp()
    {
        OKBtn.GetComponent<tk2dSprite>().SetSprite("syounin");
    }

    private void OnOKClick()
    {
        // true marks the OK button. OnNGClick sends the same id with false, so a single handler
        // can serve both buttons.
        pushed_btn(u_id,true);

    }

    private void OnNGDown()
    {
        NGBtn.GetComponent<tk2dSprite>().SetSprite("kyohi_1");
    }

    private void OnNGUp()
    {
        NGBtn.GetComponent<tk2dSprite>().SetSprite("kyohi");
    }

    private void OnNGClick()
    {
        pushed_btn(u_id,false);
    }
}
