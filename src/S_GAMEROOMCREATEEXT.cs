/*
 * Collects room settings in public fields and, on send(), serializes them into a fresh ByteBuffer
 * and writes it to GameSocket with code 1055. Callers set the fields after construction and then
 * call send(). clear() returns every field to zero or empty so the object can be filled again.
 */
using System;

public class S_GAMEROOMCREATEEXT
{
	public int nIDX;
	public String      szNAME;
	public String      szPWD;
	public int nMAX;
	public int nOPEN;
	public int nRULE1;
	public int nRULE2;
	public int nRULE3;
	public int         nRULE4;
	public int         nRULE5;
	public int         nMINHMONEY;
	public int         nMINLMONEY;
	public int         nHIPANMONEY;
	public int         nLOPANMONEY;
	public int         nVIEWPEOPLE;
	public int         nIPBLOCK;
	public int         nEXT_VALUE1;
	public int         nEXT_VALUE2;
	public int         nEXT_VALUE3;
	public int         nEXT_VALUE4;
	public int         nEXT_VALUE5;
	public S_GAMEROOMCREATEEXT()
	{
		this.nIDX = 0;
		szNAME = string.Empty;
		szPWD = string.Empty;
		this.nMAX = 0;
		this.nOPEN = 0;
		this.nRULE1 = 0;
		this.nRULE2 = 0;
		this.nRULE3 = 0;
		this.nRULE4 = 0;
		this.nRULE5 = 0;
		this.nMINHMONEY = 0;
		this.nMINLMONEY = 0;
		this.nHIPANMONEY = 0;
		this.nLOPANMONEY = 0;
		this.nVIEWPEOPLE = 0;
		this.nIPBLOCK = 0;
		this.nEXT_VALUE1 = 0;
		this.nEXT_VALUE2 = 0;
		this.nEXT_VALUE3 = 0;
		this.nEXT_VALUE4 = 0;
		this.nEXT_VALUE5 = 0;
	}
	public void send()
	{
		// The shared static counter is read and then incremented, so if __IDX is 7, this send uses
		// 7 and the next send of any kind uses 8.
		this.nIDX = GameSocket.__IDX++;
		ByteBuffer	bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, (int)nIDX);
		PKMAKER.make_String(bBuffer, szNAME);
		PKMAKER.make_String(bBuffer, szPWD);
		// Field order and writer choice fix the payload layout: the count, flag and rule fields go
		// out through make_Byte, while the money and extension fields use make_Long.
		PKMAKER.make_Byte(bBuffer, nMAX);
		PKMAKER.make_Byte(bBuffer, nOPEN);
		PKMAKER.make_Byte(bBuffer, nRULE1);
		PKMAKER.make_Byte(bBuffer, nRULE2);
		PKMAKER.make_Byte(bBuffer, nRULE3);
		PKMAKER.make_Byte(bBuffer, nRULE4);
		PKMAKER.make_Byte(bBuffer, nRULE5);
		PKMAKER.make_Long(bBuffer, nMINHMONEY);
		PKMAKER.make_Long(bBuffer, nMINLMONEY);
		PKMAKER.make_Long(bBuffer, nHIPANMONEY);
		PKMAKER.make_Long(bBuffer, nLOPANMONEY);
		PKMAKER.make_Byte(bBuffer, nVIEWPEOPLE);
		PKMAKER.make_Byte(bBuffer, nIPBLOCK);
		PKMAKER.make_Long(bBuffer, nEXT_VALUE1);
		PKMAKER.make_Long(bBuffer, nEXT_VALUE2);
		PKMAKER.make_Long(bBuffer, nEXT_VALUE3);
		PKMAKER.make_Long(bBuffer, nEXT_VALUE4);
		PKMAKER.make_Long(bBuffer, nEXT_VALUE5);
		// The buffer's _nAddPos is passed together with the backing array after the last field has
		// been written.
		GameSocket.WritePacket(1055, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_GAMEROOMCREATEEXT()
	{
	}
	public void clear()
	{
		nIDX = 0;
		szNAME = string.Empty;
		szPWD = string.Empty;
		this.nMAX = 0;
		this.nOPEN = 0;
		this.nRULE1 = 0;
		this.nRULE2 = 0;
		this.nRULE3 = 0;
		this.nRULE4 = 0;
		this.nRULE5 = 0;
		this.nMINHMONEY = 0;
		this.nMINLMONEY = 0;
		this.nHIPANMONEY = 0;
		this.nLOPANMONEY = 0;
		this.nVIEWPEOPLE = 0;
		this.nIPBLOCK = 0;
		this.nEXT_VALUE1 = 0;
		this.nEXT_VALUE2 = 0;
		this.nEXT_VALUE3 = 0;
		this.nEXT_VALUE4 = 0;
		this.nEXT_VALUE5 = 0;
	}
}
