/*
 * Reads three fields in fixed order: nISSUCCESS with get_Byte, nCHARGECNT with get_Long, then the
 * result message string; clear resets all three.
 */
using UnityEngine;

public class R_INFO_FREECHARGEREQ
{
    public int nISSUCCESS;
    public int nCHARGECNT;
    public string szRESULTMSG;
    public R_INFO_FREECHARGEREQ(ByteBuffer[] bBuffer)
    {
        nISSUCCESS = PKMAKER.get_Byte(bBuffer);
        nCHARGECNT = PKMAKER.get_Long(bBuffer);
        szRESULTMSG = PKMAKER.get_String(bBuffer);
    }

    ~R_INFO_FREECHARGEREQ()
    {

    }

    public void clear()
    {
        nISSUCCESS = 0;
        nCHARGECNT = 0;
        szRESULTMSG = string.Empty;
    }
}
