/*
 * Shows one favorite slot icon, holding a pet or an animal looked up in CommonModel by the slot
 * number, and tells short taps apart from long presses. OnDown records the time, and Update fires
 * long_pushed_btn with the slot's unique id once the hold exceeds define.LONG_TAP_TIME. A long
 * press also sets longTapFlg, so the OnClick that follows is ignored. A short tap sends
 * favorite_no to pushed_btn instead.
 */
using UnityEngine;

public class SetFavoriteIconObjectView : MonoBehaviour {

	public GameObject Icon ;
	public GameObject Lv ;
	public GameObject Attribute;
    /// <summary>
    /// This is the slot number passed to the model lookups and sent by a short tap.
    /// </summary>
    public int favorite_no;

    // ビュー内でコールバック可能にするためのデリゲートを宣言
    public delegate void funcDelegate(int favorite_no);

    public delegate void funcUnableDelegate(GameObject obj, bool flg);

    // 呼び出したい関数を実際に入れる変数
    public funcDelegate pushed_btn;
    public funcDelegate long_pushed_btn;
    public funcUnableDelegate enable_btn;
    private float longTapDuration = define.LONG_TAP_TIME;
    private float lastTap;
    private bool tapFlg;
    private bool longTapFlg;
    /// <summary>
    /// Holds the unique id read from the model for this slot, which is 0 when the slot is empty. A
    /// long press reports this value.
    /// </summary>
    private int u_id;

    private void Update(){

        // realtimeSinceStartup keeps running while timeScale is 0. For example, a press at 10.0
        // with a duration of 0.5 fires on the first frame after 10.5.
        if( tapFlg && Time.realtimeSinceStartup - lastTap > longTapDuration ){
              long_pushed_btn(u_id);
              // Clearing tapFlg makes the long press fire only once per hold.
              tapFlg = false;
              longTapFlg = true;
        } 

    }

    public void SetFavoritePetIcon(CommonModel s_model)
    {
        u_id = s_model.GetFavoritePetUniqueIDByFavoritePlace(favorite_no);

        // 0 means the slot holds no favorite, so all three parts are hidden.
        if(u_id == 0){
            Icon.renderer.enabled = false;
            Lv.renderer.enabled = false;
            Attribute.renderer.enabled = false;

        }else{
            // A kind of -1 hides the slot in the same way an empty slot does.
            if(-1 == s_model.GetPetKindByUniqueID(u_id))
            {
                Icon.renderer.enabled = false;
                Lv.renderer.enabled = false;
                Attribute.renderer.enabled = false;
                
            }else{
                Icon.renderer.enabled = true;	
                Icon.GetComponent<tk2dSprite>().SetSprite("pet_icon_" + s_model.GetPetKindByUniqueID(u_id)) ;
                Lv.renderer.enabled = true;
                Lv.GetComponent<tk2dTextMesh>().text = s_model.GetPetLv(u_id).ToString();
                Lv.GetComponent<tk2dTextMesh>().Commit();
                // This null check lets a slot without an Attribute object still show its icon and
                // level.
                if(null != Attribute){
                    Attribute.renderer.enabled = true;
                    Attribute.GetComponent<tk2dSprite>().SetSprite("attribute_" + s_model.GetAttribute(s_model.GetPetKindByUniqueID(u_id))) ;
                }
            }
        }
    }

    public void SetFavoriteAnimalIcon(CommonModel s_model){

        u_id = s_model.GetFavoriteAnimalByFavoritePlace(favorite_no);
        // Animal slots only toggle Icon and leave Lv and Attribute untouched.
        if(u_id == 0){
            Icon.renderer.enabled = false;
        }else{

            Icon.renderer.enabled = true;
            Icon.GetComponent<tk2dSprite>().SetSprite("owner_icon_" + s_model.GetAnimalOriginalKindByUniqueID( u_id ).ToString() ) ;
        } 

    }

    // 自身を下に押された時の挙動を定義
    private void OnDown()
    {
        tapFlg = true;
        longTapFlg = false;
        lastTap = Time.realtimeSinceStartup;
    }

        // 自身を離した時の挙動を定義
   private void OnUp()
    {
        tapFlg = false;
    }

        // 自身を押して離した時の選択ボタンのトリガーや選択時間表示時のトリガは
    private void OnClick()
    {
        // longTapFlg stays set until the next OnDown, so the click that ends a long press is
        // dropped here.
        if(longTapFlg) return;
        pushed_btn(favorite_no);
    }
}
