/*
 * Drives the shop screen: menu buttons lead to a gacha selection, three capacity expansions
 * (friend book, food bottle, farm) paid for in mana, and a mana store backed by Android in-app
 * billing. Server exchanges follow one shape: a loading popup is created and renamed "Loading", a
 * Client call is made with a handler, and the handler finds that popup by name, destroys it and
 * branches on response["status"]. Awake caches the ShopModel and SoundManager, and Init must
 * follow to register billing products and listeners and to hook up MenuBtn. Gacha results are
 * rolled on the client through ShopModel.CalculationRate once the server answers "OK". An
 * animation object kept in o_anim then calls back into this controller until a tap rebuilds the
 * gacha menu, while expansions chain a capacity request and a mana request whose returned figures
 * overwrite the model's copy.
 */
using UnityEngine;
using System.Collections;
using UnionAssets.FLE;

/// <summary>
/// ショップ情報のコントローラクラス
/// </summary>
public class ShopController : CommonController {

    /// <summary>
    /// メニュー画面のボタンControll用
    /// </summary>
    public GameObject MenuBtn;

    /// <summary>
    /// ShopMOdelクラス
    /// </summary>
    private ShopModel s_model;

    /// <summary>
    /// SoundMannegerクラス
    /// </summary>
    private SoundManager s_soundManager;

    /// <summary>
    /// 演出用オブジェクト
    /// </summary>
    private GameObject o_anim;

    /// <summary>
    /// BASE64で暗号化したPublicキー
    /// </summary>
    private string base64EncodedPublicKey;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ShopController(){}

    /// <summary>
    /// 初期化
    /// ショップクラスのモデルを取得し
    /// サウンドマネージャのゲットインスタンスを行う
    /// </summary>
    private void Awake () {
        // Awake only caches the ShopModel on this same GameObject and the SoundManager singleton.
        // Init and every handler below use s_model and s_soundManager without checking them, so
        // Init has to run after Awake.
        s_model = GetComponent<ShopModel>();
        s_soundManager = SoundManager.GetInstance();
    }

    /// <summary>
    /// 初期化第二段階
    /// シーン用変数を保存する
    /// アンドロイド用課金クラスを使用できるようにする
    /// チュートリアルの表示
    /// 各メニュー押下時のコントローラへ紐付け
    /// </summary>
    public void Init(){
        // Init is the second setup stage and is public, so the code that opens the shop calls it.
        // It first marks the shop scene in the model; the same define.SCENE_SHOP key is used
        // further down to read the tips flag.
        s_model.SetScene(define.SCENE_SHOP);
        //SCENE_VIEW送信:ショップ
        EasyAnalytics.Instance.sendView("Scene_Shop");

        //商品一覧の追加(Androidのみ)
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("mana_1");
        // Product ids are registered before loadStore is called below. PurchaseController later
        // passes the server's app_product_id values to purchase, so those values are expected to
        // be among the ids added here.
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("mana_6");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("mana_12");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("mana_30");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("mana_60");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("mana_85");
        // Listeners are attached by event name before loadStore. A finished purchase goes to
        // onProductBoughtAndroid, which reports it to the server. Consumption goes to
        // OnProductConsumed. Billing setup completion goes to OnBillingConnected, which detaches
        // itself and starts the product-details request.
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_purchased", onProductBoughtAndroid);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_consumed", OnProductConsumed);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_billing_setup_finished", OnBillingConnected);

        //Google認証の
        base64EncodedPublicKey = AndroidNativeSettings.Instance.base64EncodedPublicKey;
        Debug.Log("key:" + AndroidNativeSettings.Instance.base64EncodedPublicKey);
        // loadStore receives the base64 key read from AndroidNativeSettings just above; the
        // billing setup result comes back through the on_billing_setup_finished listener
        // registered earlier.
        SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore(base64EncodedPublicKey);
        //チュートリアルの表示
        if(!s_model.GetTipsData(define.SCENE_SHOP)){
            // The tutorial tips are shown only while the model reports the shop's tips flag as
            // false.
            DisplayTips();
        }

        //コントローラのボタンを押下した時の処理を登録
        MenuBtn.GetComponent<ShopMenuBtnObjecyView>().click_btn = MenuBtnController;
    }

    /// <summary>
    /// バナーの画像を取得
    /// </summary>
    /// <param name="texture">
    ///  テクスチャー
    /// </param>
    private void GetBannerTextureSuccess(Texture texture){

        // Callback for the banner request made at the end of CreateGachaLayerController. The
        // lookup path joins define.SHOP_MAIN_OBJECT_NAME with "GachaMenu", the name given to the
        // menu when it is created. If the menu is gone by the time the texture arrives, Find
        // returns null and the texture is dropped.
        if(null != GameObject.Find(define.SHOP_MAIN_OBJECT_NAME+"/GachaMenu")){
            GameObject.Find(define.SHOP_MAIN_OBJECT_NAME+"/GachaMenu").GetComponent<GatyaSelectObjectView>().Banner.renderer.material.mainTexture = texture;
            // The banner renderer is switched on only after its material has the downloaded
            // texture, so the banner does not appear before the image is in place.
            GameObject.Find(define.SHOP_MAIN_OBJECT_NAME+"/GachaMenu").GetComponent<GatyaSelectObjectView>().Banner.renderer.enabled = true;
        }
    }

    /// <summary>
    /// 各メニューボタンが選択された時の処理
    /// </summary>
    /// <param name="kind">
    /// A <see cref="System.Int32"/>
    /// 選択ボタンの番号
    /// </param>
    private void MenuBtnController(int kind){
        // Every menu choice plays the button sound first; a kind matching none of the
        // ShopModel.MENU_* constants only plays that sound. Gacha and mana hide MenuBtn because
        // they open full screens whose back handlers (GachaSelectBackController,
        // ManaShopBackController) show it again. Friend, food and farm open popups over the menu
        // and leave it active.
        s_soundManager.playSE(define.SE_BTN, 0.0f);
        if(kind == ShopModel.MENU_GATYA){
            MenuBtn.SetActive(false);
            GatyaSelectController();
        }else if(kind == ShopModel.MENU_FRIEND){
            FriendIncreaseController();
        }else if(kind == ShopModel.MENU_FOOD){
            FoodIncreaseController();
        }else if(kind == ShopModel.MENU_FARM){
            FarmIncreaseController();
        }else if(kind == ShopModel.MENU_MANA){
            MenuBtn.SetActive(false);
            ManaShopController();
        }
    }

    /// <summary>
    /// ガチャ選択画面のコントローラー
    /// </summary>
    private void GatyaSelectController(){
        // BroadcastMessage reaches this object and all its children, so any gacha menu already
        // open is told to remove itself before a new one is requested. DontRequireReceiver lets
        // the call pass silently when no menu exists. TouchController and TouchFoodGachaController
        // also call this method after an animation ends, which rebuilds the menu with freshly
        // fetched free-gacha states.
        BroadcastMessage("DestroyGachaSelect", SendMessageOptions.DontRequireReceiver);

        // The loading popup comes from the CharaObjectFactory on the manager object and is renamed
        // "Loading" because each response handler finds it only by that name. A popup with any
        // other name would stay on screen after the reply.
        GameObject loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
        // z = -7 is shared by the loading and server-error popups. It is more negative than the
        // shop popups (-4, -5) and the gacha menu (-2), so with a camera looking along +z these
        // overlays sit in front.
        loading.transform.localPosition = new Vector3(0, 0, -7);
        loading.name = "Loading";

        // The free-gacha status request is keyed by the user id as a string. The reply reaches
        // GatyaSelectControllerSuccess later, so no menu exists until then.
        Client.GetInstance().GetFreeGachaExecution(s_model.GetUserId().ToString(), GatyaSelectControllerSuccess);

    }

    /// <summary>
    /// ガチャ選択画面のコントローラーの成功時
    /// </summary>
    /// <param name="Response">
    /// A <see cref="System.Collections.IDictionary"/>
    /// 通信結果
    /// </param>
    private void GatyaSelectControllerSuccess(System.Collections.IDictionary response){

        // Both flags start false and become true only when the server reports "0" for that gacha.
        // CreateGachaLayerController switches a gacha to its today-ended text when its flag is
        // false.
        bool pet_gacha;
        bool food_gacha;

        pet_gacha = false;
        food_gacha = false;

        //サーバへの通信結果の成否判定
        if (null != GameObject.Find("Loading").gameObject){
            // The loading popup is removed before the status check, so it disappears on success
            // and on failure alike.
            Destroy(GameObject.Find("Loading").gameObject);
        }

        //サーバへの通信結果の成否判定
        //サーバへの通信結果が成功した場合
        if((string)response["status"] == "OK"){
            // A pet result of "-1" leaves pet_gacha false and "0" sets it true. Any other string
            // returns at once, so no menu is built while the loading popup has already been
            // removed and MenuBtn is left as it was.
            string result_pet_gacha =(string)response["result_pet_gacha"];//正体結果
            if("-1" == result_pet_gacha){
                //本日ペットガシャを既に引いている場合
            }else if("0" == result_pet_gacha){
                //本日ペットガシャを引いていない場合
                pet_gacha = true;
            }else{
                return;
            }

            // The food result is read the same way, but an unexpected value only leaves food_gacha
            // false and the menu is still created. For example, pet "0" and food "-1" give
            // CreateGachaLayerController(true, false), so only the food gacha gets its today-ended
            // text.
            string result_food_gacha =(string)response["result_food_gacha"];//正体結果
            if("-1" == result_food_gacha){
                //本日フードガシャを既に引いている場合
            }else if("0" == result_food_gacha){
                //本日のフードガシャを引いていない
                food_gacha = true;
            }else{
            }

            
            //ガチャ画面を作成
            CreateGachaLayerController(pet_gacha, food_gacha);



            //サーバへの通信結果が失敗した場合
        }else{
            // For any status other than "OK", a server-error popup appears and the same
            // DestroyGachaSelect broadcast clears any menu. MenuBtn is then reactivated, returning
            // the player to the shop menu.
            Debug.Log("NGNGNGNGN!!!");
            GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
            obj.transform.localPosition = new Vector3(0, 0, -7);
            BroadcastMessage("DestroyGachaSelect", SendMessageOptions.DontRequireReceiver);
            MenuBtn.SetActive(true);
        }


    }

    /// <summary>
    /// ガチャ画面を作成する
    /// </summary>
    /// <param name="pet_gacha">
    /// A <see cref="System.Boolean"/>
    /// 有料ガチャ呼び出しフラグ
    /// </param>
    /// <param name="food_gacha">
    /// A <see cref="System.Boolean"/>
    /// フードガチャ読み込みフラグ
    /// </param>
    private void CreateGachaLayerController(bool pet_gacha, bool food_gacha){

        Debug.Log("pet_gacha" + pet_gacha);
        Debug.Log("food_gacha" + food_gacha);
        // The menu is parented to this object and named "GachaMenu", and GetBannerTextureSuccess
        // relies on that name. Its run button is wired to GatyaSelectBtncontroller and its back
        // button to GachaSelectBackController, and SetPayGachaText reads the paid-gacha data from
        // s_model.
        GameObject obj = GetComponent<ShopObjectFactory>().CreateGatyaMenuObject();
        obj.transform.parent = transform;
        obj.name = "GachaMenu";
        obj.transform.localPosition = new Vector3(0, 0, -2);
        obj.GetComponent<GatyaSelectObjectView>().click_btn = GatyaSelectBtncontroller;
        obj.GetComponent<GatyaSelectObjectView>().SetPayGachaText(s_model);
        obj.GetComponent<GatyaSelectObjectView>().click_back_btn = GachaSelectBackController;
        // A false flag means that free gacha cannot be drawn today, so the menu shows the
        // today-ended text in its place.
        if(!pet_gacha){
            obj.GetComponent<GatyaSelectObjectView>().SetPetGachaTodayEndText();
        }
        if(!food_gacha){
            obj.GetComponent<GatyaSelectObjectView>().SetFoodGachaTodayEndText();
        }

        // Unity's integer Random.Range excludes the upper bound, so bana_nomber is 1, 2 or 3 and
        // is sent as "1", "2" or "3". The texture arrives later through GetBannerTextureSuccess.
        int bana_nomber = Random.Range(1, 4);
        Client.GetInstance().GetBannerTexture(bana_nomber.ToString(), GetBannerTextureSuccess);

    }


    /// <summary>
    /// ガチャ選択画面でバックボタンを押下した時のコントローラ
    /// </summary>
    private void GachaSelectBackController(){
        // Only plays the cancel sound and shows MenuBtn again; this method does not destroy the
        // gacha menu object.
        s_soundManager.playSE(define.SE_CANCEL, 0.0f);
        MenuBtn.SetActive(true);
    }

    /// <summary>
    /// ガチャ選択画面の「行う」の選択
    /// </summary>
    /// <param name="kind">
    /// A <see cref="System.Int32"/>
    /// 有料ガチャ：1
    /// フードガチャ：2
    /// ペットガチャ：3
    /// </param>
    private void GatyaSelectBtncontroller(int kind){
        // kind is matched against ShopModel.GATYA_PAY, GATYA_PET and GATYA_FOOD; any other value
        // only plays the button sound.
        s_soundManager.playSE(define.SE_BTN, 0.0f);
        if(kind == ShopModel.GATYA_PAY){
            // The paid gacha is checked against local mana first, and only a strictly smaller
            // balance is refused. With mana 20 and a cost of 30 the pay-error popup appears and no
            // request is made. With mana 30 and a cost of 30 the confirmation popup is built and
            // shows both numbers.
            if(s_model.GetMana() < s_model.GetPayGatyaNeccesaryMana()){//マナが足りない
                GameObject obj = GetComponent<ShopObjectFactory>().CreatePayErrorPopUpObject();
                obj.transform.localPosition = new Vector3(0, 0, -4);
                obj.transform.parent = transform;
            }else{//マナが足りている
                GameObject obj = GetComponent<ShopObjectFactory>().CreatePayGatyaPopUpObject();
                obj.transform.localPosition = new Vector3(0, 0, -4);
                obj.transform.parent = transform;
                obj.GetComponent<PayGatyaPopUpObjectView>().SetContent(s_model.GetMana(), s_model.GetPayGatyaNeccesaryMana());
                // The yes/no answer returns to SelectPayGatyaResultController together with the
                // popup object, which that handler destroys.
                obj.GetComponent<PayGatyaPopUpObjectView>().click_btn = SelectPayGatyaResultController;
            }
        }else if(kind == ShopModel.GATYA_PET){//ペット変換
            // The free pet and food gachas skip any confirmation and any mana check and go
            // straight to their server requests.
            FreePetGachaController();
        }else if(kind == ShopModel.GATYA_FOOD){//フード変換
            FreeFoodGachaController();
        }
    }

    /// <summary>
    /// 有料ガチャの実行確認処理/
    /// </summary>
    /// <param name="selection">
    /// A <see cref="System.Boolean"/>
    /// 「はい」か「いいえ」を選択。「はい」がtrue
    /// </param>
    /// <param name="obj">
    /// A <see cref="GameObject"/>
    /// 確認画面のオブジェクト
    /// </param>
    private void SelectPayGatyaResultController(bool selection, GameObject obj){
        // Both buttons are passed to SetClickWork with false before the popup is destroyed.
        // Unity's Destroy takes effect only at the end of the frame, so the popup still exists
        // until then.
        SetClickWork(obj.GetComponent<PayGatyaPopUpObjectView>().Yesbtn, false);
        SetClickWork(obj.GetComponent<PayGatyaPopUpObjectView>().Nobtn, false);
        Destroy(obj);
        if(selection){
            s_soundManager.playSE(define.SE_BTN, 0.0f);
            GameObject loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
            loading.transform.localPosition = new Vector3(0, 0, -7);
            loading.name = "Loading";
            // The new balance is computed on the client and sent as an absolute value, not as a
            // cost: with mana 50 and a cost of 30, the string "20" is sent.
            // UpdatePayGachaManaSuccess then stores the server's returned figure, not this number.
            int mana = s_model.GetMana() - s_model.GetPayGatyaNeccesaryMana();
            Client.GetInstance().UpdateMana(s_model.GetUserId().ToString(), mana.ToString(), UpdatePayGachaManaSuccess);
        }else{
            s_soundManager.playSE(define.SE_CANCEL, 0.0f);
        }
    }

    /// <summary>
    /// 有料ガチャ用にサーバ側のマナを書き換えた後の処理
    /// </summary>
    /// <param name="Response">
    /// A <see cref="System.Collections.IDictionary"/>
    /// サーバ結果の返却値
    /// </param>
    public void UpdatePayGachaManaSuccess(System.Collections.IDictionary response){

        //サーバへの通信結果の成否判定
        if (null != GameObject.Find("Loading").gameObject){
            // Same loading-popup cleanup as the other handlers, done before the status is looked
            // at.
            Destroy(GameObject.Find("Loading").gameObject);
        }

        //サーバへの通信結果の成否判定
        //サーバへの通信結果が失敗した場合
        if((string)response["status"] == "NG"){
            // This handler tests for "NG" and treats every other status as success. On "NG" only
            // an error popup is shown; the model is untouched and no pet is drawn.
            GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
            obj.transform.localPosition = new Vector3(0, 0, -7);
            return;
        }

        //サーバへの通信結果が成功した場合
        string mana = (string)response["mana"];         //お金類の結果
        // The mana string in the reply must parse as an int. It replaces the local balance before
        // the draw, so SaveAllData below stores the server's figure.
        s_model.SetMana(int.Parse(mana));
        // The pet is rolled on the client: CalculationRate takes the paid-gacha rate data and
        // returns a pet kind. That kind is added to the owned pets and saved before any animation
        // is built, so the result is already stored when the animation plays.
        int kind = s_model.CalculationRate(s_model.GetPayGatyaData());
        Debug.Log("SelectPayGatyaResultController");
        s_model.AddGettingPetData(kind);
        s_model.SaveAllData();

        //PayGacha Send
        EasyAnalytics.Instance.sendEventWith("PayGacha", "Kind", kind.ToString(), 1, true);

        // o_anim holds this animation for the callbacks below (UneableTouchBtn, DisplayTouchBtn,
        // UndisplayTouchBtn, PlaySetNextAnimation, TouchController), which all read the field.
        // Each new gacha overwrites it.
        o_anim =  GetComponent<ShopObjectFactory>().CreatePayGatyaAnimObject();
        o_anim.transform.localPosition = new Vector3(0, 0, -4);
        o_anim.transform.parent = transform;
        Debug.Log("kind:" + kind);
        // The character object for the drawn kind comes from CharaObjectFactory on the manager
        // object. It is passed to the animation view together with the pet name from the model.
        GameObject chara_obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().GetCharaObject(kind);
        ChangeLayersRecursively(chara_obj.transform, "FirstUI");
        GameObject anim = o_anim.GetComponent<PayGatyaObjectView>().Anim;
        // The inner animation object is made clickable and the gacha BGM starts before the door
        // stage is started.
        SetClickWork(anim, true);
        s_soundManager.playBGM(define.BGM_GACHA);
        anim.GetComponent<GatyaSSObjectView>().GetCharaSet(s_model.GetPetName(kind), chara_obj);
        anim.GetComponent<GatyaSSObjectView>().AnimationStart(GatyaSSObjectView.DISPLAY_DOOR);
        // From here the view calls back into this controller. Screen taps go to TouchController,
        // button show and hide requests go to DisplayTouchBtn and UndisplayTouchBtn, btn_enabled
        // goes to UneableTouchBtn, and both click-toggle hooks reuse SetClickWork.
        anim.GetComponent<GatyaSSObjectView>().display_door = DisplayDoorComplete;
        anim.GetComponent<GatyaSSObjectView>().btn_touch_scene = SetClickWork;
        anim.GetComponent<GatyaSSObjectView>().btn_enabled = UneableTouchBtn;
        anim.GetComponent<GatyaSSObjectView>().btn_touch_end = SetClickWork;
        anim.GetComponent<GatyaSSObjectView>().touch_screen = TouchController;
        anim.GetComponent<GatyaSSObjectView>().display_btn = DisplayTouchBtn;
        anim.GetComponent<GatyaSSObjectView>().undisplay_btn = UndisplayTouchBtn;
        // The skip indicator starts flashing with dummy as its callback, so the flash triggers no
        // further step.
        o_anim.GetComponent<PayGatyaObjectView>().Skip.GetComponent<AnimationFlash>().DisplayStart();
        o_anim.GetComponent<PayGatyaObjectView>().Skip.GetComponent<AnimationFlash>().func = dummy;

    }

    /// <summary>
    /// ドアが表示完了した後の処理
    /// </summary>
    private void DisplayDoorComplete() {
    }

    /// <summary>
    /// 演出用のボタンが押せないようにする処理
    /// </summary>
    private void UneableTouchBtn(){
        // Runs when the view raises btn_enabled, and also when any gacha button is pushed once
        // DisplayTouchBtn has wired it. It shows the skip indicator's renderer and passes all
        // three buttons to SetClickWork with false.
        o_anim.GetComponent<PayGatyaObjectView>().Skip.renderer.enabled = true;
        SetClickWork(o_anim.GetComponent<PayGatyaObjectView>().Left_Btn, false);
        SetClickWork(o_anim.GetComponent<PayGatyaObjectView>().Center_Btn, false);
        SetClickWork(o_anim.GetComponent<PayGatyaObjectView>().Righe_Btn, false);
    }

    /// <summary>
    /// スクリーンタップ時の処理
    /// </summary>
    /// <param name="obj">
    /// A <see cref="GameObject"/>
    /// 演出用オブジェクト
    /// </param>
    /// <param name="anim_no">
    /// A <see cref="System.Int32"/>
    /// 現在の演出の場面
    /// </param>
    private void TouchController(GameObject obj, int anim_no){
        // Each tap advances one stage, using the numeric order of the view's stage constants.
        // Below DISPLAY_PUSH_BTN it jumps to the push-button stage, and below DISPLAY_DETAIL_BOARD
        // it positions the obtained pet and opens the detail board; both branches hide all objects
        // first. At or past the detail board, the animation closes.
        if(anim_no < GatyaSSObjectView.DISPLAY_PUSH_BTN){
            obj.GetComponent<GatyaSSObjectView>().UnDisplayAllObject();
            obj.GetComponent<GatyaSSObjectView>().AnimationStart(GatyaSSObjectView.DISPLAY_PUSH_BTN);
        }else if(anim_no < GatyaSSObjectView.DISPLAY_DETAIL_BOARD){
            obj.GetComponent<GatyaSSObjectView>().UnDisplayAllObject();
            obj.GetComponent<GatyaSSObjectView>().SetGetPetTransform();
            obj.GetComponent<GatyaSSObjectView>().AnimationStart(GatyaSSObjectView.DISPLAY_DETAIL_BOARD);
        }else{
            // Closing turns off clicks on the animation and reopens the gacha menu through
            // GatyaSelectController, which queries the server again so the free-gacha flags are
            // fetched anew. The animation object in o_anim is then destroyed.
            SetClickWork(o_anim.GetComponent<PayGatyaObjectView>().Anim, false);
            GatyaSelectController();
            Destroy(o_anim);
        }
    }

    /// <summary>
    /// ボタンを表示する
    /// </summary>
    private void DisplayTouchBtn(){
        // Shows the three buttons, makes them clickable and wires their parent object. Pushing a
        // button calls UneableTouchBtn, and the end of the pushed-button animation calls
        // PlaySetNextAnimation.
        o_anim.GetComponent<PayGatyaObjectView>().DisplayTouchBtn();
        SetClickWork(o_anim.GetComponent<PayGatyaObjectView>().Left_Btn, true);
        SetClickWork(o_anim.GetComponent<PayGatyaObjectView>().Center_Btn, true);
        SetClickWork(o_anim.GetComponent<PayGatyaObjectView>().Righe_Btn, true);
        o_anim.GetComponent<PayGatyaObjectView>().Btn.GetComponent<GatyaBtnParentObjectView>().SetBtnCallBack();
        o_anim.GetComponent<PayGatyaObjectView>().Btn.GetComponent<GatyaBtnParentObjectView>().pushed_btn = UneableTouchBtn;
        o_anim.GetComponent<PayGatyaObjectView>().Btn.GetComponent<GatyaBtnParentObjectView>().pushed_anim_comp = PlaySetNextAnimation;
    }

    /// <summary>
    /// ガチャアニメーション演出において
    /// ペット出現時にページをめくるアニメーションを起動させる
    /// </summary>
    private void PlaySetNextAnimation(){
        // Forwards to the animation object, so o_anim must still refer to the current gacha
        // animation when the button parent calls this.
        o_anim.GetComponent<PayGatyaObjectView>().PlaySetNextAnimation();
    }

    /// <summary>
    /// ボタンを表示させない
    /// </summary>
    private void UndisplayTouchBtn(){
        // Only hides the buttons through the view; their click state is changed by UneableTouchBtn
        // and DisplayTouchBtn, not here.
        o_anim.GetComponent<PayGatyaObjectView>().UndisplayTouchBtn();
    }

    /// <summary>
    /// 画面をタッチした時の処理
    /// ガチャアニメーション画面を終了して、マイページへ遷移する
    /// </summary>
    private void OnCloseClick() {
        //ペットついているものを非表示にする
        GameObject.Find(define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController>().DisplayPetMain();
        // Before this shop object is destroyed, the my-page main controller found by
        // define.MYPAGE_MAIN_OBJECT_NAME redisplays the pet. Destroying the GameObject also
        // removes every object parented to it, including the shop popups.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// 無料ペットガチャの実行処理
    /// </summary>
    private void FreePetGachaController(){
        // No local check runs before the request. The server call goes first, and the pet is
        // rolled only after FreePetGachaControllerSuccess receives "OK".
        GameObject loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
        loading.transform.localPosition = new Vector3(0, 0, -7);
        loading.name = "Loading";

        Client.GetInstance().UpdatePetGachaDate(s_model.GetUserId().ToString(), FreePetGachaControllerSuccess);
    }

    /// <summary>
    /// 無料ペットガチャ用にサーバ側のマナを書き換えた後の処理
    /// </summary>
    /// <param name="Response">
    /// A <see cref="System.Collections.IDictionary"/>
    /// サーバ結果の返却値
    /// </param>
    private void FreePetGachaControllerSuccess(System.Collections.IDictionary response){

        //サーバへの通信結果の成否判定
        if (null != GameObject.Find("Loading").gameObject){
            // Loading cleanup happens before the status check, as in the other handlers.
            Destroy(GameObject.Find("Loading").gameObject);
        }

        //サーバへの通信結果の成否判定
        //サーバへの通信結果が成功した場合
        if((string)response["status"] == "OK"){

            // Follows the paid-gacha sequence without the mana step. The kind is rolled from the
            // pet rate data, stored and saved, and then the animation is built with the same
            // callbacks.
            int kind = s_model.CalculationRate(s_model.GetPetGatyaData());
            s_model.AddGettingPetData(kind);
            s_model.SaveAllData();
            //FreeGachaPet Send
            EasyAnalytics.Instance.sendEventWith("FreePetGacha", "Kind", kind.ToString(), 1, true);

            // The pet animation object is read through PayGatyaObjectView like the paid one, so
            // the object from CreatePetGatyaAnimObject has to carry that component.
            o_anim =  GetComponent<ShopObjectFactory>().CreatePetGatyaAnimObject();
            o_anim.transform.localPosition = new Vector3(0, 0, -4);
            o_anim.transform.parent = transform;
            Debug.Log("kind:" + kind);
            GameObject chara_obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().GetCharaObject(kind);
            ChangeLayersRecursively(chara_obj.transform, "FirstUI");
            GameObject anim = o_anim.GetComponent<PayGatyaObjectView>().Anim;
            SetClickWork(anim, true);
            s_soundManager.playBGM(define.BGM_GACHA);
            anim.GetComponent<GatyaSSObjectView>().GetCharaSet(s_model.GetPetName(kind), chara_obj);
            anim.GetComponent<GatyaSSObjectView>().AnimationStart(GatyaSSObjectView.DISPLAY_DOOR);
            anim.GetComponent<GatyaSSObjectView>().display_door = DisplayDoorComplete;
            anim.GetComponent<GatyaSSObjectView>().btn_touch_scene = SetClickWork;
            anim.GetComponent<GatyaSSObjectView>().btn_enabled = UneableTouchBtn;
            anim.GetComponent<GatyaSSObjectView>().btn_touch_end = SetClickWork;
            anim.GetComponent<GatyaSSObjectView>().touch_screen = TouchController;
            anim.GetComponent<GatyaSSObjectView>().display_btn = DisplayTouchBtn;
            anim.GetComponent<GatyaSSObjectView>().undisplay_btn = UndisplayTouchBtn;
            o_anim.GetComponent<PayGatyaObjectView>().Skip.GetComponent<AnimationFlash>().DisplayStart();
            o_anim.GetComponent<PayGatyaObjectView>().Skip.GetComponent<AnimationFlash>().func = dummy;

            //サーバへの通信結果が失敗した場合
        }else{
            Debug.Log("NGNGNGNGN!!!");
            GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
            obj.transform.localPosition = new Vector3(0, 0, -7);
            // On failure the error popup is shown and then the whole shop GameObject is destroyed,
            // along with everything parented to it.
            Destroy(this.gameObject);
        }

    }


    /// <summary>
    /// 無料フードガチャの実行処理
    /// </summary>
    private void FreeFoodGachaController(){
        // Same request pattern as the pet version; the result goes to
        // FreeFoodGachaControllerSuccess.
        GameObject loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
        loading.transform.localPosition = new Vector3(0, 0, -7);
        loading.name = "Loading";

        Client.GetInstance().UpdateFoodGachaDate(s_model.GetUserId().ToString(), FreeFoodGachaControllerSuccess);
    }

    /// <summary>
    /// フードガチャ用にサーバ側のマナを書き換えた後の処理
    /// </summary>
    /// <param name="Response">
    /// A <see cref="System.Collections.IDictionary"/>
    /// サーバ結果の返却値
    /// </param>
    private void FreeFoodGachaControllerSuccess(System.Collections.IDictionary response){

        //サーバへの通信結果の成否判定
        if (null != GameObject.Find("Loading").gameObject){
            Destroy(GameObject.Find("Loading").gameObject);
        }

        //サーバへの通信結果の成否判定
        //サーバへの通信結果が成功した場合
        if((string)response["status"] == "OK"){

            // The food result is also rolled on the client, from the food rate data. A result of
            // 99 raises the food capacity by define.FOOD_GACHA_MAX_FOOD_APP, and any other value
            // is added as food. For example, 5 calls AddGettingFood(5), while 99 calls
            // IncreaseFoodMax instead.
            int free_gacha_dice = s_model.CalculationRate(s_model.GetFoodGatyaData());
            if(free_gacha_dice == 99){
                s_model.IncreaseFoodMax(define.FOOD_GACHA_MAX_FOOD_APP);
            }else{
                s_model.AddGettingFood(free_gacha_dice);
            }

            //FreeGachaFood Send
            EasyAnalytics.Instance.sendEventWith("FreeFoodGacha", "Kind", free_gacha_dice.ToString(), 1, true);
            o_anim = GetComponent<ShopObjectFactory>().CreateFoodGatyaAnimObject();
            o_anim.transform.localPosition = new Vector3(0, 0, -4);
            o_anim.transform.parent = transform;
            s_soundManager.playBGM(define.BGM_GACHA);
            // The same raw result, 99 included, goes both to the view's SetText and to the
            // analytics event above.
            o_anim.GetComponent<FoodGachaSSObjectView>().SetText(free_gacha_dice);
            o_anim.GetComponent<FoodGachaSSObjectView>().AnimationStart(FoodGachaSSObjectView.PLAY_SS_NAVI);
            // Only the screen-touch callback is wired for the food animation;
            // TouchFoodGachaController receives the object and its current stage.
            o_anim.GetComponent<FoodGachaSSObjectView>().touch_screen = TouchFoodGachaController;
            //サーバへの通信結果が失敗した場合
        }else{
            Debug.Log("NGNGNGNGN!!!");
            GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
            obj.transform.localPosition = new Vector3(0, 0, -7);
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// 演出画面をタッチした時の処理
    /// </summary>
    /// <param name="obj">
    /// A <see cref="GameObject"/>
    /// 演出用のオブジェクト
    /// </param>
    /// <param name="anim_no">
    /// A <see cref="System.Int32"/>
    /// 現在の演出場面
    /// </param>
    private void TouchFoodGachaController(GameObject obj, int anim_no){
        // The food animation has two steps. A tap before DISPLAY_DETAIL_BOARD jumps to it. A tap
        // at or after it reopens the gacha menu, refreshes the food display through the my-page
        // common controller and destroys o_anim.
        if(anim_no < FoodGachaSSObjectView.DISPLAY_DETAIL_BOARD){
            obj.GetComponent<FoodGachaSSObjectView>().AnimationStart(FoodGachaSSObjectView.DISPLAY_DETAIL_BOARD);
        }else{
            GatyaSelectController();
            GameObject.Find(define.MYPAGE_COMMON_OBJECT_NAME).GetComponent<MypageCommonController>().SetFoodValue();
            Destroy(o_anim);
        }
    }


    /// <summary>
    /// 友達帳拡張処理
    /// </summary>
    private void FriendIncreaseController(){
        // The checks run in order: mana, then the cap, then the confirmation. If the cost were 5
        // and mana 3, the error popup would show "5". With enough mana but GetFriendMax() equal to
        // define.FRIEND_MAX, the cap message appears. Only otherwise is the confirmation built.
        if(s_model.GetMana() < define.FRIEND_INCREAE_MANA){
            GameObject obj = GetComponent<ShopObjectFactory>().CreateErrorPopUpObject();
            obj.transform.localPosition = new Vector3(0, 0, -4);
            obj.transform.parent = transform;
            obj.GetComponent<OKPopUpObjectView>().SetText(define.FRIEND_INCREAE_MANA.ToString());
        }else if(s_model.GetFriendMax() == define.FRIEND_MAX){
            GameObject obj = GetComponent<ShopObjectFactory>().CreateMaxPopUpObject();
            obj.transform.localPosition = new Vector3(0, 0, -4);
            obj.transform.GetComponent<OKPopUpObjectView>().SetText("これ以上ともだち帳を拡張できません。");
            obj.transform.parent = transform;
        }else{
            GameObject obj = GetComponent<ShopObjectFactory>().CreateFriendIncreaseObject();
            obj.transform.localPosition = new Vector3(0, 0, -4);
            obj.transform.parent = transform;
            obj.GetComponent<FriendPopUpObjectView>().SetContent(s_model.GetMana(), define.FRIEND_INCREAE_MANA, s_model.GetFriendMax(), define.FRIEND_INCREAE);
            // The confirmation's answer comes back to SelectFriendResultController along with the
            // popup object.
            obj.GetComponent<FriendPopUpObjectView>().click_btn = SelectFriendResultController;
        }
    }

    /// <summary>
    /// 友達帳の拡張します。の質問エリアの処理
    /// </summary>
    /// <param name="selection">
    /// A <see cref="System.Boolean"/>
    /// TRUEだったら「はい」を選択された
    /// </param>
    /// <param name="obj">
    /// A <see cref="GameObject"/>
    /// 質問エリアのオブジェクト
    /// </param>
    private void SelectFriendResultController(bool selection, GameObject obj){
        // As with the paid gacha, both buttons are switched off before the popup is destroyed, and
        // only "yes" leads to a request.
        SetClickWork(obj.GetComponent<FriendPopUpObjectView>().Yesbtn, false);
        SetClickWork(obj.GetComponent<FriendPopUpObjectView>().Nobtn, false);
        Destroy(obj);
        if(selection){
            s_soundManager.playSE(define.SE_BTN, 0.0f);
            GameObject loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
            loading.transform.localPosition = new Vector3(0, 0, -7);
            loading.name = "Loading";
            // Two requests are chained: this one raises the capacity by define.FRIEND_INCREAE, and
            // its success handler sends the mana update. The loading popup created above stays up
            // across both and is removed in UpdateFriendMaxManaSuccess.
            Client.GetInstance().UpdateFriendMaxCount(s_model.GetUserId().ToString(),define.FRIEND_INCREAE, SelectFriendResultControllerSuccess);
        }else{
            s_soundManager.playSE(define.SE_CANCEL, 0.0f);
        }
    }

    /// <summary>
    /// 友達帳拡張のサーバアクセス処理
    /// </summary>
    /// <param name="Response">
    /// A <see cref="System.Collections.IDictionary"/>
    /// サーバ結果の返却値
    /// </param>
    private void SelectFriendResultControllerSuccess(System.Collections.IDictionary response){
        //サーバへの通信結果が成功した場合
        if((string)response["status"] == "OK"){

            // The new capacity is taken as given from the friend_max string. The cost is deducted
            // only after that: with mana 40 and a cost of 10, "30" goes to UpdateMana.
            string friend_max = (string)response["friend_max"];         //ともだち帳
            Debug.Log("Friend!!:" + friend_max);
            s_model.SetFriendMax(int.Parse(friend_max));

            int mana = s_model.GetMana() - define.FRIEND_INCREAE_MANA;
            Client.GetInstance().UpdateMana(s_model.GetUserId().ToString(), mana.ToString(), UpdateFriendMaxManaSuccess);
            //サーバへの通信結果が失敗した場合
        }else{
            Debug.Log("NGNGNGNGN!!!");
            // On failure the loading popup is destroyed directly by name, an error popup is shown
            // and the shop object is destroyed. No mana request is sent, so nothing is deducted.
            Destroy(GameObject.Find("Loading"));
            GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
            obj.transform.localPosition = new Vector3(0, 0, -7);
            Destroy(this.gameObject);
        }

    }

    /// <summary>
    /// 友達帳サーバへマナ使用履歴を書き込んだ後の結果処理
    /// </summary>
    /// <param name="Response">
    /// A <see cref="System.Collections.IDictionary"/>
    /// サーバ結果の返却値
    /// </param>
    public void UpdateFriendMaxManaSuccess(System.Collections.IDictionary response){

        //サーバへの通信結果の成否判定
        if (null != GameObject.Find("Loading").gameObject){
            // Last step of the friend expansion chain, reached only after the capacity request
            // succeeded.
            Destroy(GameObject.Find("Loading").gameObject);
        }

        //サーバへの通信結果の成否判定
        //サーバへの通信結果が失敗した場合
        if((string)response["status"] == "NG"){
            // On "NG" only the error popup appears. The friend capacity already stored from the
            // previous step stays as it is, and the local mana is left unchanged.
            GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
            obj.transform.localPosition = new Vector3(0, 0, -7);
            return;
        }

        //サーバへの通信結果が成功した場合
        string mana = (string)response["mana"];         //お金類の結果
        // Any status other than "NG" counts as success: the server's mana becomes the local
        // balance, an analytics event is sent and the success popup is shown.
        s_model.SetMana(int.Parse(mana));
        //PayRefillFriend Send
        EasyAnalytics.Instance.sendEventWith("Pay", "Friend", "Count", 1, true);
        GameObject friend_success_popup = GetComponent<ShopObjectFactory>().CreateFriendSuccessPopUpObject();
        friend_success_popup.transform.localPosition = new Vector3(0, 0, -4);
        friend_success_popup.transform.parent = transform;

    }

    /// <summary>
    /// フードビン拡張処理
    /// </summary>
    private void FoodIncreaseController(){
        // Same three-step check as FriendIncreaseController, using the FOOD_* constants and
        // GetFoodMax.
        if(s_model.GetMana() < define.FOOD_INCREAE_MANA){
            GameObject obj = GetComponent<ShopObjectFactory>().CreateErrorPopUpObject();
            obj.transform.localPosition = new Vector3(0, 0, -4);
            obj.GetComponent<OKPopUpObjectView>().SetText(define.FOOD_INCREAE_MANA.ToString());
            obj.transform.parent = transform;
        }else if(s_model.GetFoodMax() == define.FOOD_MAX){
            GameObject obj = GetComponent<ShopObjectFactory>().CreateMaxPopUpObject();
            obj.transform.localPosition = new Vector3(0, 0, -4);
            obj.GetComponent<OKPopUpObjectView>().SetText("これ以上フードボトルを拡張できません。");
            obj.transform.parent = transform;
        }else{
            GameObject obj = GetComponent<ShopObjectFactory>().CreateFoodIncreaseObject();
            obj.transform.localPosition = new Vector3(0, 0, -4);
            obj.transform.parent = transform;
            obj.GetComponent<FoodPopUpObjectView>().SetContent(s_model.GetMana(), define.FOOD_INCREAE_MANA, s_model.GetFoodMax(), define.FOOD_INCREAE);
            // The confirmation's answer comes back to SelectFoodResultController.
            obj.GetComponent<FoodPopUpObjectView>().click_btn = SelectFoodResultController;
        }
    }

    /// <summary>
    /// フードボトルの質問内容に対する処理
    /// </summary>
    /// <param name="selection">
    /// A <see cref="System.Boolean"/>
    /// TRUEだったら「はい」を選択された
    /// </param>
    /// <param name="obj">
    /// A <see cref="GameObject"/>
    /// 質問エリアのオブジェクト
    /// </param>
    private void SelectFoodResultController(bool selection, GameObject obj){
        SetClickWork(obj.GetComponent<FoodPopUpObjectView>().Yesbtn, false);
        SetClickWork(obj.GetComponent<FoodPopUpObjectView>().Nobtn, false);
        Destroy(obj);
        if(selection){
            s_soundManager.playSE(define.SE_BTN, 0.0f);
            GameObject loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
            loading.transform.localPosition = new Vector3(0, 0, -7);
            loading.name = "Loading";
            // The food capacity is raised first by define.FOOD_INCREAE.
            // SelectFoodResultControllerSuccess then sends the mana deduction, and the loading
            // popup stays until UpdateFoodMaxManaSuccess.
            Client.GetInstance().UpdateFoodMaxCount(s_model.GetUserId().ToString(),define.FOOD_INCREAE, SelectFoodResultControllerSuccess);
        }else{
            s_soundManager.playSE(define.SE_CANCEL, 0.0f);
        }
    }

    /// <summary>
    /// フードボトルの質問内容に対する処理 サーバアクセス処理
    /// </summary>
    /// <param name="Response">
    /// A <see cref="System.Collections.IDictionary"/>
    /// サーバ結果の返却値
    /// </param>
    private void SelectFoodResultControllerSuccess(System.Collections.IDictionary response){
        //サーバへの通信結果が成功した場合
        if((string)response["status"] == "OK"){

            // food_max from the reply replaces the local capacity. The deduction mirrors the
            // friend case: with mana 40 and a cost of 10, "30" is sent.
            string food_max = (string)response["food_max"];         //フードボトル
            s_model.SetFoodMax(int.Parse(food_max));

            int mana = s_model.GetMana() - define.FOOD_INCREAE_MANA;
            Client.GetInstance().UpdateMana(s_model.GetUserId().ToString(), mana.ToString(), UpdateFoodMaxManaSuccess);
            //サーバへの通信結果が失敗した場合
        }else{
            Debug.Log("NGNGNGNGN!!!");
            // On failure the loading popup is destroyed by name, an error popup is shown and the
            // whole shop object is destroyed; no mana request is made.
            Destroy(GameObject.Find("Loading"));
            GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
            obj.transform.localPosition = new Vector3(0, 0, -7);
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// フードボトルサーバへマナ使用履歴を書き込んだ後の結果処理
    /// </summary>
    /// <param name="Response">
    /// A <see cref="System.Collections.IDictionary"/>
    /// サーバ結果の返却値
    /// </param>
    public void UpdateFoodMaxManaSuccess(System.Collections.IDictionary response){

        //サーバへの通信結果の成否判定
        if (null != GameObject.Find("Loading").gameObject){
            // Ends the food expansion chain with the same loading cleanup and "NG" test as the
            // friend version.
            Destroy(GameObject.Find("Loading").gameObject);
        }

        //サーバへの通信結果の成否判定
        //サーバへの通信結果が失敗した場合
        if((string)response["status"] == "NG"){
            GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
            obj.transform.localPosition = new Vector3(0, 0, -7);
            return;
        }

        //サーバへの通信結果が成功した場合
        string mana = (string)response["mana"];         //お金類の結果
        // Any status other than "NG" takes the server's mana figure as the new local balance.
        s_model.SetMana(int.Parse(mana));
        //PayRefillFood Send
        EasyAnalytics.Instance.sendEventWith("Pay", "Food", "Count", 1, true);
        GameObject food_success_popup = GetComponent<ShopObjectFactory>().CreateFoodSuccessPopUpObject();
        food_success_popup.transform.localPosition = new Vector3(0, 0, -4);
        food_success_popup.transform.parent = transform;
        // Unlike the friend and farm versions, this handler also refreshes the food display
        // through the my-page common controller once the new capacity and mana are stored.
        GameObject.Find(define.MYPAGE_COMMON_OBJECT_NAME).GetComponent<MypageCommonController>().SetFoodValue();
    }

    /// <summary>
    /// 農園拡張処理
    /// </summary>
    private void FarmIncreaseController(){
        // Same three-step check as the friend and food expansions, using the FARM_* constants and
        // GetFarmMax.
        if(s_model.GetMana() < define.FARM_INCREAE_MANA){
            GameObject obj = GetComponent<ShopObjectFactory>().CreateErrorPopUpObject();
            obj.transform.localPosition = new Vector3(0, 0, -4);
            obj.transform.parent = transform;
            obj.GetComponent<OKPopUpObjectView>().SetText(define.FARM_INCREAE_MANA.ToString());
        }else if(s_model.GetFarmMax() == define.FARM_MAX){
            GameObject obj = GetComponent<ShopObjectFactory>().CreateMaxPopUpObject();
            obj.transform.localPosition = new Vector3(0, 0, -4);
            obj.transform.GetComponent<OKPopUpObjectView>().SetText("これ以上のうえんを拡張できません。");
            obj.transform.parent = transform;
        }else{
            GameObject obj = GetComponent<ShopObjectFactory>().CreateFarmIncreaseObject();
            obj.transform.localPosition = new Vector3(0, 0, -4);
            obj.transform.parent = transform;
            obj.GetComponent<FarmPopUpObjectView>().SetContent(s_model.GetMana(), define.FARM_INCREAE_MANA, s_model.GetFarmMax(), define.FARM_INCREAE);
            obj.GetComponent<FarmPopUpObjectView>().click_btn = SelectFarmResultController;
        }
    }

    /// <summary>
    /// 農園の質問内容に対する処理
    /// </summary>
    /// <param name="selection">
    /// A <see cref="System.Boolean"/>
    /// TRUEだったら「はい」を選択された
    /// </param>
    /// <param name="obj">
    /// A <see cref="GameObject"/>
    /// 質問エリアのオブジェクト
    /// </param>
    private void SelectFarmResultController(bool selection, GameObject obj){
        SetClickWork(obj.GetComponent<FarmPopUpObjectView>().Yesbtn, false);
        SetClickWork(obj.GetComponent<FarmPopUpObjectView>().Nobtn, false);
        Destroy(obj);
        if(selection){
            s_soundManager.playSE(define.SE_BTN, 0.0f);
            GameObject loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
            loading.transform.localPosition = new Vector3(0, 0, -7);
            loading.name = "Loading";
            // The farm capacity is raised first by define.FARM_INCREAE.
            // SelectFarmResultControllerSuccess sends the mana deduction, and the loading popup
            // stays until UpdateFarmMaxManaSuccess.
            Client.GetInstance().UpdateFarmMaxCount(s_model.GetUserId().ToString(),define.FARM_INCREAE, SelectFarmResultControllerSuccess);
        }else{
            s_soundManager.playSE(define.SE_CANCEL, 0.0f);
        }
    }

    /// <summary>
    /// 農園の質問内容に対する処理 サーバアクセス処理
    /// </summary>
    /// <param name="Response">
    /// A <see cref="System.Collections.IDictionary"/>
    /// サーバ結果の返却値
    /// </param>
    private void SelectFarmResultControllerSuccess(System.Collections.IDictionary response){
        //サーバへの通信結果が成功した場合
        if((string)response["status"] == "OK"){

            string farm_max = (string)response["farm_max"];         //のうえん
            // farm_max from the reply replaces the local capacity before the deduction is
            // computed.
            s_model.SetFarmMax(int.Parse(farm_max));

            int mana = s_model.GetMana() - define.FARM_INCREAE_MANA;
            Client.GetInstance().UpdateMana(s_model.GetUserId().ToString(), mana.ToString(), UpdateFarmMaxManaSuccess);
            //サーバへの通信結果が失敗した場合
        }else{
            Debug.Log("NGNGNGNGN!!!");
            // On failure the loading popup is removed by name, an error popup is shown and the
            // shop object is destroyed, with no mana request.
            Destroy(GameObject.Find("Loading"));
            GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
            obj.transform.localPosition = new Vector3(0, 0, -7);
            Destroy(this.gameObject);
        }

    }

    /// <summary>
    /// 農園サーバへマナ使用履歴を書き込んだ後の結果処理
    /// </summary>
    /// <param name="Response">
    /// A <see cref="System.Collections.IDictionary"/>
    /// サーバ結果の返却値
    /// </param>
    public void UpdateFarmMaxManaSuccess(System.Collections.IDictionary response){

        //サーバへの通信結果の成否判定
        if (null != GameObject.Find("Loading").gameObject){
            // Ends the farm expansion chain with the same loading cleanup and "NG" test as the
            // other two.
            Destroy(GameObject.Find("Loading").gameObject);
        }

        //サーバへの通信結果の成否判定
        //サーバへの通信結果が失敗した場合
        if((string)response["status"] == "NG"){
            GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
            obj.transform.localPosition = new Vector3(0, 0, -7);
            return;
        }

        //サーバへの通信結果が成功した場合
        string mana = (string)response["mana"];         //お金類の結果
        // Any status other than "NG" takes the server's mana figure as the new local balance
        // before the analytics event and success popup.
        s_model.SetMana(int.Parse(mana));
        //PayRefillFarm Send
        EasyAnalytics.Instance.sendEventWith("Pay", "Farm", "Count", 1, true);
        GameObject farm_success_popup = GetComponent<ShopObjectFactory>().CreateFarmSuccessPopUpObject();
        farm_success_popup.transform.localPosition = new Vector3(0, 0, -4);
        farm_success_popup.transform.parent = transform;

    }

    /// <summary>
    /// ガチャコインを購入するためのマナショップを開く
    /// </summary>
    private void ManaShopController(){
        // Opening the mana shop first fetches the product list from the server; the popup is built
        // in GetManaShopListSuccess.
        GameObject loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
        loading.transform.localPosition = new Vector3(0, 0, -7);
        loading.name = "Loading";

        Client.GetInstance().GetManaShopList(s_model.GetUserId().ToString(), GetManaShopListSuccess);

    }

    /// <summary>
    /// ガチャコインを購入するためのマナショップを作るサーバアクセス処理
    /// </summary>
    /// <param name="Response">
    /// A <see cref="System.Collections.IDictionary"/>
    /// サーバ結果の返却値
    /// </param>
    private void GetManaShopListSuccess(System.Collections.IDictionary response){

        //サーバへの通信結果の成否判定
        if (null != GameObject.Find("Loading").gameObject){
            Destroy(GameObject.Find("Loading").gameObject);
        }
        // Resources.UnloadUnusedAssets runs after every mana-list reply, success or failure,
        // before the shop is built.
        Resources.UnloadUnusedAssets();

        //サーバへの通信結果の成否判定
        //サーバへの通信結果が成功した場合
        if((string)response["status"] == "OK"){

            // The shop popup is parented to this object at z -5. Its back button calls
            // ManaShopBackController with the popup.
            GameObject mana_shop_obj = GetComponent<ShopObjectFactory>().CreateManaShopPopUpObject();
            mana_shop_obj.transform.parent = transform;
            mana_shop_obj.transform.localPosition = new Vector3(0, 0, -5);
            mana_shop_obj.GetComponent<ManaShopPopUpobjectView>().click_btn = ManaShopBackController;

            // mana_list has to be a list of dictionaries whose app_product_id, item_count and
            // price entries are strings. price and item_count are parsed to int for each row.
            System.Collections.Generic.List<object> item_list = response["mana_list"] as System.Collections.Generic.List<object>;
            int count = 0;
            foreach (object item in item_list)
            {
                System.Collections.Generic.Dictionary<string, object> dict = item as System.Collections.Generic.Dictionary<string, object>;
                string product_id = (string)dict["app_product_id"];
                string item_count = (string)dict["item_count"];
                string price = (string)dict["price"];

                GameObject mana_obj = GetComponent<ShopObjectFactory>().CreateManaObject();
                mana_obj.transform.parent = mana_shop_obj.transform;
                // Rows stack downward in the shop's local space, starting at y 220 and stepping by
                // 80. The first item sits at 220, the second at 140, the third at 60 and the sixth
                // at -180.
                mana_obj.transform.localPosition = new Vector3(-225, (220 - count * 80), -1);
                Debug.Log("Item_count:" + item_count);
                mana_obj.GetComponent<BuyManaObjectView>().SetPurchaseInfo(int.Parse(price), int.Parse(item_count), product_id);
                // A row's click hands its product id and count to PurchaseController.
                mana_obj.GetComponent<BuyManaObjectView>().click_btn = PurchaseController;
            
                count++;
            }


            //サーバへの通信結果が失敗した場合
        }else{
            Debug.Log("NGNGNGNGN!!!");
            GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
            obj.transform.localPosition = new Vector3(0, 0, -7);
            return;
        }
    }

    /// <summary>
    /// マナショップのバックボタン押下時の処理
    /// </summary>
    /// <param name="obj">
    /// A <see cref="GameObject"/>
    /// マナショップのオブジェクト
    /// </param>
    private void ManaShopBackController(GameObject obj){
        // Destroys the shop popup it is given, which takes its rows along as children, and shows
        // MenuBtn again after it was hidden on opening.
        Destroy(obj);
        MenuBtn.SetActive(true);
    }

    /// <summary>
    /// ガチャコイン購入処理
    /// </summary>
    /// <param name="product_id">
    /// A <see cref="System.String"/>
    /// 商品ID
    /// </param>
    /// <param name="count">
    /// A <see cref="System.Int32"/>
    /// 購入時の個数
    /// </param>
    private void PurchaseController(string product_id, int count){
        Debug.Log("product_id:" + product_id);
        // Only the product id is passed to the Android purchase manager. The result arrives later
        // as the on_product_purchased event handled by onProductBoughtAndroid.
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(product_id);

    }

    /// <summary>
    /// アップルの課金ストアキットの初期化完了時の処理
    /// </summary>
    /// <param name="result">
    /// A <see cref="ISN_Result"/>
    /// ISN結果
    /// </param>
    private static void OnStoreKitInitComplete(ISN_Result result) {
        // The handler unsubscribes itself from the StoreKit init event first, so each subscription
        // triggers it once. Success only logs the product count; failure removes any loading
        // popup.
        IOSInAppPurchaseManager.instance.OnStoreKitInitComplete -= OnStoreKitInitComplete;

        if(result.IsSucceeded) {
            Debug.Log("Inited successfully, Avaliable products cound: " + IOSInAppPurchaseManager.instance.products.Count);
        } else {

            if (null != GameObject.Find("Loading").gameObject){
                Destroy(GameObject.Find("Loading").gameObject);
            }
            Debug.Log("Failed in init Stoke Kit :(");
        }
    }

    /// <summary>
    /// 課金処理時の結果によって処理分け
    /// 
    /// </summary>
    /// <param name="responce">
    /// A <see cref="IOSStoreKitResponse"/>
    /// レスポンス内容
    /// </param>
    private void OnTransactionComplete(IOSStoreKitResponse responce) {
        Debug.Log("OnTransactionComplete: " + responce.productIdentifier);
        Debug.Log("OnTransactionComplete: state: " + responce.state);
        
        // Any loading popup is removed first, whatever the transaction state.
        if (null != GameObject.Find("Loading").gameObject){
            Destroy(GameObject.Find("Loading").gameObject);
        }
        
        // Only Purchased continues. A new loading popup is created, and the product identifier and
        // receipt are sent to the server with CreateAppPurchaseDataSuccess as the handler.
        // Restored, Deferred and Failed end here.
        switch(responce.state) {
            case InAppPurchaseState.Purchased:
                GameObject loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
                loading.transform.localPosition = new Vector3(0, 0, -7);
                loading.name = "Loading";

                Client.GetInstance().CreateAppPurchaseData(s_model.GetUserId().ToString(), responce.productIdentifier, responce.receipt, CreateAppPurchaseDataSuccess);
                break;
            case InAppPurchaseState.Restored:
                break;
            case InAppPurchaseState.Deferred:
                break;
            case InAppPurchaseState.Failed:
                break;
        }
    }

    /// <summary>
    /// 受け取りをサーバへ通知する処理
    /// </summary>
    /// <param name="receipt">
    /// A <see cref="System.String"/>
    /// レシート
    /// </param>
    private static void AppStoreReceiptController(string receipt) {
        // Creates and names the loading popup the same way as the other server calls. Because the
        // method is static, it reaches the manager object only through GameObject.Find.
        GameObject loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
        loading.transform.localPosition = new Vector3(0, 0, -7);
        loading.name = "Loading";
    }

    /// <summary>
    /// 受け取りをサーバへ通知する処理 サーバアクセス処理
    /// </summary>
    /// <param name="Response">
    /// A <see cref="System.Collections.IDictionary"/>
    /// サーバ結果の返却値
    /// </param>
    private void CreateAppPurchaseDataSuccess(System.Collections.IDictionary response){

        //サーバへの通信結果の成否判定
        if (null != GameObject.Find("Loading").gameObject){
            // Shared by the iOS and Android purchase paths, and removes the loading popup either
            // one created.
            Destroy(GameObject.Find("Loading").gameObject);
        }

        //サーバへの通信結果が成功した場合
        if((string)response["status"] == "OK"){

            Debug.Log("OKOKOKOK!!!");
            string purchase_mana = (string)response["result"];         //マナ
            // On "OK" the reply's result string becomes the local mana, so the server is expected
            // to send the new total there. Any other status shows an error popup and leaves mana
            // unchanged.
            s_model.SetMana(int.Parse(purchase_mana));
            //PayMana Send
            EasyAnalytics.Instance.sendEventWith("Pay", "Mana", "Count", 1, true);

            //サーバへの通信結果が失敗した場合
        }else{
            Debug.Log("NGNGNGNGN!!!");
            GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
            obj.transform.localPosition = new Vector3(0, 0, -7);
        }
    }

    /// <summary>
    /// 受け取りをサーバへ通知する処理
    /// </summary>
    /// <param name="e">
    /// A <see cref="CEvent"/>
    /// </param>
    public void onProductBoughtAndroid(CEvent e) {
        Debug.Log("onProductBoughtAndroid");
        // e.data is read as a BillingResult. On success the purchase data is sent to the server;
        // an unsuccessful result does nothing further.
        BillingResult result = e.data as BillingResult;
        if(result.isSuccess) {
            
            GooglePurchaseTemplate purchase = result.purchase;
            // Consumption is requested before the server call, and its completion arrives as
            // on_product_consumed. The server request carries the SKU, order id, signature and
            // original JSON, and CreateAppPurchaseDataSuccess stores the mana total it returns.
            SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(result.purchase.SKU);
            GameObject loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
            loading.transform.localPosition = new Vector3(0, 0, -7);
            loading.name = "Loading";

            Client.GetInstance().CreateGooglePurchaseData(s_model.GetUserId().ToString(), 
                                                          purchase.SKU,
                                                          purchase.orderId,
                                                          purchase.signature,
                                                          purchase.originalJson,
                                                          CreateAppPurchaseDataSuccess);
        } else {
        }
    }

    /// <summary>
    /// Androidの課金時の処理
    /// </summary>
    /// <param name="e">
    /// A <see cref="CEvent"/>
    /// </param>
    private static void OnProductConsumed(CEvent e) {
    }

    /// <summary>
    /// 課金時の初期化
    /// </summary>
    /// <param name="e">
    /// A <see cref="CEvent"/>
    /// </param>
    private static void OnBillingConnected(CEvent e) {
        // Detaches itself first, so billing setup is handled once. On success it subscribes to the
        // product-details event and then requests details for the ids added in Init; on failure it
        // only logs.
        BillingResult result = e.data as BillingResult;
        SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener("on_billing_setup_finished", OnBillingConnected);
        if(result.isSuccess) {
            Debug.Log("store!! yes!!");
            SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_retrieve_produc_finished", OnRetriveProductsFinised);
            SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
        } else {
            Debug.Log("store!! no!!");
        }
    }

    /// <summary>
    /// 商品情報の取得完了時の処理
    /// </summary>
    /// <param name="e">
    /// A <see cref="CEvent"/>
    /// </param>
    private static void OnRetriveProductsFinised(CEvent e) {
        // Also detaches itself when it fires. The success branch is empty, so nothing is done with
        // the retrieved details in this method.
        BillingResult result = e.data as BillingResult;
        SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener("on_retrieve_produc_finished", OnRetriveProductsFinised);

        if(result.isSuccess) {

        }
    }

    /// <summary>
    /// Dummy分
    /// </summary>
    private void dummy(){

    }
}
