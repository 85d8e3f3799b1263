/*
 * Icon button that shows a sprite chosen by kind and a count, and reports the ID stored by
 * SetUniqueID when it is clicked.
 */
using UnityEngine;

public class EvolutionIconObjectView : MonoBehaviour
{
	// Property Area

	public GameObject Icon;
	public GameObject Count;

	public delegate void funcDelegate(int u_id);
	public funcDelegate pushed_btn;

	private int u_ID;

	// Method Area

	public void SetUniqueID(int id)
	{
		u_ID = id;
	}

	public void SetEvolutionIcon(int kind, int count)
	{
		// The sprite name is "evo_" plus kind; for example, kind 3 gives "evo_3".
		Icon.GetComponent<tk2dSprite>().SetSprite("evo_" + kind);
		Count.GetComponent<tk2dTextMesh>().text = count.ToString();
		// Commit applies the new count text to the mesh.
		Count.GetComponent<tk2dTextMesh>().Commit();
	}
	
	private void OnDown()
	{

	}
	
	private void OnUp()
	{

	}

	private void OnClick()
	{
		pushed_btn(u_ID);
	}
	
	private void DestroyIcon()
	{
		Destroy(this.gameObject);
	}
}
