/*
 * Sends only the three common fields, szID, szSID and nLANG, written in that order and submitted
 * with code 4040, with no other payload after them.
 */
using UnityEngine;

public class S_INFO_FRIENDLISTREQ
{
    public string szID;
    public string szSID;
    public int nLANG;

    public S_INFO_FRIENDLISTREQ()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
    }

    /// <summary>
    /// Callers must set the fields before this call, or the constructor defaults are sent.
    /// </summary>
    public void send()
    {
        ByteBuffer kVBuf = new ByteBuffer();
        PKMAKER.make_String(kVBuf, szID);
        PKMAKER.make_String(kVBuf, szSID);
        PKMAKER.make_Byte(kVBuf, nLANG);

        GameSocket.WritePacket(4040, kVBuf.array(), kVBuf._nAddPos);
    }

    ~S_INFO_FRIENDLISTREQ()
    {

    }

    public void clear()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
    }
}
