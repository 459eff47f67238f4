/*
 * Builds a scrollable list of channel rows from the connection info in gPTBuffer and sends a
 * channel check-in when an enabled row is selected. UpdateServerInfo clears the grid and creates
 * one pfITEM row per channel; when GAMECODE is 35, only channels whose nCHTYPE equals channelType
 * get a row. It fills each row's name, load and enabled state, then repositions the grid. Each
 * row's UIButtonMessage targets this object, which is how row clicks reach OnSelectedServer.
 */
using UnityEngine;

public class MainHomeChannelInfo : MonoBehaviour {
	
	static public int nFirstChannelNo;
	
	public GameObject pfITEM;
	public UIGrid ugRoot;
	public UIScrollView _scrollView;
	
	public static MainHomeChannelInfo Instance = null;
	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		ResetChannelInfoList();
		UpdateServerInfo();
	}
	
	public stINFO_CHANNELLIST forCheckIn;
	public int channelType;
	
	void ResetChannelInfoList()
	{
		// The true argument also collects inactive rows. DestroyImmediate removes them at once, so
		// rows added later in the same frame are the only children Reposition lays out.
		MainHomeServerInfoItem[] items = ugRoot.gameObject.GetComponentsInChildren<MainHomeServerInfoItem>(true);
		
		int nCount = items.Length;
		for (int i = 0 ; i < nCount ; ++i)
			DestroyImmediate(items[nCount-1-i].gameObject);
	}

	void OnSelectedServer( GameObject obj )
	{
		MainHomeServerInfoItem script = obj.GetComponent<MainHomeServerInfoItem>();

		// Rows marked by DisableItem are ignored. With GAMECODE 35 the row carries infoExt;
		// otherwise it carries info, which is also kept in forCheckIn.
		if ( script.bEnabled )
		{
			if ( gPTBuffer.GAMECODE == 35 )
			{
				MainHomeSocketProcess.Instance.PP_ChannelCheckIn(script.infoExt.nCHNO);
			}
			else
			{
				forCheckIn = script.info;
				MainHomeSocketProcess.Instance.PP_ChannelCheckIn(forCheckIn.nCHNO);
			}
		}
	}
	
	public void UpdateServerInfo()
	{
		if (gPTBuffer.INFO_CONNECT == null)
		{
			Debug.Log ("MainHomeChannelInfo:UpdateServerInfo, #ERROR gPTBuffer.INFO_CONNECT == null");
			return;
		}
		
		ResetChannelInfoList();
		if ( gPTBuffer.GAMECODE == 35 )
		{
			stINFO_CHANNELLISTEXT infoExt;
			for ( int i = 0 ; i < gPTBuffer.INFO_CONNECT.lCHANNELLISTEXT.Count ; i++ )
			{
				if ( channelType == gPTBuffer.INFO_CONNECT.lCHANNELLISTEXT[i].nCHTYPE )
				{
					infoExt = gPTBuffer.INFO_CONNECT.lCHANNELLISTEXT[i];
					GameObject item = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
					item.GetComponent<UIDragScrollView>().scrollView = _scrollView;
					
					MainHomeServerInfoItem script = item.GetComponent<MainHomeServerInfoItem>();
					item.GetComponent<UIButtonMessage>().target = gameObject;
					
					script.infoExt = infoExt;
					script.SetInfoMessage(infoExt.szSERVERNAME);
					
					// Load as a truncated whole percentage: 150 of 200 users gives 75.0 and then
					// 75. The second argument marks the row full once current users reach the
					// maximum.
					float value = (float)infoExt.nCURUSER/(float)infoExt.nMAXUSER*100.0f;
					script.SetUsersPerServer((int)value, infoExt.nCURUSER >= infoExt.nMAXUSER ? true : false);
					if ( infoExt.nENTRY == 0 )
					{
						script.DisableItem();
					}
				}
			}
		}
		else
		{
			for ( int i = 0 ; i < gPTBuffer.INFO_CONNECT.lCHANNELLIST.Count ; i++ )
			{
				stINFO_CHANNELLIST info = gPTBuffer.INFO_CONNECT.lCHANNELLIST[i];
				
				GameObject item = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
				
				item.GetComponent<UIDragScrollView>().scrollView = _scrollView;
				
				MainHomeServerInfoItem script = item.GetComponent<MainHomeServerInfoItem>();
				item.GetComponent<UIButtonMessage>().target = gameObject;
				
				script.info = info;
				script.SetInfoMessage(info.szSERVERNAME);
				
				float value = (float)info.nCURUSER/(float)info.nMAXUSER*100.0f;
				script.SetUsersPerServer((int)value, info.nCURUSER >= info.nMAXUSER ? true : false);
				if ( info.nENTRY == 0 )
				{
					script.DisableItem();
				}
			}
		}
		// Lays out the rows just added to the grid.
		ugRoot.Reposition();
	}
}
