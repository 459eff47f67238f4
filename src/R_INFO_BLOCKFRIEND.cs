/*
 * Decodes a reply from the buffer array as two values read with get_Byte, a message string, and
 * then one nested block record.
 */
using UnityEngine;

public class R_INFO_BLOCKFRIEND
{
	public int nBLOCKTYPE;
	public int nISSUCCESS;
    public string szRESULTMSG;
	public stINFO_BLOCKFRIEND stBLOCKFRIEND;
	public R_INFO_BLOCKFRIEND(ByteBuffer[] bBuffer)
    {
		nBLOCKTYPE = PKMAKER.get_Byte(bBuffer);
		nISSUCCESS = PKMAKER.get_Byte(bBuffer);
        szRESULTMSG = PKMAKER.get_String(bBuffer);
		stBLOCKFRIEND = new stINFO_BLOCKFRIEND();
		// The nested record continues reading from where the message string ended.
		stBLOCKFRIEND.set(bBuffer);
    }

    ~R_INFO_BLOCKFRIEND()
    {

    }

    public void clear()
    {
		nBLOCKTYPE = 0;
		nISSUCCESS = 0;
        szRESULTMSG = string.Empty;
		stBLOCKFRIEND.clear();
    }
}
