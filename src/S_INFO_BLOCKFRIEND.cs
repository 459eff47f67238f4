/*
 * Holds request fields that send writes in fixed order into a fresh ByteBuffer, and then passes
 * the buffer's array and _nAddPos to GameSocket.WritePacket with code 4050.
 */
using UnityEngine;

public class S_INFO_BLOCKFRIEND
{
    public string szID;
    public string szSID;
    public int nLANG;
    public int nISFRIEND;
    public stINFO_BLOCKFRIEND stBLOCKFRIEND;
    public int nBLOCKTYPE;

    public S_INFO_BLOCKFRIEND()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        nISFRIEND = 0;
        stBLOCKFRIEND = new stINFO_BLOCKFRIEND();
        nBLOCKTYPE = 0;
    }

    public void send()
    {
        ByteBuffer kVBuf = new ByteBuffer();
        PKMAKER.make_String(kVBuf, szID);
        PKMAKER.make_String(kVBuf, szSID);
        PKMAKER.make_Byte(kVBuf, nLANG);
        PKMAKER.make_Byte(kVBuf, nISFRIEND);
        // The nested record's get call receives the outgoing buffer here, so whatever it adds
        // lands between nISFRIEND and nBLOCKTYPE.
        stBLOCKFRIEND.get(kVBuf);
        PKMAKER.make_Byte(kVBuf, nBLOCKTYPE);

        GameSocket.WritePacket(4050, kVBuf.array(), kVBuf._nAddPos);
    }

    ~S_INFO_BLOCKFRIEND()
    {

    }

    public void clear()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        nISFRIEND = 0;
        stBLOCKFRIEND.clear();
        nBLOCKTYPE = 0;
    }
}
