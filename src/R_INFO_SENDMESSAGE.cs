/*
 * Reads two strings from the reply buffer, szTONICK first and then the result message; clear sets
 * both to empty.
 */
using UnityEngine;

public class R_INFO_SENDMESSAGE
{
    public string szTONICK;
    public string szRESULTMSG;
    public R_INFO_SENDMESSAGE(ByteBuffer[] bBuffer)
    {
        szTONICK = PKMAKER.get_String(bBuffer);
        szRESULTMSG = PKMAKER.get_String(bBuffer);
    }

    ~R_INFO_SENDMESSAGE()
    {

    }

    public void clear()
    {
        szTONICK = string.Empty;
        szRESULTMSG = string.Empty;
    }
}
