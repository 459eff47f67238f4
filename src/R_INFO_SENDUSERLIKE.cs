/*
 * Reads a get_Byte success value, then the result message string and szNICK, in that order; clear
 * resets all three fields.
 */
using UnityEngine;

public class R_INFO_SENDUSERLIKE
{
    public int nISSUCCESS;
    public string szRESULTMSG;
    public string szNICK;
    public R_INFO_SENDUSERLIKE(ByteBuffer[] bBuffer)
    {
        nISSUCCESS = PKMAKER.get_Byte(bBuffer);
        szRESULTMSG = PKMAKER.get_String(bBuffer);
        szNICK = PKMAKER.get_String(bBuffer);
    }

    ~R_INFO_SENDUSERLIKE()
    {

    }

    public void clear()
    {
        nISSUCCESS = 0;
        szRESULTMSG = string.Empty;
        szNICK = string.Empty;
    }
}
