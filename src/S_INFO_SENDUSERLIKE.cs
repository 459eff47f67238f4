/*
 * Holds szID, szSID, nLANG and szREQID; send writes them in that order into a new ByteBuffer and
 * submits its array and _nAddPos through GameSocket.WritePacket with code 4064.
 */
using UnityEngine;

public class S_INFO_SENDUSERLIKE
{
    public string szID;
    public string szSID;
    public int nLANG;
    public string szREQID;
    public S_INFO_SENDUSERLIKE()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        szREQID = string.Empty;
    }

    public void send()
    {
        ByteBuffer kVBuf = new ByteBuffer();
        PKMAKER.make_String(kVBuf, szID);
        PKMAKER.make_String(kVBuf, szSID);
        PKMAKER.make_Byte(kVBuf, nLANG);
        PKMAKER.make_String(kVBuf, szREQID);

        GameSocket.WritePacket(4064, kVBuf.array(), kVBuf._nAddPos);
    }

    ~S_INFO_SENDUSERLIKE()
    {

    }

    /// <summary>
    /// Restores the constructor defaults so the instance can be refilled for another send.
    /// </summary>
    public void clear()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        szREQID = string.Empty;
    }
}
