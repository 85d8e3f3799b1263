/*
 * Keeps in-memory state for the friend screens: the last searched user id, and lists of requested
 * and confirmed friend u_ids that never hold a duplicate. It also looks up a pet's name by kind
 * through ReadXml. The TAB_ constants number the three tabs.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendModel : CommonModel {

	public const int TAB_FRIEND_LIST = 1;
	public const int TAB_FRIEND_SEACH = 2;
	public const int TAB_FRIEND_REQUEST = 3;
	
	private int seach_id;
	private List<int> friendrequest_list = new List<int>();
	private List<int> friend_list = new List<int>();

	public FriendModel()
	{
	}

	// petNoから名前をゲット
	public string GetPetName(int kind)
	{
		// The lookup key is "Pet_" followed by the kind, e.g. kind 3 reads "Pet_3".
		CharaXmlStatusData status_data = ReadXml.CreatePetStatusData("Pet_" + kind.ToString(), kind);
		
		return status_data.name;
	}

	// 検索したユーザーのIDをセット
	public void SetSeachUserId(int u_id)
	{
		seach_id = u_id;
	}

	// 検索したユーザーのIDをゲット
	public int GetSeachUserId()
	{
		return seach_id;
	}

	// 申請中のリストを更新
	public void SetFriendRequestList(int u_id)
	{
		// Adds only when absent, so repeated requests for one u_id leave a single entry.
		if (!friendrequest_list.Contains(u_id))
		{
			friendrequest_list.Add(u_id);
		}
	}

	// フレンドのリストを更新
	public void SetFriendList(int u_id)
	{
		if (!friend_list.Contains(u_id))
		{
			friend_list.Add(u_id);
		}
	}

	// フレンド解除
	public void RemoveFriendList(int u_id)
	{
		if (friend_list.Contains(u_id))
		{
			friend_list.Remove(u_id);
		}
	}

	// フレンド判定
	public bool IsFriend(int u_id)
	{
		if (!friend_list.Contains(u_id))
		{
			return false;
		}
		else
		{
			return true;
		}
	}
}
