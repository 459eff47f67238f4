/*
 * Reads a success value with get_Byte and a message string, then lets a mini-profile record read
 * its own fields from the rest of the buffer.
 */
using UnityEngine;

public class R_INFO_REQAUTHPHONE
{
    public int nISSUCCESS;
    public string szRESULTMSG;
    public stINFO_MINIPROFILE stMYINFO;
    public R_INFO_REQAUTHPHONE(ByteBuffer[] bBuffer)
    {
        nISSUCCESS = PKMAKER.get_Byte(bBuffer);
        szRESULTMSG = PKMAKER.get_String(bBuffer);
        stMYINFO = new stINFO_MINIPROFILE();
        stMYINFO.set(bBuffer);
    }

    ~R_INFO_REQAUTHPHONE()
    {

    }

    public void clear()
    {
        nISSUCCESS = 0;
        szRESULTMSG = string.Empty;
        stMYINFO.clear();
    }
}
