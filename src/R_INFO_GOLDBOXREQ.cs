/*
 * Decodes a list of stINFO_GOLDBOXMSG records: a get_Long count, then that many records appended
 * in the order they arrive.
 */
using UnityEngine;
using System.Collections.Generic;

public class R_INFO_GOLDBOXREQ
{
    public List<stINFO_GOLDBOXMSG> lGOLDLIST;
    public R_INFO_GOLDBOXREQ(ByteBuffer[] bBuffer)
    {
        int nCnt = 0;
        lGOLDLIST = new List<stINFO_GOLDBOXMSG>();
        nCnt = PKMAKER.get_Long(bBuffer);
        // With a count of 2 the loop builds two records, and each one consumes its fields from the
        // buffer before the next starts.
        for (int i = 0; i < nCnt; i++)
        {
            stINFO_GOLDBOXMSG kTemp = new stINFO_GOLDBOXMSG();
            kTemp.set(bBuffer);
            lGOLDLIST.Add(kTemp);
        }
    }

    ~R_INFO_GOLDBOXREQ()
    {

    }

    public void clear()
    {
        for (int i = 0; i < lGOLDLIST.Count; i++)
        {
            stINFO_GOLDBOXMSG kTemp = lGOLDLIST[i];
            kTemp.clear();
        }
        lGOLDLIST.Clear();
    }
}
