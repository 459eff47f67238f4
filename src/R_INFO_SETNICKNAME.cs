/*
 * Decodes a reply made of a get_Byte success value, the result message, the nickname string and a
 * trailing get_Byte nSEX value, in that order.
 */
using UnityEngine;

public class R_INFO_SETNICKNAME
{
    public int nISSUCCESS;
    public string szRESULTMSG;
    public string szNICK;
    public int nSEX;
    public R_INFO_SETNICKNAME(ByteBuffer[] bBuffer)
    {
        nISSUCCESS = PKMAKER.get_Byte(bBuffer);
        szRESULTMSG = PKMAKER.get_String(bBuffer);
        szNICK = PKMAKER.get_String(bBuffer);
        nSEX = PKMAKER.get_Byte(bBuffer);
    }

    ~R_INFO_SETNICKNAME()
    {

    }

    public void clear()
    {
        nISSUCCESS = 0;
        szRESULTMSG = string.Empty;
        szNICK = string.Empty;
        nSEX = 0;
    }
}
