/*
 * Represents one row in the friend search list. It fills in the name, pet icon, pet and map labels
 * through the shared base helpers, and the login time through the model. It then shows either a
 * label or the request button, depending on whether the row is the model's own user or an existing
 * friend. Pressing the row swaps the button sprite, and a click reports the row's user id through
 * pushed_btn.
 */
using UnityEngine;

public class FriendListObjectView : FriendListParentObjectView {
    public int u_id;
    public GameObject UserName;
    public GameObject PetIcon;
    public GameObject PetText;
    public GameObject MapText;
    public GameObject LoginTime;
    public GameObject FriendReqBtn;
    public GameObject FriendText;

    // ビュー内でコールバック可能にするためのデリゲートを宣言
    public delegate void funcDelegate(int u_id);

    // 呼び出したい関数を実際に入れる変数
    public funcDelegate pushed_btn;

    /// <summary>
    /// Must run before SetFriendData and SetFriendInfo, because both of them compare u_id with the
    /// model's user id.
    /// </summary>
    public void SetUserId(int id){

        u_id = id;

    }

    public void SetFriendData(FriendModel s_model, string name, int kind, string pet_name, string map_name, string login_text){

        SetFriendName(name,UserName);
        SetPetIcon(kind,PetIcon);
        SetPetName(pet_name,PetText);
        SetMapName(map_name,MapText);
        s_model.SetLoginTime(login_text,LoginTime);
        // This hides the request button on the user's own row even before SetFriendInfo runs.
        if(u_id == s_model.GetUserId())
        {
            FriendReqBtn.SetActive(false);
        }
    }

    public void SetFriendInfo(bool isFriend, FriendModel s_model, int friend_cnt){

         // The checks run in priority order: the own row wins over the friend flag, and only the
         // remaining case shows the request button.
         if(s_model.GetUserId() == u_id)
         {
             FriendText.SetActive(true);
             FriendText.GetComponent<tk2dTextMesh>().text = "自分";
             FriendText.GetComponent<tk2dTextMesh>().Commit();
             FriendReqBtn.SetActive(false);
         }else
         if(isFriend){

             FriendText.SetActive(true);
             FriendReqBtn.SetActive(false);

         }else{

             FriendText.SetActive(false);
             FriendReqBtn.SetActive(true);

         }
    }

    private void DestroyList(){

         Destroy(this.gameObject);

     }

     private void OnDown(){

         FriendReqBtn.GetComponent<tk2dSprite>().SetSprite("sinsei_1");
     }

    private void OnUp()
    {
        FriendReqBtn.GetComponent<tk2dSprite>().SetSprite("sinsei");
    }

    private void OnClick()
    {
        // pushed_btn must be assigned before the row receives a click.
        pushed_btn(u_id);
    }

}
