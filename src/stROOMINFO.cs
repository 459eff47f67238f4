/*
 * Holds room settings: a room number byte, a password string, five rule bytes, and a nested
 * stOPTION block. The class reads, writes and clears them in one fixed order that ends with the
 * options.
 */
using UnityEngine;

public class stROOMINFO
{
	public int nNO;				// 방번호 
	public string szPWD;			// 비밀번호 
	public int nRULE1;			// 해당 5개룰 
	public int nRULE2;
	public int nRULE3;
	public int nRULE4;
	public int nRULE5;
	public stOPTION stOPT;

	public stROOMINFO()
	{
		nNO = 0;
		szPWD = string.Empty;
		nRULE1 = 0;
		nRULE2 = 0;
		nRULE3 = 0;
		nRULE4 = 0;
		nRULE5 = 0;
		stOPT = new stOPTION();
	}

	~stROOMINFO(){}

	/// <summary>
	/// The nested stOPT reads last, directly after the five rule bytes, and consumes its own fields
	/// from the same buffer.
	/// </summary>
	public void set(ByteBuffer[]	bBuffer)
	{
		nNO = PKMAKER.get_Byte(bBuffer);
		szPWD = PKMAKER.get_String(bBuffer);
		nRULE1 = PKMAKER.get_Byte(bBuffer);
		nRULE2 = PKMAKER.get_Byte(bBuffer);
		nRULE3 = PKMAKER.get_Byte(bBuffer);
		nRULE4 = PKMAKER.get_Byte(bBuffer);
		nRULE5 = PKMAKER.get_Byte(bBuffer);
		stOPT.set(bBuffer);

		return;
	}

	/// <summary>
	/// Writes the fields in the same order that set reads them, including the nested options at the
	/// end.
	/// </summary>
	public void get(ByteBuffer	bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nNO);
		PKMAKER.make_String(bBuffer, szPWD);
		PKMAKER.make_Byte(bBuffer, nRULE1);
		PKMAKER.make_Byte(bBuffer, nRULE2);
		PKMAKER.make_Byte(bBuffer, nRULE3);
		PKMAKER.make_Byte(bBuffer, nRULE4);
		PKMAKER.make_Byte(bBuffer, nRULE5);
		stOPT.get(bBuffer);

		return;
	}

	public void clear()
	{
		// The password resets to an empty string rather than null, matching its initial value from
		// the constructor.
		nNO = 0;
		szPWD = string.Empty;
		nRULE1 = 0;
		nRULE2 = 0;
		nRULE3 = 0;
		nRULE4 = 0;
		nRULE5 = 0;
		stOPT.clear();

		return;
	}
}
