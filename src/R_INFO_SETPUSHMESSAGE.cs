/*
 * Reads nISSUCCESS and nSETVALUE with get_Byte and then the result message string; the fields must
 * be read in this order to stay aligned.
 */
using UnityEngine;

public class R_INFO_SETPUSHMESSAGE
{
    public int nISSUCCESS;
    public int nSETVALUE;
    public string szRESULTMSG;
    public R_INFO_SETPUSHMESSAGE(ByteBuffer[] bBuffer)
    {
        nISSUCCESS = PKMAKER.get_Byte(bBuffer);
        nSETVALUE = PKMAKER.get_Byte(bBuffer);
        szRESULTMSG = PKMAKER.get_String(bBuffer);
    }

    ~R_INFO_SETPUSHMESSAGE()
    {

    }

    public void clear()
    {
        nISSUCCESS = 0;
        nSETVALUE = 0;
        szRESULTMSG = string.Empty;
    }
}
