/*
 * Parses a paged reply: nPAGECNT and nMSGCNT read with get_Byte, then a get_Long count and that
 * many message records.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_INFO_MSGLISTREQ
{
    public int nPAGECNT;
    public int nMSGCNT;
	public List<stINFO_MESSAGE> lMESSAGELIST;
    public R_INFO_MSGLISTREQ(ByteBuffer[] bBuffer)
    {
        nPAGECNT = PKMAKER.get_Byte(bBuffer);
        nMSGCNT = PKMAKER.get_Byte(bBuffer);
		int nCnt = 0;
		lMESSAGELIST = new List<stINFO_MESSAGE>();
		// Only this count, not nMSGCNT, sets how many records are read, and a count of zero or
		// less gives an empty list.
		nCnt = PKMAKER.get_Long(bBuffer);
		for(int i=0;i<nCnt;i++)
		{
			stINFO_MESSAGE kTemp = new stINFO_MESSAGE();
			kTemp.set(bBuffer);
			lMESSAGELIST.Add(kTemp);
		}
    }

    ~R_INFO_MSGLISTREQ()
    {

    }

    public void clear()
    {
        nPAGECNT = 0;
        nMSGCNT = 0;
		for(int i=0;i<lMESSAGELIST.Count;i++)
		{
			stINFO_MESSAGE kTemp = lMESSAGELIST[i];
			kTemp.clear();
		}
		lMESSAGELIST.Clear();
    }
}
