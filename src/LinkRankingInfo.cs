/*
 * Holds one ranking entry's state: its rank info, gold-box message, linked GameObject and display
 * flags, with Reset restoring every field except tempFindIndex.
 */
using UnityEngine;

//--------------------------------------------------------
// Ranking Data Manager
//--------------------------------------------------------

public class LinkRankingInfo
{
	public LinkRankingInfo()
	{
		Reset();
	}

	public void Reset()
	{
		// The constructor calls Reset, so a new instance starts with active at -1 and every
		// reference and flag cleared.
		active = -1;
		rankingInfo = null;
		goldBoxInfo = null;
		linkObject = null;
		bEnable = false;
		bShow = false;
		bReadyUpdate = false;
	}
	
	public int active;
	public stINFO_RANKINFO rankingInfo;
	public stINFO_GOLDBOXMSG goldBoxInfo;
	public GameObject linkObject;
	public bool bEnable;
	public bool bShow;
	public bool bReadyUpdate;
	public int tempFindIndex;
	
	
}
