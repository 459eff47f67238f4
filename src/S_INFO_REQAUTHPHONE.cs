/*
 * Holds request fields that send writes in the order szID, szSID, nLANG, szAUTHNUM, szGAMECODE
 * into a new ByteBuffer before it calls GameSocket.WritePacket with code 4068.
 */
using UnityEngine;

public class S_INFO_REQAUTHPHONE
{
    public string szID;
    public string szSID;
    public int nLANG;
    public string szAUTHNUM;
    public string szGAMECODE;
    public S_INFO_REQAUTHPHONE()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        szAUTHNUM = string.Empty;
        szGAMECODE = string.Empty;
    }

    public void send()
    {
        ByteBuffer kVBuf = new ByteBuffer();
        PKMAKER.make_String(kVBuf, szID);
        PKMAKER.make_String(kVBuf, szSID);
        PKMAKER.make_Byte(kVBuf, nLANG);
        // szAUTHNUM goes out as a plain string here, while message text in S_INFO_SENDMESSAGE is
        // first encoded as UTF-8 and then written through make_ByteArray.
        PKMAKER.make_String(kVBuf, szAUTHNUM);
        PKMAKER.make_String(kVBuf, szGAMECODE);

        GameSocket.WritePacket(4068, kVBuf.array(), kVBuf._nAddPos);
    }

    ~S_INFO_REQAUTHPHONE()
    {

    }

    public void clear()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        szAUTHNUM = string.Empty;
        szGAMECODE = string.Empty;
    }
}
