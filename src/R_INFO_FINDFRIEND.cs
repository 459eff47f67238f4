/*
 * Parses a reply laid out as a get_Byte value, a message string, a get_Long count followed by that
 * many profile records, and finally a friend-type record.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_INFO_FINDFRIEND
{
	public int nRESULTCNT;
	public string szRESULTMSG;
	public List<stINFO_LISTPROFILE> lRESULTPROFILE;
	public stINFO_FRIENDTYPE stFRIENDTYPE;
	public R_INFO_FINDFRIEND(ByteBuffer[] bBuffer)
    {
		nRESULTCNT = PKMAKER.get_Byte(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
		int nCnt = 0;
		lRESULTPROFILE = new List<stINFO_LISTPROFILE>();
		// This count, not nRESULTCNT, decides how many profile records are read, and the code
		// never compares the two.
		nCnt = PKMAKER.get_Long(bBuffer);
		for(int i=0;i<nCnt;i++)
		{
			stINFO_LISTPROFILE kTemp = new stINFO_LISTPROFILE();
			kTemp.set(bBuffer);
			lRESULTPROFILE.Add(kTemp);
		}
		stFRIENDTYPE = new stINFO_FRIENDTYPE();
		stFRIENDTYPE.set(bBuffer);
    }

    ~R_INFO_FINDFRIEND()
    {

    }

    public void clear()
    {
		nRESULTCNT = 0;
		szRESULTMSG = string.Empty;
		for(int i=0;i<lRESULTPROFILE.Count;i++)
		{
			stINFO_LISTPROFILE kTemp = lRESULTPROFILE[i];
			kTemp.clear();
		}
		lRESULTPROFILE.Clear();
		stFRIENDTYPE.clear();
    }
}
