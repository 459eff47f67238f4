/// <summary>
/// Claims the reward for a posted case share as packet 4108: S_INFO_FBCASESHAREINFOREQ's fields, then the
/// Facebook id and the case code.
/// </summary>
public class S_INFO_FBCASESHAREREWARD
{
	public string szID = string.Empty;
	public string szSID = string.Empty;
	public int nLANG;
	public string szGAMECODE = string.Empty;
	public int nMSGIDX_H;
	public int nMSGIDX_L;
	public string szFACEBOOKIDNO = string.Empty;
	public string szCASECD = string.Empty;

	public void send()
	{
		ByteBuffer kVBuf = new ByteBuffer();
		PKMAKER.make_String(kVBuf, szID);
		PKMAKER.make_String(kVBuf, szSID);
		PKMAKER.make_Byte(kVBuf, nLANG);
		PKMAKER.make_String(kVBuf, szGAMECODE);
		PKMAKER.make_Long(kVBuf, nMSGIDX_H);
		PKMAKER.make_Long(kVBuf, nMSGIDX_L);
		PKMAKER.make_String(kVBuf, szFACEBOOKIDNO);
		PKMAKER.make_String(kVBuf, szCASECD);

		GameSocket.WritePacket(4108, kVBuf.array(), kVBuf._nAddPos);
	}
}
