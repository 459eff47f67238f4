/// <summary>
/// Deposit ("I") or withdrawal ("O") of gold in the safe box as packet 4113; a zero amount withdraws all.
/// </summary>
public class S_INFO_SAFEBOXIOREQ
{
	public string szID = string.Empty;
	public string szSID = string.Empty;
	public int nLANG;
	public string szGAMECODE = string.Empty;
	public string szTYPE = string.Empty;
	// szSAFESID of the last R_INFO_SAFEBOXINFOREQ
	public string szSESSIONID = string.Empty;
	public int nREQGOLD_H;
	public int nREQGOLD_L;

	public void send()
	{
		ByteBuffer kVBuf = new ByteBuffer();
		PKMAKER.make_String(kVBuf, szID);
		PKMAKER.make_String(kVBuf, szSID);
		PKMAKER.make_Byte(kVBuf, nLANG);
		PKMAKER.make_String(kVBuf, szGAMECODE);
		PKMAKER.make_String(kVBuf, szTYPE);
		PKMAKER.make_String(kVBuf, szSESSIONID);
		PKMAKER.make_Long(kVBuf, nREQGOLD_H);
		PKMAKER.make_Long(kVBuf, nREQGOLD_L);

		GameSocket.WritePacket(4113, kVBuf.array(), kVBuf._nAddPos);
	}
}
