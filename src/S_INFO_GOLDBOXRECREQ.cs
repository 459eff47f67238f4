/*
 * Holds a request that send writes in fixed order: szID, szSID, nLANG, the two index values with
 * make_Long, nRECTYPE with make_Byte and szGAMECODE, submitted under code 4058.
 */
using UnityEngine;

public class S_INFO_GOLDBOXRECREQ
{
    public string szID;
    public string szSID;
    public int nLANG;
    public int nHMSGIDX;
    public int nLMSGIDX;
    public int nRECTYPE;
    public string szGAMECODE;
    public S_INFO_GOLDBOXRECREQ()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        nHMSGIDX = 0;
        nLMSGIDX = 0;
        nRECTYPE = 0;
        szGAMECODE = string.Empty;
    }

    public void send()
    {
        ByteBuffer kVBuf = new ByteBuffer();
        PKMAKER.make_String(kVBuf, szID);
        PKMAKER.make_String(kVBuf, szSID);
        PKMAKER.make_Byte(kVBuf, nLANG);
        // nHMSGIDX is written before nLMSGIDX, the same order in which R_INFO_GOLDBOXRECREQ reads
        // the pair back from its reply.
        PKMAKER.make_Long(kVBuf, nHMSGIDX);
        PKMAKER.make_Long(kVBuf, nLMSGIDX);
        PKMAKER.make_Byte(kVBuf, nRECTYPE);
        PKMAKER.make_String(kVBuf, szGAMECODE);

        GameSocket.WritePacket(4058, kVBuf.array(), kVBuf._nAddPos);
    }

    ~S_INFO_GOLDBOXRECREQ()
    {

    }

    public void clear()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        nHMSGIDX = 0;
        nLMSGIDX = 0;
        nRECTYPE = 0;
        szGAMECODE = string.Empty;
    }
}
