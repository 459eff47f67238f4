/*
 * Decodes a friend list as a get_Long count followed by that many friend records, each read by its
 * own set call.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_INFO_FRIENDLISTREQ
{
	public List<stINFO_FRIENDINFO> lFRIENDLIST;
    public R_INFO_FRIENDLISTREQ(ByteBuffer[] bBuffer)
    {
		int nCnt = 0;
        lFRIENDLIST = new List<stINFO_FRIENDINFO>();
		nCnt = PKMAKER.get_Long(bBuffer);
		// A count of zero or less yields an empty list.
		for(int i=0;i<nCnt;i++)
		{
			stINFO_FRIENDINFO kTemp = new stINFO_FRIENDINFO();
			kTemp.set(bBuffer);
			lFRIENDLIST.Add(kTemp);
		}
    }

    ~R_INFO_FRIENDLISTREQ()
    {

    }

    public void clear()
    {
		for(int i=0;i<lFRIENDLIST.Count;i++)
		{
			stINFO_FRIENDINFO kTemp = lFRIENDLIST[i];
			kTemp.clear();
		}
		lFRIENDLIST.Clear();
    }
}
