/*
 * Only defines the button ids 1 to 3: animal, castle, friend.
 */
using UnityEngine;

public class OwnerMainModel : CommonModel {

	public const int BTN_ANIMAL	= 1;
	public const int BTN_CASTLE	= 2;
	public const int BTN_FRIEND	= 3;

	public OwnerMainModel()
	{
	}

}
