/*
 * On send(), writes a fresh counter value from GameSocket.__IDX, then szREQID and szMSG as
 * strings, and hands the buffer to GameSocket with code 1044; clear() empties both strings.
 */
using System;

public class S_REQ_CHAT
{
	public int nIDX;
	public String      szREQID;
	public String      szMSG;
	public S_REQ_CHAT()
	{
		this.nIDX = 0;
		szREQID = string.Empty;
		szMSG = string.Empty;
	}
	public void send()
	{
		this.nIDX = GameSocket.__IDX++;
		ByteBuffer	bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, (int)nIDX);
		PKMAKER.make_String(bBuffer, szREQID);
		PKMAKER.make_String(bBuffer, szMSG);
		GameSocket.WritePacket(1044, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_REQ_CHAT()
	{
	}
	public void clear()
	{
		nIDX = 0;
		szREQID = string.Empty;
		szMSG = string.Empty;
	}
}
