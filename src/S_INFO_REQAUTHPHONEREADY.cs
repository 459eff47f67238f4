/*
 * Collects szID, szSID, nLANG, szPHONENUM and szAUTHNUM; send writes them in exactly that order
 * and hands the buffer's array and _nAddPos to GameSocket.WritePacket with code 4066.
 */
using UnityEngine;

public class S_INFO_REQAUTHPHONEREADY
{
    public string szID;
    public string szSID;
    public int nLANG;
    public string szPHONENUM;
    public string szAUTHNUM;
    public S_INFO_REQAUTHPHONEREADY()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        szPHONENUM = string.Empty;
        szAUTHNUM = string.Empty;
    }

    public void send()
    {
        ByteBuffer kVBuf = new ByteBuffer();
        PKMAKER.make_String(kVBuf, szID);
        PKMAKER.make_String(kVBuf, szSID);
        PKMAKER.make_Byte(kVBuf, nLANG);
        // Both values are strings, so swapping these two calls would exchange the values on the
        // wire without changing the layout.
        PKMAKER.make_String(kVBuf, szPHONENUM);
        PKMAKER.make_String(kVBuf, szAUTHNUM);

        GameSocket.WritePacket(4066, kVBuf.array(), kVBuf._nAddPos);
    }

    ~S_INFO_REQAUTHPHONEREADY()
    {

    }

    public void clear()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        szPHONENUM = string.Empty;
        szAUTHNUM = string.Empty;
    }
}
