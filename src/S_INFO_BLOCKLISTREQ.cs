/*
 * Carries szID, szSID and nLANG; send writes them in that order into a new ByteBuffer and hands
 * the result to GameSocket.WritePacket with code 4048.
 */
using UnityEngine;

public class S_INFO_BLOCKLISTREQ
{
    public string szID;
    public string szSID;
    public int nLANG;
    public S_INFO_BLOCKLISTREQ()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
    }

    public void send()
    {
        // A fresh buffer on each call keeps one send's data out of the next.
        ByteBuffer kVBuf = new ByteBuffer();
        PKMAKER.make_String(kVBuf, szID);
        PKMAKER.make_String(kVBuf, szSID);
        PKMAKER.make_Byte(kVBuf, nLANG);

        GameSocket.WritePacket(4048, kVBuf.array(), kVBuf._nAddPos);
    }

    ~S_INFO_BLOCKLISTREQ()
    {

    }

    public void clear()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
    }
}
