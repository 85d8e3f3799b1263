/*
 * Fills a popup window with one of several layouts and then animates it in and out. The layouts
 * are a plain message, a two-line disaster message, a found item, and an owner skill effect. A
 * setter runs first: it writes the title and body into tk2dTextMesh children and destroys the
 * child objects its layout does not use. One of the display methods then scales PopUpBase up from
 * zero with iTween, and iTween's completion message reaches display_complete. A click calls
 * click_popup and destroys the whole popup. The AdventureModel cached in Awake supplies item kinds
 * and the current map number to the item layout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PopupObjectView : PopUpObjectViewParent
{
	/// <summary>
	/// Listeners receive the popup's own GameObject, so one handler can tell several popups apart.
	/// </summary>
	public delegate void funcDelegate(GameObject obj);
	
	//更新要素
	public GameObject		PopUpBase;
	public GameObject		Title;
	public GameObject		Content_title;

	public GameObject		Content;
	public GameObject		Item_icon;
	public GameObject		Exp;  // Display item effect by Numbers
	public GameObject		BackGround;  // background grayout
	public GameObject 		Item_base;  // item pet base
	public GameObject		Item_frame;

	public tk2dSpriteCollectionData	item_col;
	public tk2dSpriteCollectionData	pet_col;
	public tk2dSpriteCollectionData	owner_col;
	public tk2dSpriteCollectionData	evolution_col;
	
	//アニメーションが終わった時のコールバック
	public funcDelegate		display_complete;
	/// <summary>
	/// OnClick calls this directly, so it must be assigned before the popup can be clicked.
	/// </summary>
	public funcDelegate		click_popup;
	
	/// <summary>
	/// Found in Awake on the scene object named define.ADVENTURE_MAIN_OBJECT_NAME; SetItemContent
	/// needs it for ItemKind and GetNowMapNo.
	/// </summary>
	AdventureModel			s_model;

    /// <summary>
    /// Both owner-skill setters append to this field instead of replacing it, so anything already
    /// in it stays in front of the new text.
    /// </summary>
    string text="";

	void Awake()
	{
		s_model		= GameObject.Find( define.ADVENTURE_MAIN_OBJECT_NAME ).GetComponent<AdventureModel>();
	}
	
	/// <summary>
	/// Plain layout: only Title and Content_title remain. Content_title moves to local y 0 and
	/// keeps its x and z.
	/// </summary>
	public void SetContent( string title, string content )
	{
		Title.GetComponent<tk2dTextMesh>().text		= title;
		Title.GetComponent<tk2dTextMesh>().Commit();

		// Unity destroys these at the end of the frame; from then on the popup shows only the
		// title and one text line.
		Destroy(Content);
		Destroy(Item_icon);
		Destroy(Item_base);
		Destroy(Item_frame);
		Destroy(Exp);

		Content_title.transform.localPosition		= new Vector3( Content_title.transform.localPosition.x, 0.0f, Content_title.transform.localPosition.z);
		Content_title.GetComponent<tk2dTextMesh>().text		= content;
		Content_title.GetComponent<tk2dTextMesh>().Commit();
	}


	/// <summary>
	/// Disaster layout: same as SetContent, but Content is kept as a second text line fixed at (0,
	/// -88, -1) below Content_title.
	/// </summary>
	public void SetDisasterContent( string title, string content, string content2)
	{
		Title.GetComponent<tk2dTextMesh>().text		= title;
		Title.GetComponent<tk2dTextMesh>().Commit();

		Destroy(Item_icon);
		Destroy(Item_base);
		Destroy(Item_frame);
		Destroy(Exp);

		Content_title.transform.localPosition		= new Vector3( Content_title.transform.localPosition.x, 0.0f, Content_title.transform.localPosition.z);
		Content_title.GetComponent<tk2dTextMesh>().text		= content;
		Content_title.GetComponent<tk2dTextMesh>().Commit();

		Content.GetComponent<tk2dTextMesh>().text	= content2;
		Content.GetComponent<tk2dTextMesh>().Commit();
		Content.transform.localPosition 			= new Vector3(0.0f, -88.0f, -1.0f);


	}

	
	/// <summary>
	/// item_no carries a kind offset. s_model.ItemKind classifies it, and subtracting the matching
	/// define.ITEM_KIND_* constant leaves the index used in sprite names, e.g. item_no minus
	/// ITEM_KIND_FIELD_ITEM = n selects "item_n".
	/// </summary>
	public void SetItemContent( string title, ItemData data, int item_no, int scene)
	{
		Title.GetComponent<tk2dTextMesh>().text		= title;

		Item_icon.renderer.enabled = true;
		// Collects the body text for Content; it is written once after the branches, so a branch
		// that leaves it empty clears Content.
		string temp = "";

		//変数宣言
		int item_kind  = s_model.ItemKind( item_no );

		//メインアイテム
		if( define.ITEM_KIND_FIELD_ITEM == item_kind )
		{
			item_no -= define.ITEM_KIND_FIELD_ITEM;
			Item_icon.GetComponent<tk2dSprite>().SetSprite( item_col, "item_"+item_no);
			Item_icon.transform.localScale					= new Vector3(1.0f,1.0f,1.0f);
			Vector3 pos 					= Item_icon.transform.localPosition;
			pos.x							= -50.0f;
			Item_icon.transform.localPosition				= pos;

			// Show EXP gained for field item
			Exp.renderer.enabled = true;
			// data must really be a FieldItemData with an entry for the current map index, because
			// the points shown come from filed_item_data[GetNowMapNo()].Ex.
			Exp.GetComponent<tk2dTextMesh>().text		= (data as FieldItemData).filed_item_data[s_model.GetNowMapNo()].Ex + "pt";
			Exp.GetComponent<tk2dTextMesh>().Commit();
			
			Content.transform.localPosition 			= new Vector3(Content.transform.localPosition.x, -88.0f, Content.transform.localPosition.z);
			// In event scenes the caller's title is replaced by a fixed text; in other scenes it
			// is kept.
			if( define.KIND_EVNT == scene ) // Title for event
			{
				Title.GetComponent<tk2dTextMesh>().text		= "経験値アイテムゲット";
			}
			else
			{
				Title.GetComponent<tk2dTextMesh>().text		= title.ToString();
			}
			Content_title.GetComponent<tk2dTextMesh>().text		=  data.Name + "を見つけました！";
			Content_title.GetComponent<tk2dTextMesh>().Commit();
			temp					= data.contents;
		}
		//ペットアイテム
		else if( define.ITEM_KIND_CHARA == item_kind )
		{
			item_no -= define.ITEM_KIND_CHARA;
			Item_icon.GetComponent<tk2dSprite>().SetSprite( pet_col, "pet_icon_"+item_no );
			Item_icon.transform.localScale					= new Vector3(0.9f,0.9f,0.9f);
			Item_base.GetComponent<tk2dSprite>().SetSprite( pet_col, "base" );
			// Show pet frame when getting pet
			Item_base.renderer.enabled = true;
			Item_frame.renderer.enabled = true;

			if( define.KIND_EVNT == scene ) // Title for event
			{
				Title.GetComponent<tk2dTextMesh>().text		= "ペット発見";
			}
			else
			{
				Title.GetComponent<tk2dTextMesh>().text		= title.ToString();
			}
			
			// Content_title takes Content's x and z and is placed at y -58, higher than the other
			// item layouts.
			Content_title.transform.localPosition 		= new Vector3(Content.transform.localPosition.x, -58.0f, Content.transform.localPosition.z);
			Content_title.GetComponent<tk2dTextMesh>().text =  "ペット "+ data.Name +"\nを見つけました！";
			Content_title.GetComponent<tk2dTextMesh>().Commit();

			// Pet layouts have no body text.
			temp						= "";
		}
		//所有者アイテム
		else if( define.ITEM_KIND_ANIMAL == item_kind )
		{
			item_no -= define.ITEM_KIND_ANIMAL;
			// Every animal item shows the same sprite, so the index left in item_no is not used
			// for the icon.
			Item_icon.GetComponent<tk2dSprite>().SetSprite( owner_col, "doubutunomi" );

			if( define.KIND_EVNT == scene ) // Title for event
			{
				Title.GetComponent<tk2dTextMesh>().text		= "動物の実発見";
			}
			else
			{
				Title.GetComponent<tk2dTextMesh>().text		= title.ToString();
			}

			Content.transform.localPosition 			= new Vector3(Content.transform.localPosition.x, -80.0f, Content.transform.localPosition.z);

			Content_title.GetComponent<tk2dTextMesh>().text		=  "動物の実 "+data.Name+"\nを見つけました！";
			Content_title.GetComponent<tk2dTextMesh>().Commit();

			temp						= "";
		}
		//進化アイテム
		else if( define.ITEM_KIND_EVOLUTION == item_kind )
		{
			item_no -= define.ITEM_KIND_EVOLUTION;
			Item_icon.GetComponent<tk2dSprite>().SetSprite( evolution_col, "evo_"+item_no );
			if( define.KIND_EVNT == scene ) // Title for event
			{
				Title.GetComponent<tk2dTextMesh>().text		= "進化アイテム発見";
			}
			else
			{
				Title.GetComponent<tk2dTextMesh>().text		= title.ToString();
			}
			Content.transform.localPosition 			= new Vector3(Content.transform.localPosition.x, -80.0f, Content.transform.localPosition.z);
			Content_title.GetComponent<tk2dTextMesh>().text		=  "進化アイテム "+ data.Name +"\nを見つけました！";
			Content_title.GetComponent<tk2dTextMesh>().Commit();
			temp						= data.contents;
		}
        else if (define.ITEM_KIND_MANA == item_kind)
        {
            //マナアイテム
            item_no -= define.ITEM_KIND_MANA;
            // The mana layout removes the same children as SetContent. The count shown is item_no
            // after the ITEM_KIND_MANA offset is removed.
            Destroy(Content);
            Destroy(Item_icon);
            Destroy(Item_base);
            Destroy(Item_frame);
            Destroy(Exp);
            Title.GetComponent<tk2dTextMesh>().text = title.ToString();
            Content.transform.localPosition = new Vector3(Content.transform.localPosition.x, -80.0f, Content.transform.localPosition.z);
            Content_title.GetComponent<tk2dTextMesh>().text = "マナを "+item_no+"個ゲット！";
            Content_title.GetComponent<tk2dTextMesh>().Commit();
            temp = "";
        }
        else
        {
            // Unmatched kinds keep the caller's title and the current icon; only Content moves, to
            // y 30, and its text becomes empty.
            Content.transform.localPosition = new Vector3(Content.transform.localPosition.x, 30, Content.transform.localPosition.z);
        }


		// One Commit covers every branch's title change, including branches that set the text
		// without committing it.
		Title.GetComponent<tk2dTextMesh>().Commit();


		Content.GetComponent<tk2dTextMesh>().text	= temp;
		Content.GetComponent<tk2dTextMesh>().Commit();

		//進化アイテム
		if( define.ITEM_KIND_EVOLUTION == item_kind )
		{
			// Runs after the text commit and overrides the y -80 set in the evolution branch,
			// placing Content at (0, -120, -1).
			Content.transform.localPosition 			= new Vector3(0.0f, -120.0f, -1.0f);
		}
	}

    /// <summary>
    /// Owner-skill layout: Content_title shows the skill name, the remaining turns, and the lines
    /// that SetOwnerSkillText builds from skill_value.
    /// </summary>
    public void SetContentUsingOwnerSkill(string title, int turn, string name, Dictionary<int,int> skill_value)
    {
        Destroy(Content);
        Destroy(Item_icon);
        Destroy(Item_base);
        Destroy(Item_frame);
        Destroy(Exp);

        Title.GetComponent<tk2dTextMesh>().text = title;
        Title.GetComponent<tk2dTextMesh>().Commit();

        text += "スキル名："+name+"\n";
        text += "効果ターン：残り " + turn + " ターン\n\n";
        text += SetOwnerSkillText(skill_value);


        // Placed at local y 21, unlike the y 0 of the plain layout.
        Content_title.transform.localPosition = new Vector3(Content_title.transform.localPosition.x, 21.0f, Content_title.transform.localPosition.z);
        Content_title.GetComponent<tk2dTextMesh>().text = text;
        Content_title.GetComponent<tk2dTextMesh>().Commit();

    }

    /// <summary>
    /// Same as SetContentUsingOwnerSkill but without the turn line and without moving
    /// Content_title.
    /// </summary>
    public void SetContentRefrectOwnerSkill( string title ,string name, Dictionary<int, int> skill_value)
    {
        Destroy(Content);
        Destroy(Item_icon);
        Destroy(Item_base);
        Destroy(Item_frame);
        Destroy(Exp);

        Title.GetComponent<tk2dTextMesh>().text = title;
        Title.GetComponent<tk2dTextMesh>().Commit();

        text += "スキル名：" + name + "\n";
        text += SetOwnerSkillText(skill_value);

        Content_title.GetComponent<tk2dTextMesh>().text = text;
        Content_title.GetComponent<tk2dTextMesh>().Commit();
    }

    //アニメーションしながらポップウィンドウを表示
    public void AnimationDisplayPopUp()
    {
		//ポップアップの裏の暗いやつを表示
		StartCoroutine(DisplayBackLayer());

		// The scale starts at zero and grows to 1 over 0.2 s after a 1 s delay. The 1 s wait in
		// DisplayBackLayer therefore shows the grey background just as growth begins, and the
		// popup is full size at 1.2 s.
		PopUpBase.transform.localScale = Vector3.zero;
		Hashtable	ht 						= new Hashtable ();

		ht.Add ("scale", new Vector3(1.0f,1.0f,1.0f));
		ht.Add ("delay", 1.0f);

		ht.Add ("time", 0.2f);
		// iTween sends this message name to oncompletetarget, which here is this object, so
		// PopUpDisplayComplete runs.
		ht.Add ("oncomplete", "PopUpDisplayComplete");
		ht.Add ("oncompletetarget", gameObject);

		iTween.ScaleTo (PopUpBase, ht);
    }

	/// <summary>
	/// Enables the background renderer after one second, in step with the delayed tween above.
	/// </summary>
	IEnumerator DisplayBackLayer()
	{
		yield return new WaitForSeconds(1.0f);
		BackGround.renderer.enabled = true;
	}
	
    //アニメーションしながらポップウィンドウを表示
    public void AnimationDisplayPopUpNotDelay()
    {
		// Same growth as AnimationDisplayPopUp, but it starts at once and leaves BackGround
		// untouched.
		PopUpBase.transform.localScale = Vector3.zero;
		Hashtable	ht 						= new Hashtable ();
		
		ht.Add ("scale", new Vector3(1.0f,1.0f,1.0f));
		
		ht.Add ("time", 0.2f);
		ht.Add ("oncomplete", "PopUpDisplayComplete");
		ht.Add ("oncompletetarget", gameObject);
		
		iTween.ScaleTo (PopUpBase, ht);
    }
	

    //表示が完了した時に呼び出される
    void PopUpDisplayComplete()
    {
		// Called without a check, so display_complete must be set before either display method
		// runs.
		display_complete(gameObject);
    }
	
	public void OnClick()
    {
		click_popup(gameObject);
        Destroy(gameObject);
    }

	public void OnUp()
    {
    }
	public void OnDown()
    {
    }

    //アニメーションしながらポップウィンドウを消去
    void PopUpUndisplayComplete()
    {
        // Removes the whole popup, children included.
        Destroy(gameObject);
    }
}
