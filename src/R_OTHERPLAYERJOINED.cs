/*
 * Decodes a message holding one stMATCHUSERINFO record, which parses itself from the buffer and is
 * reset in place by clear.
 */
using UnityEngine;

public class R_OTHERPLAYERJOINED
{
	public stMATCHUSERINFO	stUSER;

	public R_OTHERPLAYERJOINED(ByteBuffer[]	bBuffer)
	{
		stUSER = new stMATCHUSERINFO();
		stUSER.set(bBuffer);

		return;
	}

	~R_OTHERPLAYERJOINED(){}

	public void clear()
	{
		stUSER.clear();

		return;
	}
}
