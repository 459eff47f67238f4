/*
 * Shows one selectable recommended-friend entry. SetItemData binds the info, restores its
 * selection from INFO.isSelected and adjusts the layout by item type. OnSelectedItem toggles
 * selection, keeping bSelected, the check mark and INFO.isSelected in step.
 */
using UnityEngine;

public class RecommendFriendItem : MonoBehaviour {

	// Reference to all UI elements on friend list.
	public UISprite 	usCheckMark;
	public UITexture 	utPhoto;
	public UILabel   	ulID;
	public UILabel   	ulData;

	public 	LinkRecommendInfo 
		INFO;
	
	// Selected / Unselected.
	private bool
		bSelected = false;
	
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
		if (ulData != null)
			ulData.text = INFO.szData;
	
		SetFocusCheckMark(INFO.isSelected);
		// SMS and EMAIL move the name label to x -250. FACEBOOK hides ulData, or logs and returns
		// if it is missing.
		switch (INFO.itemType)
		{
		case RecommendListType.SMS:
			ulID.transform.localPosition = new Vector3(-250.0f, ulID.transform.localPosition.y, ulID.transform.localPosition.z);
			break;
		case RecommendListType.FACEBOOK:
			if (ulData == null)
			{
				Debug.Log("RecommendFriendItem:SetItemData, #ERROR fbID == null, name=" + INFO.szName);
				return;
			}
			
			ulData.enabled = false;
			break;
		case RecommendListType.EMAIL:
			ulID.transform.localPosition = new Vector3(-250.0f, ulID.transform.localPosition.y, ulID.transform.localPosition.z);
			break;
		}
	}

	public bool isSelected()
	{
		return bSelected;	
	}
	
	private void SetFocusCheckMark(bool onOff) {
	// Show or hide the check mark.
		usCheckMark.enabled = onOff;
		bSelected = onOff;
	}
	
	/// <summary>
	/// Writing the new state into INFO keeps the selection when the item is bound again through
	/// SetItemData.
	/// </summary>
	private void OnSelectedItem()
	{
	// Toggle item selection
		if (INFO != null)
		{
			INFO.isSelected = !bSelected;
		}
		
		// Sprite
		SetFocusCheckMark(!bSelected);
	}
}
