/*
 * One help title button. SetData shows the title and keeps both strings, and OnClick sends them
 * back through pushed_btn, so SetData must run first or nulls are sent.
 */
using UnityEngine;

public class HelpTitleObjectView : MonoBehaviour
{
	public GameObject Title;
	// タイトルが押された通知用(HelpViewに通知)
	public funcDelegate pushed_btn;


	private string help_title;
	private string help_content;


	void OnDown()
	{

	}

	void OnUp()
	{

	}

	/// <summary>
	/// タイトルが押された時
	/// </summary>
	void OnClick()
	{


		// ヘルプモデルをヘルプビューに再送信して表示してもらう
		pushed_btn(help_title,help_content);
	}

	/// <summary>
	/// タイトル等タイトルボタン表示に必要なデータ
	/// </summary>
	public void SetData(string title,string content)
	{

		Title.GetComponent<tk2dTextMesh>().text = title;
		Title.GetComponent<tk2dTextMesh>().Commit();
		// Stored unchanged for OnClick. Only the title is drawn on this button.
		help_title = title;
		help_content = content;
	}

	public delegate void funcDelegate(string help_title , string help_content);

}
