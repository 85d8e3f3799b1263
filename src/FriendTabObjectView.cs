/*
 * Manages the three tab buttons of the friend screen. Each click first resets all three tabs to
 * their "_02" sprites, then gives the pressed tab its "_01" sprite. Finally it reports the tab's
 * FriendModel constant and the tab object through click_btn.
 */
using UnityEngine;

public class FriendTabObjectView : MonoBehaviour {

    public GameObject FriendListTab;
    public GameObject FriendSeachTab;
    public GameObject FriedRequestListTab;

    // ビュー内でコールバック可能にするためのデリゲートを宣言
    public delegate void funcDelegate(int tab_kind, GameObject obj);

    // 呼び出したい関数を実際に入れる変数
    public funcDelegate click_btn;

    public void OnFriendListClick() {
        // Resetting first leaves only the pressed tab on its "_01" sprite. Without the reset, the
        // previously pressed tab would keep that sprite too.
        SetSpriteInit();
        FriendListTab.GetComponent<tk2dSprite>().SetSprite("tab_friend_01");
        // click_btn must be assigned before any tab is clicked.
        click_btn(FriendModel.TAB_FRIEND_LIST,this.FriendListTab);
    }

    public void OnFriendSeachClick() {
        SetSpriteInit();
        FriendSeachTab.GetComponent<tk2dSprite>().SetSprite("tab_search_01");
        click_btn(FriendModel.TAB_FRIEND_SEACH,this.FriendSeachTab);

    }

    public void OnFriedRequestListClick() {
        SetSpriteInit();
        FriedRequestListTab.GetComponent<tk2dSprite>().SetSprite("tab_request_01");
        click_btn(FriendModel.TAB_FRIEND_REQUEST,this.FriedRequestListTab);

    }

    public void SetSpriteInit(){
        FriendListTab.GetComponent<tk2dSprite>().SetSprite("tab_friend_02");
        FriendSeachTab.GetComponent<tk2dSprite>().SetSprite("tab_search_02");
        FriedRequestListTab.GetComponent<tk2dSprite>().SetSprite("tab_request_02");

    }

}
