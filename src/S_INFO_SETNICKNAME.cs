/*
 * Holds a request that send writes as szID, szSID, nLANG, szNICK, nSEX and szGAMECODE, with the
 * two int fields written through make_Byte, and submits it under code 4062.
 */
using UnityEngine;

public class S_INFO_SETNICKNAME
{
    public string szID;
    public string szSID;
    public int nLANG;
    public string szNICK;
    public int nSEX;
    public string szGAMECODE;
    public S_INFO_SETNICKNAME()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        szNICK = string.Empty;
        nSEX = 0;
        szGAMECODE = string.Empty;
    }

    public void send()
    {
        ByteBuffer kVBuf = new ByteBuffer();
        PKMAKER.make_String(kVBuf, szID);
        PKMAKER.make_String(kVBuf, szSID);
        PKMAKER.make_Byte(kVBuf, nLANG);
        PKMAKER.make_String(kVBuf, szNICK);
        // nSEX goes after szNICK and before szGAMECODE, and R_INFO_SETNICKNAME likewise reads nSEX
        // right after the nickname.
        PKMAKER.make_Byte(kVBuf, nSEX);
        PKMAKER.make_String(kVBuf, szGAMECODE);

        GameSocket.WritePacket(4062, kVBuf.array(), kVBuf._nAddPos);
    }

    ~S_INFO_SETNICKNAME()
    {

    }

    public void clear()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        szNICK = string.Empty;
        nSEX = 0;
        szGAMECODE = string.Empty;
    }
}
