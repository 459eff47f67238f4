/*
 * Holds a request whose send writes szID, szSID, nLANG and nTYPE with make_Byte, then
 * szTRANSACTIONID, into a fresh ByteBuffer and submits it with code 4070.
 */
using UnityEngine;

public class S_INFO_SAVETRANSACTION
{
    public string szID;
    public string szSID;
    public int nLANG;
    public int nTYPE;
    public string szTRANSACTIONID;
    public S_INFO_SAVETRANSACTION()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        nTYPE = 0;
        szTRANSACTIONID = string.Empty;
    }

    public void send()
    {
        ByteBuffer kVBuf = new ByteBuffer();
        PKMAKER.make_String(kVBuf, szID);
        PKMAKER.make_String(kVBuf, szSID);
        PKMAKER.make_Byte(kVBuf, nLANG);
        PKMAKER.make_Byte(kVBuf, nTYPE);
        PKMAKER.make_String(kVBuf, szTRANSACTIONID);

        // The buffer is submitted only after every field is written, so changes made to the fields
        // after send returns are not included.
        GameSocket.WritePacket(4070, kVBuf.array(), kVBuf._nAddPos);
    }

    ~S_INFO_SAVETRANSACTION()
    {

    }

    public void clear()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        nTYPE = 0;
        szTRANSACTIONID = string.Empty;
    }
}
