/*
 * Represents one row in the user's own friend list. It fills in the name, pet, map and login time
 * through the base helpers and the model. The release button sprite changes on press and release,
 * and a click sends the stored user id and name to pushed_btn.
 */
using UnityEngine;

public class MyFriendListObjectView : FriendListParentObjectView {

    // ビュー内でコールバック可能にするためのデリゲートを宣言
    public delegate void funcDelegate(int u_id, string name);

    // 呼び出したい関数を実際に入れる変数
    public funcDelegate pushed_btn;

    public int u_id;
    /// <summary>
    /// OnClick sends this field as it stands. The name parameter of SetFriendData only reaches the
    /// UserName label.
    /// </summary>
    public string name;
    public GameObject UserName;
    public GameObject PetIcon;
    public GameObject PetText;
    public GameObject MapText;
    public GameObject LoginTime;
    public GameObject ReleaseBtn;

    /// <summary>
    /// Sets the id that OnClick later reports.
    /// </summary>
    public void SetUserId(int id){

        u_id = id;

    }

    public void SetFriendData(FriendModel s_model, string name, int kind, string pet_name, string map_name,string login_time){

        SetFriendName(name,UserName);
        SetPetIcon(kind,PetIcon);
        SetPetName(pet_name,PetText);
        SetMapName(map_name,MapText);
        s_model.SetLoginTime(login_time,LoginTime);
    }

    private void DestroyList(){

         Destroy(this.gameObject);

     }

    private void PushEditBtn(){

        // Activates the release button, whose sprite OnDown and OnUp swap.
        ReleaseBtn.SetActive(true);
    }

        // 自身を下に押された時の挙動を定義
    private void OnDown()
    {
      ReleaseBtn.GetComponent<tk2dSprite>().SetSprite("kaijo_1");
    }

    // 自身を離した時の挙動を定義
    private void OnUp()
    {
        ReleaseBtn.GetComponent<tk2dSprite>().SetSprite("kaijo");
    }

    // 自身を押して離した時の選択ボタンのトリガーや選択時間表示時のトリガは
    private void OnClick()
    {
        // pushed_btn must be assigned before the row receives a click.
        pushed_btn(u_id, name);

    }
}
