using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Blocked-users tab of the friends screen; one FriendsInfoBlockItem row per blocked user.
/// </summary>
public class FriendsCatalogOfBlock : MonoBehaviour
{
	public static FriendsCatalogOfBlock Instance;

	public GameObject pfITEM;
	public UIGrid ugRoot;
	public UIScrollBar usbScroll;

	// #BLOCK_INFO
	private List<stINFO_BLOCKFRIEND> INFOs = new List<stINFO_BLOCKFRIEND>();
	private bool bFocusActive;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		ResetContents();
	}

	// rows and list are cleared; the scroll goes back to the top
	private void ResetContents()
	{
		FriendsInfoBlockItem[] aItems = ugRoot.gameObject.GetComponentsInChildren<FriendsInfoBlockItem>();
		for (int i = aItems.Length - 1; i >= 0; i--)
		{
			AvtDownloader.Instance.SetBreakUITexture(aItems[i].utPhoto);
			DestroyImmediate(aItems[i].gameObject);
		}
		usbScroll.value = 0;
		INFOs = new List<stINFO_BLOCKFRIEND>();
	}

	public void AddInfos(R_INFO_BLOCKLISTREQ infoList, bool bCreateItem)
	{
		for (int i = 0; i < infoList.lBLOCKLIST.Count; i++)
		{
			stINFO_BLOCKFRIEND info = infoList.lBLOCKLIST[i];
			INFOs.Add(info);
			// 행은 포커스가 있을 때만 만든다.
			if (bCreateItem && bFocusActive)
			{
				GameObject objITEM = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
				objITEM.GetComponent<FriendsInfoBlockItem>().UpdateInfo(info);
			}
		}
		ugRoot.Reposition();
	}

	public int GetBlockListCount()
	{
		return INFOs.Count;
	}

	// removes the first entry with this ID, and its row while the tab has focus
	public bool DeleteItem(string szID)
	{
		int nIDX = INFOs.FindIndex(info => info.stPROFILE.szID.Equals(szID));
		if (nIDX == -1)
			return false;
		INFOs.RemoveAt(nIDX);

		if (bFocusActive)
		{
			FriendsInfoBlockItem[] infoList = ugRoot.GetComponentsInChildren<FriendsInfoBlockItem>(true);
			for (int i = 0; i < infoList.Length; i++)
			{
				if (infoList[i].INFO.stPROFILE.szID.Equals(szID))
				{
					AvtDownloader.Instance.SetBreakUITexture(infoList[i].utPhoto);
					DestroyImmediate(infoList[i].gameObject);
					ugRoot.Reposition();
					break;
				}
			}
		}
		return true;
	}

	// each change of focus clears the tab; gaining focus asks the server for the block list
	public void EnableFocus(bool bFocus)
	{
		this.bFocusActive = bFocus;
		ResetContents();
		this.usbScroll.gameObject.SetActive(bFocus);

		if (bFocus)
			FriendsSocketProcess.Instance.PP_BlockListReq();
	}
}
