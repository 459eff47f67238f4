/*
 * Holds request fields, and on send writes szID, szSID, nLANG and szGAMECODE in that order into a
 * fresh ByteBuffer, then passes its array and _nAddPos to GameSocket.WritePacket with code 4060.
 */
using UnityEngine;

public class S_INFO_FREECHARGEREQ
{
    public string szID;
    public string szSID;
    public int nLANG;
    public string szGAMECODE;
    public S_INFO_FREECHARGEREQ()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        szGAMECODE = string.Empty;
    }

    public void send()
    {
        ByteBuffer kVBuf = new ByteBuffer();
        PKMAKER.make_String(kVBuf, szID);
        PKMAKER.make_String(kVBuf, szSID);
        PKMAKER.make_Byte(kVBuf, nLANG);
        PKMAKER.make_String(kVBuf, szGAMECODE);

        GameSocket.WritePacket(4060, kVBuf.array(), kVBuf._nAddPos);
    }

    ~S_INFO_FREECHARGEREQ()
    {

    }

    /// <summary>
    /// Returns every field to its constructor default.
    /// </summary>
    public void clear()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        szGAMECODE = string.Empty;
    }
}
