/// <summary>
/// Asks the info server for the safe box state as packet 4111.
/// </summary>
public class S_INFO_SAFEBOXINFOREQ
{
	public string szID = string.Empty;
	public string szSID = string.Empty;
	public int nLANG;
	public string szGAMECODE = string.Empty;

	public void send()
	{
		ByteBuffer kVBuf = new ByteBuffer();
		PKMAKER.make_String(kVBuf, szID);
		PKMAKER.make_String(kVBuf, szSID);
		PKMAKER.make_Byte(kVBuf, nLANG);
		PKMAKER.make_String(kVBuf, szGAMECODE);

		GameSocket.WritePacket(4111, kVBuf.array(), kVBuf._nAddPos);
	}
}
