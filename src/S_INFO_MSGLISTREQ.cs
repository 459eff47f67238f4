/*
 * Holds a page request; send writes szID and szSID, then nLANG and nREQPAGE each with make_Byte,
 * and submits the buffer under code 4046.
 */
using UnityEngine;

public class S_INFO_MSGLISTREQ
{
    public string szID;
    public string szSID;
    public int nLANG;
    public int nREQPAGE;
    public S_INFO_MSGLISTREQ()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        nREQPAGE = 0;
    }

    public void send()
    {
        ByteBuffer kVBuf = new ByteBuffer();
        PKMAKER.make_String(kVBuf, szID);
        PKMAKER.make_String(kVBuf, szSID);
        PKMAKER.make_Byte(kVBuf, nLANG);
        // nREQPAGE defaults to zero, so an instance left unset asks for page zero.
        PKMAKER.make_Byte(kVBuf, nREQPAGE);

        GameSocket.WritePacket(4046, kVBuf.array(), kVBuf._nAddPos);
    }

    ~S_INFO_MSGLISTREQ()
    {

    }

    public void clear()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        nREQPAGE = 0;
    }
}
