/*
 * Forwards a click on the minimap to the func delegate; press and release do nothing.
 */
using UnityEngine;


public class MiniMapObjectView : MonoBehaviour
{
 	public UnityEngine.GameObject BaseObject;
 	
	public MiniMapObjectView.funcDelegate func;
	
	public void OnDown()
	{
	}
	
	public void OnUp()
	{
	}
	
	public void OnClick()
	{
		func();
	}
	
	public delegate void funcDelegate();

}
