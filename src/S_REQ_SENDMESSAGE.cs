/*
 * send() writes a counter value, szTOID, a type byte and szMSG as UTF-8 bytes, then sends them
 * with code 1030.
 */
using System;
using System.Text;

public class S_REQ_SENDMESSAGE
{
	public int nIDX;
	public String      szTOID;
	public int         nMSGTYPE;
	public String      szMSG;
	public S_REQ_SENDMESSAGE()
	{
		this.nIDX = 0;
		szTOID = string.Empty;
		this.nMSGTYPE = 0;
		szMSG = null;
	}
	public void send()
	{
		this.nIDX = GameSocket.__IDX++;
		ByteBuffer	bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, (int)nIDX);
		PKMAKER.make_String(bBuffer, szTOID);
		PKMAKER.make_Byte(bBuffer, nMSGTYPE);
		// szMSG must be set before send(), because it starts as null and clear() sets it back to
		// null, and UTF8.GetBytes throws on null.
		PKMAKER.make_ByteArray(bBuffer, System.Text.Encoding.UTF8.GetBytes(szMSG));
		GameSocket.WritePacket(1030, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_REQ_SENDMESSAGE()
	{
	}
	public void clear()
	{
		nIDX = 0;
		szTOID = string.Empty;
		this.nMSGTYPE = 0;
		szMSG = null;
	}
}
