/*
 * Drives the information screen: Init waits half a second, then builds one title row per info id
 * from the model, stacked 110 units apart, and wires each row's title and present buttons back to
 * this controller. Tapping a title marks it read, refreshes the my-page counter when that object
 * exists, and swaps the list for the detail view; the back button swaps them again. Claiming a
 * present chains three server calls: record the claim, push the new mana total, then refetch the
 * info list, which reloads the model and calls Init to rebuild the rows. get_info_id carries the
 * claimed id through these callbacks, and a popup named "Loading" lives from the claim until the
 * first call fails or the second one returns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InfoController : CommonController {
    public GameObject Content;
    public GameObject BackBtn;

    private InfoModel s_model;
    /// <summary>
    /// Set by PresentGetController and read by both later server callbacks, so a second claim
    /// before they return changes which entry they use.
    /// </summary>
    private int get_info_id;
    private SoundManager s_soundManager;

    private void Awake()
    {
        s_model = GetComponent<InfoModel>();
        s_soundManager = SoundManager.GetInstance();
    }

    public void Init()
    {
        s_model.SetScene(define.SCENE_INFORMATION);

        EasyAnalytics.Instance.sendView("Scene_Info");

        // The rows are built half a second later, so the model is read at that point rather than
        // when Init runs.
        StartCoroutine(AdjustInfoList());
        // Each Init rebinds the back button, so repeated calls replace the delegate instead of
        // adding another one.
        BackBtn.GetComponent<HelpDetailbackBtnObjectView>().pushed_btn = new HelpDetailbackBtnObjectView.funcDelegate(DetailBackController);
    }

    private IEnumerator AdjustInfoList()
    {
        yield return new WaitForSeconds(0.5f);
        CreateInfoTitle();
    }

    private void CreateInfoTitle()
    {
        // The order of ids returned by the model sets the top-to-bottom order of the rows.
        List<int> l_return_list = s_model.GetInfoTitleData();
        int cnt = 0;
        foreach(int l_info_id in l_return_list)
        {
            GameObject new_info_title = GetComponent<InfoObjectFactory>().CreateTitleObject();
            new_info_title.GetComponent<InfoTitleObjectView>().SetData(l_info_id, s_model.GetInfoData(l_info_id), s_model.GetReadInfo(l_info_id));
            new_info_title.GetComponent<InfoTitleObjectView>().pushed_btn = new InfoTitleObjectView.funcDelegate(InfoDetailController);
            new_info_title.GetComponent<InfoTitleObjectView>().pushed_present_btn = new InfoTitleObjectView.funcDelegate(PresentGetController);
            new_info_title.transform.parent = GameObject.Find(define.INFO_TITLE_OBJECTNAME).transform;
            // Each row sits 110 units below the one before it: row 0 is at y 0, row 1 at -110, row
            // 2 at -220.
            new_info_title.transform.localPosition = new Vector3(-11, -110*cnt, -0.1f);
            cnt++;
        }
        // Scroll size is -11 + 110*(rows-2); for example, 5 rows give 319, 2 rows give -11, and 0
        // rows give -231.
        GameObject.Find(define.INFO_TITLE_OBJECTNAME).GetComponent<InfoParentObjectView>().SetScrollContentSize(-11+110*(cnt-2));
    }

    private void InfoDetailController(int info_id)
    {
        s_soundManager.playSE(define.SE_BTN);
        // The entry is marked read before the counter refresh below, so the refreshed count
        // already excludes it.
        s_model.SetReadInfoNo(info_id);

        // The my-page common object may be absent, and the counter is refreshed only when it is
        // found.
        if(null != GameObject.Find(define.MYPAGE_COMMON_OBJECT_NAME))
        {
            GameObject.Find(define.MYPAGE_COMMON_OBJECT_NAME).GetComponent<MypageCommonController>().SetInfoCountController();
        }

        Content.GetComponent<InfoDetailObjectView>().SetContentData(info_id, s_model.GetInfoData(info_id));
        Content.GetComponent<InfoDetailObjectView>().DisplayAnim();
        GameObject.Find(define.INFO_TITLE_OBJECTNAME).GetComponent<InfoParentObjectView>().UndisplayAnim();
    }

    private void DetailBackController()
    {
        s_soundManager.playSE(define.SE_CANCEL);

        Content.GetComponent<InfoDetailObjectView>().UndisplayAnim();
        GameObject.Find(define.INFO_TITLE_OBJECTNAME).GetComponent<InfoParentObjectView>().DisplayAnim();
    }

    private void PresentGetController(int info_id)
    {
        s_soundManager.playSE(define.SE_BTN);

        // Saved because the server callbacks receive only the response and not the id.
        get_info_id = info_id;
        GameObject loading = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
        loading.transform.localPosition = new Vector3(0, 0, -7);
        // The fixed name lets both callbacks find and destroy the popup with GameObject.Find.
        loading.name = "Loading";
        
        Client.GetInstance().UpdatePresentGetInfo(s_model.GetUserId().ToString(), info_id.ToString(), new Client.Receiver(UpdatePresentGetInfoSuccess));
    }

    public void UpdatePresentGetInfoSuccess(IDictionary response)
    {
        if((string)response["status"] == "OK"){
            InfoData l_info = s_model.GetInfoData(get_info_id);
            // Local mana is raised before the server is told. If UpdateMana answers NG,
            // UpdateManaSuccess subtracts the same amount again.
            s_model.SetMana(s_model.GetMana() + l_info.present_cnt);

            Client.GetInstance().UpdateMana(s_model.GetUserId().ToString(), s_model.GetMana().ToString(), new Client.Receiver(UpdateManaSuccess));
        }
        else{
            Debug.Log("NGNGNGNGN!!!");
            // On failure the popup is removed and mana is left untouched, because nothing was
            // added yet.
            Destroy(GameObject.Find("Loading"));
        }

    }

    public void UpdateManaSuccess(IDictionary response)
    {
        if(null != GameObject.Find("Loading").gameObject)
        {
            Destroy(GameObject.Find("Loading").gameObject);
        }

        if((string)response["status"] == "NG"){
            Debug.Log("NGNGNGNGN!!!");
            // Reverts the optimistic add: mana 100 plus a present of 5 became 105, and an NG
            // answer sets it back to 100.
            s_model.SetMana(s_model.GetMana() - s_model.GetInfoData(get_info_id).present_cnt);
        }
        else{
            InfoData l_info = s_model.GetInfoData(get_info_id);

            GameObject PresentGet = GetComponent<InfoObjectFactory>().CreatePresentGetPopUpObject();
            PresentGet.transform.GetComponent<OKPopUpObjectView>().SetText("マナを" + l_info.present_cnt + "個ゲットしました。");
           
            // The popup is parented to this screen, so it is destroyed along with the screen.
            PresentGet.transform.parent = this.transform;
            PresentGet.transform.localPosition = new Vector3(0, 0, -10f);

            // Every row under the title parent receives DestroyObject, which clears the old rows
            // before the refetch rebuilds them. DontRequireReceiver stops children without that
            // method from raising errors.
            GameObject.Find(define.INFO_TITLE_OBJECTNAME).BroadcastMessage("DestroyObject", SendMessageOptions.DontRequireReceiver);

            Client.GetInstance().GetInfoList(s_model.GetUserId().ToString(), new Client.Receiver(getInfoListSuccess));
        }

    }

    public void getInfoListSuccess(IDictionary response)
    {
        if((string)response["status"] == "OK"){
            // Every field arrives as a string. The id, present type and count go through
            // Int32.Parse, which throws on text that is not numeric.
            List<object> l_list = response["info_list"] as List<object>;
            
            foreach (object l_data in l_list)
            {
                Dictionary<string, object> l_info = l_data as Dictionary<string, object> ;
                
                string str_id = (string)l_info["id"];
                string title = (string)l_info["title"];
                string text = (string)l_info["text"];
                string release_date = (string)l_info["release_date"];
                Debug.Log("str_id" + str_id);
                Debug.Log("release_date" + release_date);

                string present_text = (string)l_info["present_text"];
                string present_type = (string)l_info["present_type"];
                string present_cnt = (string)l_info["present_count"];
                Debug.Log("present_type" + present_type);
                Debug.Log("present_count" + present_cnt);

                s_model.SetInfoData(System.Int32.Parse(str_id), title,text,release_date,present_text,System.Int32.Parse(present_type),System.Int32.Parse(present_cnt));

            }

            // Rebuilds the rows from the refreshed model after the same half-second delay, and
            // sends the analytics view again.
            Init();
        }
        else{
            // The rows were already destroyed before the refetch, so on NG the list stays empty
            // until the screen is opened again.
            Debug.Log("NGNGNGNGN!!!");
        }
    }
}
