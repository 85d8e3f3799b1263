/*
 * Switches the my-page area between screens. Each Display method first calls SetNotActive, which
 * hides the two persistent panels and destroys any screen spawned from a prefab. The method then
 * either reactivates a persistent panel or loads a prefab from Resources/SceneLayer, renames it to
 * its defined name, and calls its Init. Most of them then light either the pet or the owner footer
 * tab, and each ends with a fade-in. The renaming is required, because SetNotActive finds spawned
 * screens only by those names.
 */
using UnityEngine;

public class MypageMainController : CommonController {
    /// <summary>
    /// Activated only by TutorialMypage.
    /// </summary>
    public GameObject CommonObject;
    public GameObject PetMain;
    public GameObject OwnerMain;

    public GameObject FootPetBtn;
    public GameObject FootOwnerBtn;
    // Use this for initialization
    void Awake()
    {

    }
    /// <summary>
    /// PetMain is reused rather than created again, but its Init runs every time it is shown.
    /// </summary>
    public void DisplayPetMain()
    {
        SetNotActive();
        PetMain.SetActive(true);
        PetMain.GetComponent<PetMainController>().Init();

        // The footer swaps between "on" and plain sprite names to mark the current tab: here the
        // pet tab is lit and the owner tab is plain.
        FootPetBtn.GetComponent<tk2dSprite>().SetSprite("btn_on_pet");
        FootOwnerBtn.GetComponent<tk2dSprite>().SetSprite("btn_owner");

        SceneChangeAnimFadeIn();
    }

    public void DisplayPetDetail()
    {
        SetNotActive();
        // Spawned at the origin. The cast yields null if the resource is missing or is not a
        // GameObject, and the next lines would then throw.
        GameObject new_li = Instantiate(Resources.Load("SceneLayer/PetDetail"), Vector3.zero, Quaternion.identity) as GameObject;
        // This name must match the one SetNotActive searches for, or the screen would never be
        // removed.
        new_li.name = define.PETDETAIL_MAIN_OBJECT_NAME;
        new_li.GetComponent<PetDetailController>().Init();

        FootPetBtn.GetComponent<tk2dSprite>().SetSprite("btn_on_pet");
        FootOwnerBtn.GetComponent<tk2dSprite>().SetSprite("btn_owner");

        SceneChangeAnimFadeIn();
    }

    /// <summary>
    /// Farm, pet detail, adventure selection and shop count under the pet tab. Animal, help,
    /// credit, castle and friend count under the owner tab.
    /// </summary>
    public void DisplayFarm()
    {
        SetNotActive();
        GameObject new_li = Instantiate(Resources.Load("SceneLayer/Farm"), Vector3.zero, Quaternion.identity) as GameObject;
        new_li.name = define.FARM_MAIN_OBJECT_NAME;
        new_li.GetComponent<FarmController>().Init();

        FootPetBtn.GetComponent<tk2dSprite>().SetSprite("btn_on_pet");
        FootOwnerBtn.GetComponent<tk2dSprite>().SetSprite("btn_owner");

        SceneChangeAnimFadeIn();
    }


    public void DisplayOwnerMain()
    {
        SetNotActive();
        OwnerMain.SetActive(true);
        OwnerMain.GetComponent<OwnerMainController>().Init();

        FootPetBtn.GetComponent<tk2dSprite>().SetSprite("btn_pet");
        FootOwnerBtn.GetComponent<tk2dSprite>().SetSprite("btn_on_owner");

        SceneChangeAnimFadeIn();
    }

    public void DisplayAnimal()
    {
        SetNotActive();
        GameObject new_li = Instantiate(Resources.Load("SceneLayer/Animal"), Vector3.zero, Quaternion.identity) as GameObject;
        new_li.name = define.ANIMAL_MAIN_OBJECT_NAME;
        new_li.GetComponent<AnimalController>().Init();

        FootPetBtn.GetComponent<tk2dSprite>().SetSprite("btn_pet");
        FootOwnerBtn.GetComponent<tk2dSprite>().SetSprite("btn_on_owner");

        SceneChangeAnimFadeIn();
    }

    public void DisplaySelectAdventure()
    {
        SetNotActive();
        GameObject new_li = Instantiate(Resources.Load("SceneLayer/SelectAdventure"), Vector3.zero, Quaternion.identity) as GameObject;
        new_li.name = define.SELECTADVENTURE_MAIN_OBJECT_NAME;
        new_li.GetComponent<SelectAdventureController>().Init();

        FootPetBtn.GetComponent<tk2dSprite>().SetSprite("btn_on_pet");
        FootOwnerBtn.GetComponent<tk2dSprite>().SetSprite("btn_owner");

        SceneChangeAnimFadeIn();
    }

    public void DisplayHelp()
    {
        SetNotActive();
        GameObject new_li = Instantiate(Resources.Load("SceneLayer/Help"), Vector3.zero, Quaternion.identity) as GameObject;
        new_li.name = define.HELP_MAIN_OBJECT_NAME;
        new_li.GetComponent<HelpController>().Init();

        FootPetBtn.GetComponent<tk2dSprite>().SetSprite("btn_pet");
        FootOwnerBtn.GetComponent<tk2dSprite>().SetSprite("btn_on_owner");

        SceneChangeAnimFadeIn();
    }

    public void DisplayCredit()
    {
        SetNotActive();
        GameObject new_li = Instantiate(Resources.Load("SceneLayer/Credit"), Vector3.zero, Quaternion.identity) as GameObject;
        new_li.name = define.CREDIT_MAIN_OBJECT_NAME;
        new_li.GetComponent<CreditController>().Init();

        FootPetBtn.GetComponent<tk2dSprite>().SetSprite("btn_pet");
        FootOwnerBtn.GetComponent<tk2dSprite>().SetSprite("btn_on_owner");

        SceneChangeAnimFadeIn();
    }

    public void DisplayCastle()
    {
        SetNotActive();
        GameObject new_li = Instantiate(Resources.Load("SceneLayer/Castle"), Vector3.zero, Quaternion.identity) as GameObject;
        new_li.name = define.CASTLE_MAIN_OBJECT_NAME;
        new_li.GetComponent<CastleController>().Init();

        FootPetBtn.GetComponent<tk2dSprite>().SetSprite("btn_pet");
        FootOwnerBtn.GetComponent<tk2dSprite>().SetSprite("btn_on_owner");

        SceneChangeAnimFadeIn();
    }

    public void DisplayFriend()
    {
        SetNotActive();
        GameObject new_li = Instantiate(Resources.Load("SceneLayer/Friend"), Vector3.zero, Quaternion.identity) as GameObject;
        new_li.name = define.FRIEND_MAIN_OBJECT_NAME;
        new_li.GetComponent<FriendController>().Init();

        FootPetBtn.GetComponent<tk2dSprite>().SetSprite("btn_pet");
        FootOwnerBtn.GetComponent<tk2dSprite>().SetSprite("btn_on_owner");

        SceneChangeAnimFadeIn();
    }

    public void DisplayShop()
    {
        SetNotActive();
        GameObject new_li = Instantiate(Resources.Load("SceneLayer/Shop"), Vector3.zero, Quaternion.identity) as GameObject;
        new_li.name = define.SHOP_MAIN_OBJECT_NAME;
        new_li.GetComponent<ShopController>().Init();

        FootPetBtn.GetComponent<tk2dSprite>().SetSprite("btn_on_pet");
        FootOwnerBtn.GetComponent<tk2dSprite>().SetSprite("btn_owner");

        SceneChangeAnimFadeIn();
    }

    /// <summary>
    /// The footer is left unchanged, so the tabs keep whatever state the previous screen set.
    /// </summary>
    public void DisplayInfo()
    {
        SetNotActive();
        GameObject new_li = Instantiate(Resources.Load("SceneLayer/Info"), Vector3.zero, Quaternion.identity) as GameObject;
        new_li.name = define.INFO_MAIN_OBJECT_NAME;
        new_li.GetComponent<InfoController>().Init();

        SceneChangeAnimFadeIn();
    }

    /// <summary>
    /// Clears every known screen before a new one is shown. Each spawned screen is looked up by
    /// name and destroyed only if it is present.
    /// </summary>
    private void SetNotActive()
    {
        // The persistent panels are only deactivated, so their objects and state remain between
        // visits.
        PetMain.SetActive(false);
        if(null != GameObject.Find(define.PETDETAIL_MAIN_OBJECT_NAME))
        {
            // Destroy takes effect at the end of the frame. Until then the old screen still exists
            // under its name while the replacement is created and initialised.
            Destroy(GameObject.Find(define.PETDETAIL_MAIN_OBJECT_NAME));
        }
        if(null != GameObject.Find(define.FARM_MAIN_OBJECT_NAME))
        {
            Destroy(GameObject.Find(define.FARM_MAIN_OBJECT_NAME));
        }
        OwnerMain.SetActive(false);
        if(null != GameObject.Find(define.ANIMAL_MAIN_OBJECT_NAME))
        {
            Destroy(GameObject.Find(define.ANIMAL_MAIN_OBJECT_NAME));
        }
        if(null != GameObject.Find(define.SELECTADVENTURE_MAIN_OBJECT_NAME))
        {
            Destroy(GameObject.Find(define.SELECTADVENTURE_MAIN_OBJECT_NAME));
        }
        if(null != GameObject.Find(define.HELP_MAIN_OBJECT_NAME))
        {
            Destroy(GameObject.Find(define.HELP_MAIN_OBJECT_NAME));
        }
        if(null != GameObject.Find(define.CASTLE_MAIN_OBJECT_NAME))
        {
            Destroy(GameObject.Find(define.CASTLE_MAIN_OBJECT_NAME));
        }
        if(null != GameObject.Find(define.SHOP_MAIN_OBJECT_NAME))
        {
            Destroy(GameObject.Find(define.SHOP_MAIN_OBJECT_NAME));
        }
        if(null != GameObject.Find(define.INFO_MAIN_OBJECT_NAME))
        {
            Destroy(GameObject.Find(define.INFO_MAIN_OBJECT_NAME));
        }
        if(null != GameObject.Find(define.FRIEND_MAIN_OBJECT_NAME))
        {
            Destroy(GameObject.Find(define.FRIEND_MAIN_OBJECT_NAME));
        }
        if(null != GameObject.Find(define.CREDIT_MAIN_OBJECT_NAME))
        {
            Destroy(GameObject.Find(define.CREDIT_MAIN_OBJECT_NAME));
        }
        // Asks Unity to free loaded assets that nothing references. The call runs asynchronously
        // and is not awaited here.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Activates the shared common object before the pet main screen is shown.
    /// </summary>
    public void TutorialMypage()
    {
        CommonObject.SetActive(true);
        DisplayPetMain();
    }
}
