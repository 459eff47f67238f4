/*
 * Holds a message request; send writes the sender fields, szTOID and szTONICK, nMSGTYPE, the UTF-8
 * bytes of szMSG through make_ByteArray and two make_Long index values, then submits with code
 * 4042.
 */
using UnityEngine;

public class S_INFO_SENDMESSAGE
{
    public string szID;
    public string szSID;
    public int nLANG;
    public string szTOID;           //받는 유저 아이디
    public string szTONICK;         //받는유저 닉네임
    public int nMSGTYPE;
    public string szMSG;
    public int nHMSGIDX;
    public int nLMSGIDX;

    public S_INFO_SENDMESSAGE()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        szTOID = string.Empty;
        szTONICK = string.Empty;
        nMSGTYPE = 0;
        // szMSG is left null rather than empty, so a fresh or cleared instance cannot be sent
        // until it is assigned.
        szMSG = null;
        nHMSGIDX = 0;
        nLMSGIDX = 0;
    }

    public void send()
    {
        ByteBuffer kVBuf = new ByteBuffer();
        PKMAKER.make_String(kVBuf, szID);
        PKMAKER.make_String(kVBuf, szSID);
        PKMAKER.make_Byte(kVBuf, nLANG);
        PKMAKER.make_String(kVBuf, szTOID);
        PKMAKER.make_String(kVBuf, szTONICK);
        PKMAKER.make_Byte(kVBuf, nMSGTYPE);
        // Encoding.UTF8.GetBytes throws ArgumentNullException for null; with text, 'é' becomes two
        // bytes, so the byte count can exceed the character count.
        PKMAKER.make_ByteArray(kVBuf, System.Text.Encoding.UTF8.GetBytes(szMSG));
        PKMAKER.make_Long(kVBuf, nHMSGIDX);
        PKMAKER.make_Long(kVBuf, nLMSGIDX);

        GameSocket.WritePacket(4042, kVBuf.array(), kVBuf._nAddPos);
    }

    ~S_INFO_SENDMESSAGE()
    {

    }

    public void clear()
    {
        szID = string.Empty;
        szSID = string.Empty;
        nLANG = 0;
        szTOID = string.Empty;
        szTONICK = string.Empty;
        nMSGTYPE = 0;
        szMSG = null;
        nHMSGIDX = 0;
        nLMSGIDX = 0;
    }
}
