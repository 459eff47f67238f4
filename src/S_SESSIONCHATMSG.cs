/*
 * Sends a chat line. The payload is a new request index followed by szCHATMSG written as a string.
 */
using UnityEngine;

public class S_SESSIONCHATMSG
{
	public int nIDX;
	public string szCHATMSG;			// Send Chat Message 

	public S_SESSIONCHATMSG()
	{
		nIDX = 0;
		// Starts empty, so a send before any text is assigned still passes a non-null string.
		szCHATMSG = string.Empty;
	}

	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Long(bBuffer, nIDX);
		PKMAKER.make_String(bBuffer, szCHATMSG);

		GameSocket.WritePacket(1523, bBuffer.array(), bBuffer._nAddPos);

		return;
	}

	~S_SESSIONCHATMSG(){}

	public void clear()
	{
		nIDX = 0;
		szCHATMSG = string.Empty;
	}
}
