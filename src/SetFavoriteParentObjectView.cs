/*
 * Holds the eight favorite slot icons and collects them into a list. For pets or animals, it
 * fetches CommonModel from the manager object, connects each slot's tap and long-press delegates
 * to its forwarding methods, and asks each slot to draw itself. Taps reach pushed_btn with the
 * slot number, and long presses reach long_push with the unique id. ChangePetIcon and
 * ChangeAnimalIcon redraw one slot by its 1-based position and depend on the list filled by an
 * earlier Set call.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetFavoriteParentObjectView : MonoBehaviour {

    public GameObject Icon_1;
    public GameObject Icon_2;
    public GameObject Icon_3;
    public GameObject Icon_4;
    public GameObject Icon_5;
    public GameObject Icon_6;
    public GameObject Icon_7;
    public GameObject Icon_8;


    // ビュー内でコールバック可能にするためのデリゲートを宣言
    public delegate void funcDelegate(int u_id);

    public delegate void funcUnableDelegate(GameObject obj, bool flg);

    // 呼び出したい関数を実際に入れる変数
    public funcDelegate pushed_btn;
    public funcDelegate long_push;
    public funcUnableDelegate enable_btn;

    private CommonModel s_model;

    /// <summary>
    /// SetList fills this list in Icon_1 to Icon_8 order, so index 0 corresponds to position 1.
    /// </summary>
    List<GameObject> icon_list = new List<GameObject>();

    private void SetList(){
        
        icon_list.Add(Icon_1);
        icon_list.Add(Icon_2);
        icon_list.Add(Icon_3);
        icon_list.Add(Icon_4);
        icon_list.Add(Icon_5);
        icon_list.Add(Icon_6);
        icon_list.Add(Icon_7);
        icon_list.Add(Icon_8);

    }

    public void SetFavoritePetIcon()
    {
        // If no active object has this name, Find returns null and GetComponent then throws.
        s_model = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CommonModel>();
        SetList();

        foreach (GameObject icon in icon_list) {

            icon.GetComponent<SetFavoriteIconObjectView> ().pushed_btn = new SetFavoriteIconObjectView.funcDelegate (Pushed_Favoritebtn);
            // Every slot reads its own favorite_no entry from this same model instance.
            icon.GetComponent<SetFavoriteIconObjectView> ().SetFavoritePetIcon (s_model);
            // A long press ends in DisplayDetailController, which forwards the unique id rather
            // than the slot number.
            icon.GetComponent<SetFavoriteIconObjectView>().long_pushed_btn = new SetFavoriteIconObjectView.funcDelegate(DisplayDetailController);
                
        }
    }

    public void SetFavoriteAnimalIcon()
    {
        s_model = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CommonModel>();
        SetList();

        foreach (GameObject icon in icon_list) {

            icon.GetComponent<SetFavoriteIconObjectView> ().pushed_btn = new SetFavoriteIconObjectView.funcDelegate (Pushed_Favoritebtn);
            // The connections match the pet case; only the drawing call differs.
            icon.GetComponent<SetFavoriteIconObjectView> ().SetFavoriteAnimalIcon (s_model);
            icon.GetComponent<SetFavoriteIconObjectView>().long_pushed_btn = new SetFavoriteIconObjectView.funcDelegate(DisplayDetailController);
                
        }

    }

    private void Enable_Favoritebtn(GameObject obj, bool flg){

        enable_btn(obj, flg);

    }



    private void Pushed_Favoritebtn(int position){

        // Forwards the slot number unchanged. pushed_btn must be assigned before any slot is
        // tapped.
        pushed_btn(position); 


    }

    public void ChangePetIcon(int position, int u_id){

        s_model = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CommonModel>();   
        // position is 1-based, so position 3 redraws icon_list[2], which is Icon_3. The list must
        // already be filled by SetFavoritePetIcon.
        icon_list[position-1].GetComponent<SetFavoriteIconObjectView>().SetFavoritePetIcon(s_model);

    }

    public void ChangeAnimalIcon(int position, int u_id){

        s_model = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CommonModel>();
         // Like ChangePetIcon, this indexes the list filled by an earlier Set call, using position
         // minus one.
         icon_list[position-1].GetComponent<SetFavoriteIconObjectView>().SetFavoriteAnimalIcon(s_model);

    }

    private void DisplayDetailController(int u_id){

        // long_push must be assigned before any slot is held.
        long_push(u_id);

    }
}
