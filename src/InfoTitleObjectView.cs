/*
 * One info list row. SetData fills the title and registration time, shows the present button only
 * when present_type is nonzero, and shows New while the entry is unread. Clicking the row hides
 * New and passes the stored key to pushed_btn. The present button's own handlers swap its sprite
 * and pass the key to pushed_present_btn.
 */
using UnityEngine;

public class InfoTitleObjectView : MonoBehaviour
{
	public GameObject Title;
	public GameObject Time;
	public GameObject PresentGetBtn;
	public GameObject New;

	private int info_key;

	public funcDelegate pushed_btn;
	public funcDelegate pushed_present_btn;


	void OnDown()
	{
	}

	void OnUp()
	{

	}

	void OnClick()
	{
		// New is hidden here before the callback runs.
		New.SetActive(false);
		pushed_btn(info_key);
	}

	/// <summary>
	/// 各タイトルボタン表示に必要なデータ
	/// </summary>
	public void SetData(int key , InfoData data , bool read_flg)
	{
		info_key = key;
		Title.GetComponent<tk2dTextMesh>().text = data.title;
		Title.GetComponent<tk2dTextMesh>().Commit();
		Time.GetComponent<tk2dTextMesh>().text = data.regist_data;
		Time.GetComponent<tk2dTextMesh>().Commit();

		// プレゼント付き情報の判定
		if (data.present_type == 0)
		{
			PresentGetBtn.SetActive(false);
		}

		else
		{
			PresentGetBtn.SetActive(true);
		}
		// 未読状態の判定
		if (!read_flg)
		{
			New.SetActive(true);
		}

		else
		{
			New.SetActive(false);
		}

	}
	void OnPresentDown()
	{

		// Pressed look for the present button; OnPresentUp restores the normal sprite.
		PresentGetBtn.GetComponent<tk2dSprite>().SetSprite("uketori_1");
	}
	
	void OnPresentUp()
	{

		PresentGetBtn.GetComponent<tk2dSprite>().SetSprite("uketori");
	}
	
	void OnPresentClick()
	{

		pushed_present_btn(info_key);
	}

	// プレゼント受け取り後、情報中プレゼント受け取りボタン、情報タイトルボタン自身を破棄
	void DestroyObject()
	{
		Destroy(this.gameObject);
	}

	public delegate void funcDelegate(int key);

}
