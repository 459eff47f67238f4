/*
 * Reads a reply in fixed order: a get_Byte success value, a message string, two get_Long index
 * values and a final get_Byte value.
 */
using UnityEngine;

public class R_INFO_GOLDBOXRECREQ
{
    public int nISSUCCESS;
    public string szRESULTMSG;
    public int nHMSGIDX;
    public int nLMSGIDX;
    public int nRECTYPE;
    public R_INFO_GOLDBOXRECREQ(ByteBuffer[] bBuffer)
    {
        nISSUCCESS = PKMAKER.get_Byte(bBuffer);
        szRESULTMSG = PKMAKER.get_String(bBuffer);
        // The index pair sits between the message and nRECTYPE, and reading out of this order
        // would shift every later field.
        nHMSGIDX = PKMAKER.get_Long(bBuffer);
        nLMSGIDX = PKMAKER.get_Long(bBuffer);
        nRECTYPE = PKMAKER.get_Byte(bBuffer);
    }

    ~R_INFO_GOLDBOXRECREQ()
    {

    }

    public void clear()
    {
        nISSUCCESS = 0;
        szRESULTMSG = string.Empty;
        nHMSGIDX = 0;
        nLMSGIDX = 0;
        nRECTYPE = 0;
    }
}
