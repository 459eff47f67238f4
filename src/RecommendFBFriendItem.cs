/*
 * Holds one recommended friend's info. SetItemData stores the info and shows its name, and logs
 * when ulData is unassigned. bIsParentFriendList defaults to true.
 */
using UnityEngine;

public class RecommendFBFriendItem : MonoBehaviour 
{
	// Reference to all UI elements on friend list.
	public UITexture utPhoto;
	public UILabel   ulID;
	public UILabel   ulData;
	
	public LinkRecommendInfo INFO;
	
	public bool 
		bIsParentFriendList = true;
	
	void Start()
	{
	}
	public LinkRecommendInfo GetInfo()
	{
		return INFO;
	}
	public void SetItemData(LinkRecommendInfo info) 
	{
		INFO = info;
		ulID.text = INFO.szName;
		if (ulData == null)
		{
			Debug.Log("RecommendFriendItem:SetItemData, #ERROR fbID == null, name=" + INFO.szName);
			return;
		}
	}
}
