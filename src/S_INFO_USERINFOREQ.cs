/*
 * Holds request fields; send writes szID, szSID, nLANG, szREQID and szGAMECODE in that order into
 * a new ByteBuffer and hands it to GameSocket.WritePacket with code 4054.
 */
using UnityEngine;

public class S_INFO_USERINFOREQ
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szREQID;
	public string szGAMECODE;

	public S_INFO_USERINFOREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szREQID = string.Empty;
		szGAMECODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer kVBuf = new ByteBuffer();
		PKMAKER.make_String(kVBuf, szID);
		PKMAKER.make_String(kVBuf, szSID);
		PKMAKER.make_Byte(kVBuf, nLANG);
		PKMAKER.make_String(kVBuf, szREQID);
		PKMAKER.make_String(kVBuf, szGAMECODE);

		GameSocket.WritePacket(4054, kVBuf.array(), kVBuf._nAddPos);
	}

	~S_INFO_USERINFOREQ()
	{

	}

	/// <summary>
	/// Resets all five fields to their constructor defaults for reuse.
	/// </summary>
	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szREQID = string.Empty;
		szGAMECODE = string.Empty;
	}
}
