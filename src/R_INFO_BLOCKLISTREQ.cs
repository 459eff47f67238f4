/*
 * Decodes a list of block records: a count read with get_Long, then that many records, each
 * filling itself from the buffer.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_INFO_BLOCKLISTREQ
{
	public List<stINFO_BLOCKFRIEND> lBLOCKLIST;
    public R_INFO_BLOCKLISTREQ(ByteBuffer[] bBuffer)
    {
		int nCnt = 0;
        lBLOCKLIST = new List<stINFO_BLOCKFRIEND>();
		nCnt = PKMAKER.get_Long(bBuffer);
		// A count of zero or less leaves the list empty, and a count of 3 reads three records back
		// to back.
		for(int i=0;i<nCnt;i++)
		{
			stINFO_BLOCKFRIEND kTemp = new stINFO_BLOCKFRIEND();
			kTemp.set(bBuffer);
			lBLOCKLIST.Add(kTemp);
		}
    }

    ~R_INFO_BLOCKLISTREQ()
    {

    }

    public void clear()
    {
		for(int i=0;i<lBLOCKLIST.Count;i++)
		{
			stINFO_BLOCKFRIEND kTemp = lBLOCKLIST[i];
			kTemp.clear();
		}
		lBLOCKLIST.Clear();
    }
}
