/*
 * Runs a set of tap-through tutorial text sequences and the first-run user sign-up flow, reading
 * every line from the TutorialMypageModel on the same object. Each sequence works the same way. An
 * Init method builds a text panel through TutorialObjectFactory, points the panel's tap callback
 * at a Next method and its back button at a Set method, resets the shared text_no to 0 and shows
 * entry 0. Each Next method increments text_no and calls its Set method, which shows the model's
 * string. A marker string such as "Sprite" reveals a scene object and advances again, and a null
 * result destroys the panel and may fire an end delegate. Sign-up starts at Init, and the scene
 * field decides what CreateScneneController builds: name entry and confirmation, then a server
 * CreateUser call, the post-sign-up text and finally the Mypage handover.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialMypageController : CommonController
{
	//Object
    public GameObject SignUpBefore;
    /// <summary>
    /// SignUpBefore (above), SignUp, Confirmation and SignUpAfter are the sign-up panels. The flow
    /// shows one at a time through SetActive. SignUpBefore is destroyed, not hidden, once name
    /// entry opens.
    /// </summary>
    public GameObject SignUp;
    public GameObject Confirmation;
    public GameObject SignUpAfter;
    public GameObject PetMain;
    public GameObject MypageCommon;
    /// <summary>
    /// Shared index into whichever text list is active. Every Init sets it to 0, and every Next
    /// method increments it before calling its setter. Because all sequences share it, starting one
    /// sequence resets the position of any other. Init starts the sign-up text from its current
    /// value.
    /// </summary>
    public int text_no;
    /// <summary>
    /// Text panel created by the most recent Init call. Each Init replaces the reference, and a Set
    /// method destroys the panel when its list returns null.
    /// </summary>
    private GameObject o_text;

    //Model
    private TutorialMypageModel s_model;
    /// <summary>
    /// Fetched once in Awake. Every button handler and every end-of-list path plays its sound
    /// effect through it.
    /// </summary>
    private SoundManager s_soundManager;

    //Data
    private string name = string.Empty;
    /// <summary>
    /// Avatar choices. They start at define.OWNER_SEX_MAN and 1, change through SexController and
    /// EyeController, and are saved with the name after a successful sign-up.
    /// </summary>
    private int sex = define.OWNER_SEX_MAN;
    private int eye = 1;

    private int tmp_user_id;

    //Method
    public delegate void funcDelegate();
    /// <summary>
    /// End callbacks are called directly once the matching list returns null, so each must be
    /// assigned before its sequence finishes. Only adventures 1, 3, 4, 7 and 9 to 13 and evolutions
    /// 4 and 6 have one.
    /// </summary>
    public funcDelegate tutorial_adventure1_end;
    public funcDelegate tutorial_adventure3_end;
    public funcDelegate tutorial_adventure4_end;
    public funcDelegate tutorial_adventure7_end;
    public funcDelegate tutorial_adventure9_end;
    public funcDelegate tutorial_adventure10_end;
    public funcDelegate tutorial_adventure11_end;
    public funcDelegate tutorial_adventure12_end;
    public funcDelegate tutorial_adventure13_end;
    public funcDelegate tutorial_evolution4_end;
    public funcDelegate tutorial_evolution6_end;
    /// <summary>
    /// SetTipsText calls these when the tips list yields "Battle", "Growth", "Evolution" or
    /// "Achievement", just before it advances to the next entry.
    /// </summary>
    public funcDelegate tips_battle;
    public funcDelegate tips_growth;
    public funcDelegate tips_evolution;
    public funcDelegate tips_achievement;

    /// <summary>
    /// Each Init sets this to name the sequence it started: 0 for Mypage, 1 for adventure
    /// selection, 2 to 18 for adventures 1 to 17, and 19 to 24 for evolutions 1 to 6. TipsInit
    /// leaves it unchanged.
    /// </summary>
    public int tutorial_no;
    /// <summary>
    /// CreateScneneController reads this to choose its branch. It starts at SCENE_SIGN_UP, and
    /// SignUpAfterController switches it to SCENE_MYPAGE.
    /// </summary>
    private int scene = TutorialMypageModel.SCENE_SIGN_UP;

    /// <summary>
    /// Caches the model and the sound manager. GetComponent only searches this GameObject, so
    /// TutorialMypageModel must sit on the same object; the Init methods likewise need
    /// TutorialObjectFactory here.
    /// </summary>
    private void Awake () {
        s_model = GetComponent<TutorialMypageModel>();
        s_soundManager = SoundManager.GetInstance();
    }

	// Use this for initialization
	void Start () {
    }

    /// <summary>
    /// Starts the Mypage sequence. Like every Init below, it reloads the model's text data first so
    /// the getters read fresh lists. It is the only Init that also sends an analytics view event.
    /// </summary>
    public void MypageTutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        // Parenting happens before localPosition is set, so the z of -5 is relative to this
        // controller and not to the world.
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        // Taps on the panel advance through NextMypageTextController. The back button calls
        // SetMypageText directly with the index it supplies, so only the Next methods move
        // text_no.
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextMypageTextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetMypageText;

        // text_no is reset before the first SetMypageText call so that entry 0 is shown.
        text_no = 0;
        tutorial_no = 0;
        SetMypageText(text_no);

        EasyAnalytics.Instance.sendView("Tutorial_RegisterUserBefore");
    }

    /// <summary>
    /// Same setup as MypageTutoriaiInit, wired to the adventure-selection list and recording
    /// tutorial_no 1. No analytics event is sent.
    /// </summary>
    public void SelectAdventureTutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextSelectAdventureTextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetSelectAdventureText;

        text_no = 0;
        tutorial_no = 1;
        SetSelectAdventureText(text_no);
    }

    /// <summary>
    /// Adventure1TutoriaiInit through Adventure17TutoriaiInit and the six Evolution Init methods
    /// repeat this pattern. They differ only in the Next and Set methods they wire and the
    /// tutorial_no they record.
    /// </summary>
    public void Adventure1TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure1TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure1Text;

        text_no = 0;
        tutorial_no = 2;
        SetAdventure1Text(text_no);
    }

    public void Adventure2TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure2TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure2Text;

        text_no = 0;
        tutorial_no = 3;
        SetAdventure2Text(text_no);
    }

    public void Adventure3TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure3TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure3Text;

        text_no = 0;
        tutorial_no = 4;
        SetAdventure3Text(text_no);
    }

    public void Adventure4TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure4TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure4Text;

        text_no = 0;
        tutorial_no = 5;
        SetAdventure4Text(text_no);
    }

    public void Adventure5TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure5TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure5Text;

        text_no = 0;
        tutorial_no = 6;
        SetAdventure5Text(text_no);
    }

    public void Adventure6TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure6TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure6Text;

        text_no = 0;
        tutorial_no = 7;
        SetAdventure6Text(text_no);
    }

    public void Adventure7TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure7TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure7Text;

        text_no = 0;
        tutorial_no = 8;
        SetAdventure7Text(text_no);
    }

    public void Adventure8TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure8TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure8Text;

        text_no = 0;
        tutorial_no = 9;
        SetAdventure8Text(text_no);
    }

    public void Adventure9TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure9TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure9Text;

        text_no = 0;
        tutorial_no = 10;
        SetAdventure9Text(text_no);
    }

    public void Adventure10TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure10TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure10Text;

        text_no = 0;
        tutorial_no = 11;
        SetAdventure10Text(text_no);
    }

    public void Adventure11TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure11TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure11Text;

        text_no = 0;
        tutorial_no = 12;
        SetAdventure11Text(text_no);
    }

    public void Adventure12TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure12TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure12Text;

        text_no = 0;
        tutorial_no = 13;
        SetAdventure12Text(text_no);
    }

    public void Adventure13TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure13TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure13Text;

        text_no = 0;
        tutorial_no = 14;
        SetAdventure13Text(text_no);
    }

    public void Adventure14TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure14TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure14Text;

        text_no = 0;
        tutorial_no = 15;
        SetAdventure14Text(text_no);
    }

    public void Adventure15TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure15TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure15Text;

        text_no = 0;
        tutorial_no = 16;
        SetAdventure15Text(text_no);
    }

    public void Adventure16TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure16TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure16Text;

        text_no = 0;
        tutorial_no = 17;
        SetAdventure16Text(text_no);
    }

    public void Adventure17TutoriaiInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextAdventure17TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetAdventure17Text;

        text_no = 0;
        tutorial_no = 18;
        SetAdventure17Text(text_no);
    }

    /// <summary>
    /// The Evolution Init methods record tutorial_no 19 to 24, continuing after the adventure
    /// values 2 to 18.
    /// </summary>
    public void Evolution1TutorialInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextEvolution1TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetEvolution1Text;

        text_no = 0;
        tutorial_no = 19;
        SetEvolution1Text(text_no);
    }

    public void Evolution2TutorialInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextEvolution2TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetEvolution2Text;

        text_no = 0;
        tutorial_no = 20;
        SetEvolution2Text(text_no);
    }

    public void Evolution3TutorialInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextEvolution3TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetEvolution3Text;

        text_no = 0;
        tutorial_no = 21;
        SetEvolution3Text(text_no);
    }

    public void Evolution4TutorialInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextEvolution4TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetEvolution4Text;

        text_no = 0;
        tutorial_no = 22;
        SetEvolution4Text(text_no);
    }

    public void Evolution5TutorialInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextEvolution5TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetEvolution5Text;

        text_no = 0;
        tutorial_no = 23;
        SetEvolution5Text(text_no);
    }

    public void Evolution6TutorialInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTutorialTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextEvolution6TextController;
        o_text.GetComponent<TutorialTextObjectView>().BackBtn.GetComponent<TutorialBackBtnObjectView>().click_btn = SetEvolution6Text;

        text_no = 0;
        tutorial_no = 24;
        SetEvolution6Text(text_no);
    }

    /// <summary>
    /// Builds the factory's tips panel instead of the tutorial panel. Only the tap callback is
    /// wired; no back button handler is assigned here, and tutorial_no is left as it was.
    /// </summary>
    public void TipsInit() {
        s_model.InitTutorialTextData();

        //テキスト表示準備
        o_text = GetComponent<TutorialObjectFactory>().CreateTipsTextObject();
        o_text.transform.parent = transform;
        o_text.transform.localPosition = new Vector3(0f, 0f, -5);
        o_text.GetComponent<TutorialTextObjectView>().touch_display = NextTipsController;

        text_no = 0;
        SetTipsText(text_no);
    }

	/// <summary>
	/// Starts the sign-up text on the SignUpBefore panel. Unlike the other Init methods, it neither
	/// resets text_no nor reloads text data, so it begins at whatever text_no holds.
	/// </summary>
	public void Init () {
        SignUpBefore.SetActive(true);
        // Taps on SignUpBefore advance through NextTextController.
        SignUpBefore.GetComponent<SignUpBeforeObjectView>().touch_display = NextTextController;
        SetSignUpText(text_no);
	}
	
	/// <summary>
	/// A null from the first text list means the sign-up text is over. scene is set to
	/// SCENE_SIGN_UP and SceneChangeAnim is started, so that CreateScneneController, when it runs,
	/// opens name entry.
	/// </summary>
	private void SetSignUpText (int text_no) {
        if(null == s_model.GetTutorialFirstText(text_no)) {
            scene = TutorialMypageModel.SCENE_SIGN_UP;
            SceneChangeAnim();
        }else {
            SignUpBefore.GetComponent<SignUpBeforeObjectView>().SetText(s_model.GetTutorialFirstText(text_no));
        }
	}

    /// <summary>
    /// Each index has one of three outcomes. A null ends the sequence by destroying the panel and
    /// playing the cancel sound. "Sprite" reveals the scene object Tutorial_Myapge_&lt;index&gt;
    /// under define.TUTORIAL_OBJECT_NAME, starts its arrow animation and advances at once. Any
    /// other string is shown as text.
    /// </summary>
    private void SetMypageText (int text_no) {
        if(null == s_model.GetTutorialMypageText(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        }else if("Sprite" == s_model.GetTutorialMypageText(text_no)) {
            // The object name is built from the index, so a "Sprite" entry at index n needs an
            // object named Tutorial_Myapge_n. Otherwise GameObject.Find returns null and the
            // renderer access on it fails.
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Myapge_" + text_no).renderer.enabled = true;
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Myapge_" + text_no).GetComponent<TutorialArrowObjectView>().StartAnim();
            // Advancing here recurses through NextMypageTextController, so consecutive "Sprite"
            // entries are all revealed by one tap. For example, if entries 2 and 3 are "Sprite"
            // and 4 is text, reaching 2 enables Tutorial_Myapge_2 and Tutorial_Myapge_3 and then
            // shows text 4.
            NextMypageTextController();
        }else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialMypageText(text_no));
        }
    }

    /// <summary>
    /// Same three-way handling as SetMypageText. The revealed objects are named
    /// Tutorial_SelectAdv_&lt;index&gt;, and the index is logged before each reveal.
    /// </summary>
    public void SetSelectAdventureText(int text_no) {
        if (null == s_model.GetTutorialSelectAdventureText(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else if ("Sprite" == s_model.GetTutorialSelectAdventureText(text_no)) {
            Debug.Log("No:" + text_no);
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_SelectAdv_" + text_no).renderer.enabled = true;
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_SelectAdv_" + text_no).GetComponent<TutorialArrowObjectView>().StartAnim();
            NextSelectAdventureTextController();
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialSelectAdventureText(text_no));
        }
    }

    /// <summary>
    /// Text-only list with no "Sprite" branch, so such a string would be displayed as text. At the
    /// end it destroys the panel, calls tutorial_adventure1_end and then plays the cancel sound.
    /// </summary>
    public void SetAdventure1Text(int text_no) {
        if (null == s_model.GetTutorialAdventure1Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            tutorial_adventure1_end();
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure1Text(text_no));
        }
    }

    /// <summary>
    /// Ends with only panel removal and the cancel sound. Adventures 5, 6, 8 and 14 to 17 also end
    /// without calling an end delegate.
    /// </summary>
    public void SetAdventure2Text(int text_no) {
        if (null == s_model.GetTutorialAdventure2Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure2Text(text_no));
        }
    }

    public void SetAdventure3Text(int text_no) {
        if (null == s_model.GetTutorialAdventure3Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            tutorial_adventure3_end();
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure3Text(text_no));
        }
    }

    public void SetAdventure4Text(int text_no) {
        if (null == s_model.GetTutorialAdventure4Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            tutorial_adventure4_end();
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure4Text(text_no));
        }
    }

    public void SetAdventure5Text(int text_no) {
        if (null == s_model.GetTutorialAdventure5Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure5Text(text_no));
        }
    }

    /// <summary>
    /// Unlike the Mypage and selection lists, a "Sprite" entry here reveals the fixed object
    /// Tutorial_Adventure_6 whatever the index. Every "Sprite" entry in this list targets that same
    /// object.
    /// </summary>
    public void SetAdventure6Text(int text_no) {
        if (null == s_model.GetTutorialAdventure6Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else if ("Sprite" == s_model.GetTutorialAdventure6Text(text_no)) {
            Debug.Log("No:" + text_no);
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Adventure_6").renderer.enabled = true;
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Adventure_6").GetComponent<TutorialArrowObjectView>().StartAnim();
            // Advancing right after the reveal means the next text replaces the panel content in
            // the same tap.
            NextAdventure6TextController();
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure6Text(text_no));
        }
    }

    public void SetAdventure7Text(int text_no) {
        if (null == s_model.GetTutorialAdventure7Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            tutorial_adventure7_end();
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure7Text(text_no));
        }
    }

    /// <summary>
    /// Same shape as SetAdventure6Text, revealing the fixed object Tutorial_Adventure_8 on any
    /// "Sprite" entry.
    /// </summary>
    public void SetAdventure8Text(int text_no) {
        if (null == s_model.GetTutorialAdventure8Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else if ("Sprite" == s_model.GetTutorialAdventure8Text(text_no)) {
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Adventure_8").renderer.enabled = true;
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Adventure_8").GetComponent<TutorialArrowObjectView>().StartAnim();
            NextAdventure8TextController();
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure8Text(text_no));
        }
    }

    /// <summary>
    /// Adventures 9 to 13 follow the Adventure1 pattern, each calling its own end delegate before
    /// the cancel sound.
    /// </summary>
    public void SetAdventure9Text(int text_no) {
        if (null == s_model.GetTutorialAdventure9Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            tutorial_adventure9_end();
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure9Text(text_no));
        }
    }

    public void SetAdventure10Text(int text_no) {
        if (null == s_model.GetTutorialAdventure10Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            tutorial_adventure10_end();
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure10Text(text_no));
        }
    }

    public void SetAdventure11Text(int text_no) {
        if (null == s_model.GetTutorialAdventure11Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            tutorial_adventure11_end();
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure11Text(text_no));
        }
    }

    public void SetAdventure12Text(int text_no) {
        if (null == s_model.GetTutorialAdventure12Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            tutorial_adventure12_end();
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure12Text(text_no));
        }
    }

    public void SetAdventure13Text(int text_no) {
        if (null == s_model.GetTutorialAdventure13Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            tutorial_adventure13_end();
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure13Text(text_no));
        }
    }

    public void SetAdventure14Text(int text_no) {
        if (null == s_model.GetTutorialAdventure14Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure14Text(text_no));
        }
    }

    public void SetAdventure15Text(int text_no) {
        if (null == s_model.GetTutorialAdventure15Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure15Text(text_no));
        }
    }

    public void SetAdventure16Text(int text_no) {
        if (null == s_model.GetTutorialAdventure16Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure16Text(text_no));
        }
    }

    public void SetAdventure17Text(int text_no) {
        if (null == s_model.GetTutorialAdventure17Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialAdventure17Text(text_no));
        }
    }

    /// <summary>
    /// A "Sprite" entry reveals the fixed object Tutorial_Evolution_1. Evolutions 2, 3 and 5 do the
    /// same with their own numbered objects, while 4 and 6 are text-only and have end delegates.
    /// </summary>
    public void SetEvolution1Text(int text_no) {
        if (null == s_model.GetTutorialEvolution1Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else if ("Sprite" == s_model.GetTutorialEvolution1Text(text_no)) {
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Evolution_1").renderer.enabled = true;
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Evolution_1").GetComponent<TutorialArrowObjectView>().StartAnim();
            NextEvolution1TextController();
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialEvolution1Text(text_no));
        }
    }

    public void SetEvolution2Text(int text_no) {
        if (null == s_model.GetTutorialEvolution2Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else if ("Sprite" == s_model.GetTutorialEvolution2Text(text_no)) {
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Evolution_2").renderer.enabled = true;
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Evolution_2").GetComponent<TutorialArrowObjectView>().StartAnim();
            NextEvolution2TextController();
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialEvolution2Text(text_no));
        }
    }

    public void SetEvolution3Text(int text_no) {
        if (null == s_model.GetTutorialEvolution3Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else if ("Sprite" == s_model.GetTutorialEvolution3Text(text_no)) {
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Evolution_3").renderer.enabled = true;
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Evolution_3").GetComponent<TutorialArrowObjectView>().StartAnim();
            NextEvolution3TextController();
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialEvolution3Text(text_no));
        }
    }

    /// <summary>
    /// The only list whose end plays define.SE_STAR instead of the cancel sound. It calls
    /// tutorial_evolution4_end first.
    /// </summary>
    public void SetEvolution4Text(int text_no) {
        if (null == s_model.GetTutorialEvolution4Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            tutorial_evolution4_end();
            s_soundManager.playSE(define.SE_STAR, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialEvolution4Text(text_no));
        }
    }

    public void SetEvolution5Text(int text_no) {
        if (null == s_model.GetTutorialEvolution5Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else if ("Sprite" == s_model.GetTutorialEvolution5Text(text_no)) {
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Evolution_5").renderer.enabled = true;
            GameObject.Find(define.TUTORIAL_OBJECT_NAME + "/Tutorial_Evolution_5").GetComponent<TutorialArrowObjectView>().StartAnim();
            NextEvolution5TextController();
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialEvolution5Text(text_no));
        }
    }

    /// <summary>
    /// Text-only. When the list ends it calls tutorial_evolution6_end before the cancel sound.
    /// </summary>
    public void SetEvolution6Text(int text_no) {
        if (null == s_model.GetTutorialEvolution6Text(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
            tutorial_evolution6_end();
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTutorialEvolution6Text(text_no));
        }
    }

    /// <summary>
    /// Besides null and plain text, four marker strings each fire the matching tips delegate and
    /// then advance, so a marker is never shown as text. On null it destroys the panel and this
    /// whole GameObject, then passes the model's current scene to SetTipsData and plays the cancel
    /// sound. Unity's Destroy takes effect after the current update, so these later calls still
    /// run.
    /// </summary>
    public void SetTipsText(int text_no) {
        if (null == s_model.GetTipsText(text_no)) {
            //オブジェクト削除
            Destroy(o_text);
            text_no = 0;
             //Tutorialクラスを削除
            Destroy(this.gameObject);
            s_model.SetTipsData(s_model.GetScene());
            s_soundManager.playSE(define.SE_CANCEL, 0f);
        } else if ("Battle" == s_model.GetTipsText(text_no)) {
            tips_battle();
            NextTipsController();
        } else if ("Growth" == s_model.GetTipsText(text_no)) {
            tips_growth();
            NextTipsController();
        } else if ("Evolution" == s_model.GetTipsText(text_no)) {
            tips_evolution();
            NextTipsController();
        } else if ("Achievement" == s_model.GetTipsText(text_no)) {
            tips_achievement();
            NextTipsController();
        } else {
            o_text.GetComponent<TutorialTextObjectView>().SetText(s_model.GetTipsText(text_no));
        }
    }
    /// <summary>
    /// Tap handler for SignUpBefore. Like every Next method, it increments first and then shows, so
    /// the setter receives the new index.
    /// </summary>
    private void NextTextController() {
        text_no ++;
        SetSignUpText(text_no);
    }

    /// <summary>
    /// Also called from SetMypageText's "Sprite" branch, which is what makes a reveal advance
    /// without a tap.
    /// </summary>
    private void NextMypageTextController() {
        text_no ++;
        SetMypageText(text_no);
    }

    private void NextSelectAdventureTextController() {
        text_no++;
        SetSelectAdventureText(text_no);
    }

    private void NextAdventure1TextController() {
        text_no++;
        SetAdventure1Text(text_no);
    }

    private void NextAdventure2TextController() {
        text_no++;
        SetAdventure2Text(text_no);
    }

    private void NextAdventure3TextController() {
        text_no++;
        SetAdventure3Text(text_no);
    }

    private void NextAdventure4TextController() {
        text_no++;
        SetAdventure4Text(text_no);
    }
    private void NextAdventure5TextController() {
        text_no++;
        SetAdventure5Text(text_no);
    }
    /// <summary>
    /// Called both by taps and by the "Sprite" branch of SetAdventure6Text.
    /// </summary>
    private void NextAdventure6TextController() {
        text_no++;
        SetAdventure6Text(text_no);
    }
    private void NextAdventure7TextController() {
        text_no++;
        SetAdventure7Text(text_no);
    }
    private void NextAdventure8TextController() {
        text_no++;
        SetAdventure8Text(text_no);
    }
    private void NextAdventure9TextController() {
        text_no++;
        SetAdventure9Text(text_no);
    }
    private void NextAdventure10TextController() {
        text_no++;
        SetAdventure10Text(text_no);
    }

    private void NextAdventure11TextController() {
        text_no++;
        SetAdventure11Text(text_no);
    }
    private void NextAdventure12TextController() {
        text_no++;
        SetAdventure12Text(text_no);
    }
    private void NextAdventure13TextController() {
        text_no++;
        SetAdventure13Text(text_no);
    }
    private void NextAdventure14TextController() {
        text_no++;
        SetAdventure14Text(text_no);
    }
    private void NextAdventure15TextController() {
        text_no++;
        SetAdventure15Text(text_no);
    }
    private void NextAdventure16TextController() {
        text_no++;
        SetAdventure16Text(text_no);
    }
    private void NextAdventure17TextController() {
        text_no++;
        SetAdventure17Text(text_no);
    }

    private void NextEvolution1TextController() {
        text_no++;
        SetEvolution1Text(text_no);
    }

        private void NextEvolution2TextController() {
        text_no++;
        SetEvolution2Text(text_no);
    }

        private void NextEvolution3TextController() {
        text_no++;
        SetEvolution3Text(text_no);
    }

    private void NextEvolution4TextController() {
        text_no++;
        SetEvolution4Text(text_no);
    }

    private void NextEvolution5TextController() {
        text_no++;
        SetEvolution5Text(text_no);
    }

    private void NextEvolution6TextController() {
        text_no++;
        SetEvolution6Text(text_no);
    }

    /// <summary>
    /// Also called by SetTipsText after each marker string, which is how markers are stepped over.
    /// </summary>
    private void NextTipsController() {
        text_no++;
        SetTipsText(text_no);
    }

    /// <summary>
    /// Builds the next stage for the scene chosen earlier. For SCENE_SIGN_UP it destroys
    /// SignUpBefore, shows SignUp, fades in and wires the name, sex and eye callbacks. For
    /// SCENE_MYPAGE it destroys this tutorial object and asks the MypageMainController on the
    /// object named "Mypage" to start its tutorial. Any other scene value does nothing.
    /// </summary>
    public override void CreateScneneController () {
        if(scene == TutorialMypageModel.SCENE_SIGN_UP) {
            Destroy(SignUpBefore);
            SignUp.SetActive(true);
            SceneChangeAnimFadeIn();
            SignUp.GetComponent<SignUpObjectView>().click_btn = ConfirmationController;
            SignUp.GetComponent<SignUpObjectView>().click_sex = SexController;
            SignUp.GetComponent<SignUpObjectView>().click_eye = EyeController;
        }else if(scene == TutorialMypageModel.SCENE_MYPAGE) {
            // Destroy is deferred until after the current update, so the lookup and the fade-in
            // below still run.
            Destroy(this.gameObject);
            GameObject.Find("Mypage").gameObject.GetComponent<MypageMainController>().TutorialMypage();
            SceneChangeAnimFadeIn();
        }
    }
    
    private void ConfirmationController (string t_name) {
        s_soundManager.playSE(define.SE_BTN, 0f);
        t_name = t_name.Replace(" ", string.Empty);
        t_name = t_name.Replace("　", string.Empty);

        // Both checks use the name after spaces are stripped, so spaces never count toward the
        // limit of 7. Length counts UTF-16 units, so a character outside the Basic Multilingual
        // Plane counts as 2.
        if(7 < t_name.Length) {
            GameObject gObj = GetComponent<TutorialObjectFactory>().CreateErrorPopUpObject();
            gObj.transform.GetComponent<OKPopUpObjectView>().SetText("なまえは7文字以内で入力下さい。");
            gObj.transform.parent = transform;
            // The popup is parented to this controller and placed at z -10, further along negative
            // z than the text panel at -5.
            gObj.transform.localPosition = new Vector3(0f, 0f, -10);

        } else if(string.Empty == t_name) {
            GameObject gObj = GetComponent<TutorialObjectFactory>().CreateErrorPopUpObject();
            gObj.transform.GetComponent<OKPopUpObjectView>().SetText("なまえを入力して下さい。");
            gObj.transform.parent = transform;
            gObj.transform.localPosition = new Vector3(0f, 0f, -10);

        } else {
            // Only a name that passed both checks reaches the field, which ServerSendUserName and
            // CreateUserSuccess later read.
            name = t_name;
            SignUp.SetActive(false);
            Confirmation.SetActive(true);
            // Confirmation shows the stored name with the current sex and eye. OK goes to
            // ServerSendUserName, and leave goes back to SignUp.
            Confirmation.GetComponent<ConfirmationObjectView>().SetData(name, sex, eye);
            Confirmation.GetComponent<ConfirmationObjectView>().click_ok_btn = ServerSendUserName;
            Confirmation.GetComponent<ConfirmationObjectView>().click_leave_btn = BackSignUpController;
        }
    }

    /// <summary>
    /// Sends name and sex to the server. eye is not part of the request; it is stored only locally
    /// after success. The result arrives in CreateUserSuccess.
    /// </summary>
    private void ServerSendUserName() {
        s_soundManager.playSE(define.SE_BTN, 0f);
        Client.GetInstance().CreateUser(name, sex, CreateUserSuccess);
    }

    /// <summary>
    /// On status "OK" it parses user_id as an int, stores it with name, sex and eye, saves
    /// everything and moves to the post-sign-up panel. Any other status only logs, leaving
    /// Confirmation active.
    /// </summary>
    public void CreateUserSuccess(IDictionary response) {
        if ((string)response["status"] == "OK") {
            Debug.Log("OKOKOKOK!!!");
            string user_id = (string)response["user_id"];
            // int.Parse throws FormatException if user_id is not an integer string, and the string
            // cast throws if the value is not a string. In either case this happens before any
            // setter runs, so nothing is stored.
            s_model.SetUserId(int.Parse(user_id));
            s_model.SetUserData(name, sex, eye);
            // SaveAllData runs after both setters, so the saved data contains the new id and the
            // profile.
            s_model.SaveAllData();
            SignUpAfterController();
        }else {
            Debug.Log("NGNGNGNGN!!!");
        }
    }

    /// <summary>
    /// Updates the stored sex and redraws the avatar preview with the current eye. EyeController
    /// mirrors this, so the preview shows both choices together.
    /// </summary>
    private void SexController(int t_sex) {
        s_soundManager.playSE(define.SE_BTN, 0f);
        sex = t_sex;
        SignUp.GetComponent<SignUpObjectView>().SetAvater(sex, eye);
    }

    private void EyeController(int t_eye) {
        s_soundManager.playSE(define.SE_BTN, 0f);
        eye = t_eye;
        SignUp.GetComponent<SignUpObjectView>().SetAvater(sex, eye);
    }

    /// <summary>
    /// Returns from Confirmation to SignUp. name keeps the last validated value until
    /// ConfirmationController overwrites it.
    /// </summary>
    private void BackSignUpController() {
        s_soundManager.playSE(define.SE_CANCEL, 0f);
        SignUp.SetActive(true);
        Confirmation.SetActive(false);
    }

    /// <summary>
    /// Switches to the SignUpAfter panel and sets scene to SCENE_MYPAGE before wiring end_anim to
    /// SceneChangeAnim, so CreateScneneController takes the Mypage branch when it next runs.
    /// text_no and the model's text data are reset so the second text list starts at entry 0.
    /// </summary>
    private void SignUpAfterController() {
        Confirmation.SetActive(false);
        SignUpAfter.SetActive(true);
        scene = TutorialMypageModel.SCENE_MYPAGE;
        SignUpAfter.GetComponent<SignUpAfterObjectView>().SetUserName(name);
        // Taps advance the second text list, while end_anim is left for the panel itself to call.
        SignUpAfter.GetComponent<SignUpAfterObjectView>().touch_display = SignUpAfterNextTextController;
        SignUpAfter.GetComponent<SignUpAfterObjectView>().end_anim = SceneChangeAnim;
        text_no = 0;
        s_model.InitTutorialTextData();
        SetSignUpAfterText(text_no);
    }

    private void SignUpAfterNextTextController() {
        text_no ++;
        SetSignUpAfterText(text_no);
    }

    /// <summary>
    /// Shows entries of the second text list. When the list returns null, it starts the navigator
    /// walk on the panel rather than changing scene itself; the scene change is left to the panel's
    /// end_anim callback.
    /// </summary>
    private void SetSignUpAfterText (int text_no) {
        Debug.Log("SetSignUpAfterText!");
        if(null == s_model.GetTutorialSecondText(text_no)) {
            SignUpAfter.GetComponent<SignUpAfterObjectView>().PlayNaviWalk();
        }else {
            SignUpAfter.GetComponent<SignUpAfterObjectView>().SetText(s_model.GetTutorialSecondText(text_no));
        }
    }
}
