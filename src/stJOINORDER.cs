/*
 * Holds one join-order entry of two byte values and a user id. The entry reads and writes them
 * symmetrically, order first, then serial, then id.
 */
using UnityEngine;

public class stJOINORDER
{
	public int nORDER;
	public int nSERIAL;
	public string szID;

	public stJOINORDER()
	{
		nORDER = 0;
		nSERIAL = 0;
		szID = string.Empty;
	}

	~stJOINORDER(){}

	/// <summary>
	/// The string comes last on the wire, after both bytes; reordering these reads would shift
	/// every later field.
	/// </summary>
	public void set(ByteBuffer[]	bBuffer)
	{
		nORDER = PKMAKER.get_Byte(bBuffer);
		nSERIAL = PKMAKER.get_Byte(bBuffer);
		szID = PKMAKER.get_String(bBuffer);

		return;
	}

	public void get(ByteBuffer	bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nORDER);
		PKMAKER.make_Byte(bBuffer, nSERIAL);
		PKMAKER.make_String(bBuffer, szID);

		return;
	}

	public void clear()
	{
		nORDER = 0;
		nSERIAL = 0;
		szID = string.Empty;

		return;
	}
}
