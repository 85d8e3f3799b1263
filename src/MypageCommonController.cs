using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class MypageCommonController : CommonController {
    public GameObject Head;
    public GameObject MenuBtn;
    public GameObject Foot;
    public GameObject HomeBtn;
    public GameObject OwnerBtn;

    public GameObject Food;

    private int select_btn;
    private SoundManager s_soundManager;

    private CommonModel s_model;

    private bool pause;
    /// <summary>
    /// A start value of -1 makes the first Update with food below max recalculate at once, unless
    /// CalculateRocoveryTime has already set a value.
    /// </summary>
    private double remain_time = -1;
    // Use this for initialization
    void Awake () {

        s_soundManager = SoundManager.GetInstance();
        s_model = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CommonModel>();
        // Before the tutorial is cleared there is no recovery to compute, so food is simply set to
        // its maximum.
        if(s_model.GetTutorialClearFlg())
        {
            CalculateRocoveryTime();
        }else{
            s_model.SetFod(s_model.GetFoodMax());
        }
    }

    void Start () {
        HomeBtn.GetComponent<HomeBtnObjectView>().click_btn = new HomeBtnObjectView.funcDelegate (SceneChange);
        OwnerBtn.GetComponent<OwnerBtnObjectView>().click_btn = new OwnerBtnObjectView.funcDelegate (SceneChange);
        MenuBtn.GetComponent<MypageHeadMenuBtnObjectView>().click_btn = new MypageHeadMenuBtnObjectView.funcDelegate (MenuController);

        // Header and footer buttons stay unclickable until the tutorial is cleared.
        // EnableMypageBtn turns them back on.
        if(!s_model.GetTutorialClearFlg())
        {
            Debug.Log("ERRRO!!");
            SetClickWork(HomeBtn, false);
            SetClickWork(OwnerBtn, false);
            SetClickWork(MenuBtn, false);
        }
        else{
            SetClickWork(HomeBtn, true);
            SetClickWork(OwnerBtn, true);
            SetClickWork(MenuBtn, true);
        }

        LoadInfoData();
    }
	
	// Update is called once per frame
	void Update () {
        // Update does not count down while recovery time is being recomputed after a resume.
        if(pause)
        {
            return;
        }

        if(!s_model.IsFoodMax())
        {
            remain_time -= Time.deltaTime;
            // When the countdown ends, the next interval is taken from the model, the time and
            // data are saved, and the food view is refreshed.
            if(remain_time <= 0)
            {
   
                remain_time = s_model.CalculateRemainTime();
                Debug.Log("remain_time:" + remain_time);
                s_model.SaveNowTime();
                s_model.SaveAllData();
                Food.GetComponent<FoodObjectView>().SetFood(s_model);
            }
        }
	}

    void OnApplicationPause(bool pauseStatus)
    {
        //pauseStatusがtrueの時はポーズ中、falseの時は復帰時
        if(pauseStatus)
        {
            s_model.SaveAllData();
        }else{
            // The countdown is stopped while the time spent away is recalculated.
            // CalculateRocoveryTime clears the flag on both of its exit paths.
            pause = true;
            CalculateRocoveryTime();
        }
    }

    private void SceneChange()
    {
        s_soundManager.playSE(define.SE_FOOT);
        s_soundManager.playSE(define.SE_FOOT, 0.1f);
        s_soundManager.playSE(define.SE_FOOT, 0.15f);
        s_soundManager.playSE(define.SE_FOOT, 0.2f);
        s_soundManager.playSE(define.SE_FOOT, 0.25f);
        // Both Home and Owner call this method, and the target comes from the current scene. In
        // any other scene select_btn keeps its previous value.
        if(define.SCENE_PET_MAIN == s_model.GetScene())
        {
            select_btn = MypageCommonModel.PET;
            
        }else if(define.SCENE_OWNER_MAIN == s_model.GetScene())
        {
            select_btn = MypageCommonModel.OWNER;
            
        }

        SceneChangeAnim();
    }

    public override void CreateScneneController()
    {
        // This dispatches on select_btn, which is set by SceneChange, ChangeSceneAnimation or
        // NoAnimChangeScene.
        if(MypageCommonModel.MENU_NEWS == select_btn){
            GameObject.Find(define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController>().DisplayInfo();
        }else if(MypageCommonModel.MENU_FARM == select_btn){
            GameObject.Find(define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController>().DisplayFarm();
        }else if(MypageCommonModel.MENU_ANIMAL == select_btn){
            GameObject.Find(define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController>().DisplayAnimal();
        }else if(MypageCommonModel.MENU_SHOP == select_btn){
            GameObject.Find(define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController>().DisplayShop();
        }else if(MypageCommonModel.MENU_LINK == select_btn){
            // Link, User and Setting open as overlays under the Menu object instead of replacing
            // the main screen. Their close button runs DisplayMenuBtn.
            GameObject new_link = Instantiate(Resources.Load("SceneLayer/Link"), Vector3.zero, Quaternion.identity) as GameObject;
            new_link.transform.parent = GameObject.Find("Menu").transform;
            new_link.name = "Link";
            new_link.transform.localPosition = new Vector3(0, 0, -1);

            new_link.GetComponent<LinkObjectView>().click_btn = new LinkObjectView.funcDelegate (DisplayMenuBtn);      
        }else if(MypageCommonModel.MENU_USER == select_btn){
            GameObject new_user = Instantiate(Resources.Load("SceneLayer/User"), Vector3.zero, Quaternion.identity) as GameObject;
            new_user.transform.parent = GameObject.Find("Menu").transform;
            new_user.name = "User";
            new_user.transform.localPosition = new Vector3(0, 0, -1);

            new_user.GetComponent<UserObjectView>().click_btn = new UserObjectView.funcDelegate (DisplayMenuBtn);
            new_user.GetComponent<UserObjectView>().SetUserInfo();
        }else if(MypageCommonModel.MENU_HELP == select_btn){
            GameObject.Find(define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController>().DisplayHelp();
        }else if(MypageCommonModel.MENU_SETTING == select_btn){
            GameObject new_setting = Instantiate(Resources.Load("SceneLayer/Setting"), Vector3.zero, Quaternion.identity) as GameObject;
            new_setting.transform.parent = GameObject.Find("Menu").transform;
            new_setting.name = "Setting";
            new_setting.transform.localPosition = new Vector3(0, 0, -1);

            new_setting.GetComponent<SettingObjectView>().click_btn = new SettingObjectView.funcDelegate (DisplayMenuBtn);
            new_setting.GetComponent<SettingObjectView>().click_sound_btn = new SettingObjectView.funcDelegate2 (SoundController);
            new_setting.GetComponent<SettingObjectView>().SetSoundInfo();
        }else if(MypageCommonModel.MENU_CREDIT == select_btn){
            GameObject.Find(define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController>().DisplayCredit();
        }else if(MypageCommonModel.PET == select_btn){
            GameObject.Find(define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController>().DisplayPetMain();
        }else if(MypageCommonModel.OWNER == select_btn){
            GameObject.Find(define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController>().DisplayOwnerMain();
        }
    }

    private void DisplayMenuBtn()
    {
        s_soundManager.playSE(define.SE_BTN);
        // The menu button hidden behind the overlay is shown again. This relies on the object
        // named Menu that MenuController creates.
        GameObject.Find("Menu").GetComponent<MypageHeadMenuParentObjectView>().MenuBtn.SetActive(true);
    }


    private void MenuController()
    {
        s_soundManager.playSE(define.SE_BTN);
        GameObject new_menu = GetComponent<MypageCommonObjectFactory>().CreateMenuObject();
        // The name Menu is what the overlays and DisplayMenuBtn look up.
        new_menu.name = "Menu";

        new_menu.GetComponent<MypageHeadMenuParentObjectView>().click_btn = new MypageHeadMenuParentObjectView.funcDelegate (ChangeSceneAnimation);

        new_menu.GetComponent<MypageHeadMenuParentObjectView>().click_btn_no_scene_change = new MypageHeadMenuParentObjectView.funcDelegate (NoAnimChangeScene);
    }

    private void ChangeSceneAnimation(int btn)
    {
        s_soundManager.playSE(define.SE_BTN);
        select_btn = btn;
        SceneChangeAnim();
    }

    private void NoAnimChangeScene(int btn)
    {
        s_soundManager.playSE(define.SE_BTN);
        select_btn = btn;
        // This goes straight to the target without the scene change animation.
        CreateScneneController();
    }

    public void CalculateRocoveryTime()
    {
        if(!s_model.GetTutorialClearFlg())
        {
            pause = false;
            return;
        }
        // Elapsed seconds are server now minus the recovery time. For example, 10:05:00 minus
        // 10:00:00 gives 300. DateTime.Parse throws on unparseable text.
        TimeSpan time_span = DateTime.Parse(s_model.GetNowTimeSever()) - DateTime.Parse(s_model.GetRecorveryTime());
        double spend_time = time_span.TotalSeconds; 
        Debug.Log("spantime:" + spend_time);
        double recorvery_remain_time = s_model.CalculateRecorveryFoodInTime(spend_time);
        // A result of zero leaves remain_time as it was.
        if(recorvery_remain_time != 0)
        {        
            remain_time = recorvery_remain_time;
            Debug.Log("remain_time:" + remain_time);
        }
        Food.GetComponent<FoodObjectView>().SetFoodInit(s_model);

        pause = false;
    }

    public void SetFoodValue()
    {
        Food.GetComponent<FoodObjectView>().SetFoodInit(s_model);
    }

    private void SoundController (int kind, bool flg)
    {
        Debug.Log("kind:" + kind + "flg"+flg);
        s_model.SetSound(kind, flg);

        // Only the BGM setting changes playback at once. Other kinds are just stored in the model.
        if(kind == CommonModel.SOUND_BGM)
        {
            if(false == flg)
            {
                s_soundManager.stopBgm();
            }
            else
            {
                Debug.Log("play111");
                s_soundManager.playBGM(define.BGM_MYPAGE);
            }
        }
    }

    private void LoadInfoData()
    {
            Client.GetInstance().GetInfoList(s_model.GetUserId().ToString(), new Client.Receiver(getInfoListSuccess));
    }

    public void getInfoListSuccess(IDictionary response)
    {
        if((string)response["status"] == "OK"){
            List<object> l_list = response["info_list"] as List<object>;
            
            foreach (object l_data in l_list)
            {
                Dictionary<string, object> l_info = l_data as Dictionary<string, object> ;
                
                string str_id = (string)l_info["id"];
                string title = (string)l_info["title"];
                string text = (string)l_info["text"];
                string release_date = (string)l_info["release_date"];

                string present_text = (string)l_info["present_text"];
                string present_type = (string)l_info["present_type"];
                string present_cnt = (string)l_info["present_count"];

                s_model.SetInfoData(System.Int32.Parse(str_id), title, text, release_date, present_text, System.Int32.Parse(present_type), System.Int32.Parse(present_cnt));

            }
            SetInfoCountController();
        }
        else{
            Debug.Log("NGNGNGNGN!!!");
        }
    }

    public void SetInfoCountController()
    {
        // Any existing unread badge is removed first so that badges never stack.
        MenuBtn.gameObject.BroadcastMessage("DestroyObject", SendMessageOptions.DontRequireReceiver);
        StartCoroutine(DisplayInfoCount());
    }

    private IEnumerator DisplayInfoCount()
    {
        yield return new WaitForSeconds(0.5f);
        // The count is read after the delay. When nothing is unread, no badge is created.
        if(s_model.GetNotReadInfoCount() == 0)
        {
            yield break;
        }

        GameObject o_info = GetComponent<MypageCommonObjectFactory>().CreateInfoCountObject();
        o_info.transform.parent = MenuBtn.transform;
        o_info.name = "InfoCount";
        // The badge sits on the menu button's upper right corner, in front of it at z -1.
        o_info.transform.localPosition = new Vector3(35, 35, -1f);
        o_info.GetComponent<InfoCountObjectView>().SetInfoCount(s_model.GetNotReadInfoCount());
    }

    public void EnableMypageBtn()
    {
        SetClickWork(HomeBtn, true);
        SetClickWork(OwnerBtn, true);
        SetClickWork(MenuBtn, true);
        
        // The click delegates are assigned again along with re-enabling the buttons.
        HomeBtn.GetComponent<HomeBtnObjectView>().click_btn = new HomeBtnObjectView.funcDelegate (SceneChange);
        OwnerBtn.GetComponent<OwnerBtnObjectView>().click_btn = new OwnerBtnObjectView.funcDelegate (SceneChange);
        MenuBtn.GetComponent<MypageHeadMenuBtnObjectView>().click_btn = new MypageHeadMenuBtnObjectView.funcDelegate (MenuController);
    }
}
