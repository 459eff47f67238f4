/*
 * Holds a request whose send writes szID, szSID, then szGAMECODE, three make_Byte values and
 * finally szDEVICEID as UTF-8 bytes through make_ByteArray, submitting with code 4071.
 */
using UnityEngine;

public class S_INFO_SETPUSHMESSAGE
{
    public string szID;
    public string szSID;
    public string szGAMECODE;
    public int nLANG;
    public int nDEVICETYPE;
    public int nSETRECEIVE;
    public string szDEVICEID;
    public S_INFO_SETPUSHMESSAGE()
    {
        szID = string.Empty;
        szSID = string.Empty;
        szGAMECODE = string.Empty;
        nLANG = 0;
        nDEVICETYPE = 0;
        nSETRECEIVE = 0;
        // szDEVICEID starts null and clear resets it to null, and Encoding.UTF8.GetBytes throws
        // ArgumentNullException on null, so assign it before each send.
        szDEVICEID = null;
    }

    public void send()
    {
        ByteBuffer kVBuf = new ByteBuffer();
        PKMAKER.make_String(kVBuf, szID);
        PKMAKER.make_String(kVBuf, szSID);
        // Unlike the other requests here, this layout puts szGAMECODE before nLANG.
        PKMAKER.make_String(kVBuf, szGAMECODE);
        PKMAKER.make_Byte(kVBuf, nLANG);
        PKMAKER.make_Byte(kVBuf, nDEVICETYPE);
        PKMAKER.make_Byte(kVBuf, nSETRECEIVE);
        PKMAKER.make_ByteArray(kVBuf, System.Text.Encoding.UTF8.GetBytes(szDEVICEID));

        GameSocket.WritePacket(4071, kVBuf.array(), kVBuf._nAddPos);
    }

    ~S_INFO_SETPUSHMESSAGE()
    {

    }

    public void clear()
    {
        szID = string.Empty;
        szSID = string.Empty;
        szGAMECODE = string.Empty;
        nLANG = 0;
        nDEVICETYPE = 0;
        nSETRECEIVE = 0;
        szDEVICEID = null;
    }
}
