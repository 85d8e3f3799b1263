/*
 * Holds only integer ids: menu entries 1 to 9, then PET 10 and OWNER 11, which follow the menu ids
 * without overlapping them.
 */
using UnityEngine;

public class MypageCommonModel : CommonModel {

	public const int MENU_NEWS		= 1;
	public const int MENU_FARM		= 2;
	public const int MENU_ANIMAL	= 3;
	public const int MENU_SHOP		= 4;
	public const int MENU_LINK		= 5;
	public const int MENU_USER		= 6;
	public const int MENU_HELP		= 7;
	public const int MENU_SETTING	= 8;
	public const int MENU_CREDIT	= 9;

	public const int PET			= 10;
	public const int OWNER			= 11;	

	public MypageCommonModel()
	{
	}
	
}
