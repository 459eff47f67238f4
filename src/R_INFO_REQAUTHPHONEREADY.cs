/*
 * Reads a get_Byte success value followed by two strings, the result message first and szAUTHNUM
 * second; clear resets all three.
 */
using UnityEngine;

public class R_INFO_REQAUTHPHONEREADY
{
    public int nISSUCCESS;
    public string szRESULTMSG;
    public string szAUTHNUM;
    public R_INFO_REQAUTHPHONEREADY(ByteBuffer[] bBuffer)
    {
        nISSUCCESS = PKMAKER.get_Byte(bBuffer);
        szRESULTMSG = PKMAKER.get_String(bBuffer);
        szAUTHNUM = PKMAKER.get_String(bBuffer);
    }

    ~R_INFO_REQAUTHPHONEREADY()
    {

    }

    public void clear()
    {
        nISSUCCESS = 0;
        szRESULTMSG = string.Empty;
        szAUTHNUM = string.Empty;
    }
}
