/// <summary>
/// One item row of R_ITEMLIST / R_ITEMUSE.
/// </summary>
public class stITEMLIST
{
	public int nCODE;
	// 1: in use
	public int nISUSE;
	public int nITEMSEQ;
	// time left
	public int nHOUR;
	public int nMINUTE;
	public int nVIPTYPE;
	public string szITEMVALIDTIME;

	public stITEMLIST()
	{
		clear();
	}
	public void set(ByteBuffer[] bBuffer)
	{
		nCODE = PKMAKER.get_Byte(bBuffer);
		nISUSE = PKMAKER.get_Byte(bBuffer);
		nITEMSEQ = PKMAKER.get_Long(bBuffer);
		nHOUR = PKMAKER.get_Long(bBuffer);
		nMINUTE = PKMAKER.get_Byte(bBuffer);
		nVIPTYPE = PKMAKER.get_Byte(bBuffer);
		szITEMVALIDTIME = PKMAKER.get_String(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nCODE);
		PKMAKER.make_Byte(bBuffer, nISUSE);
		PKMAKER.make_Long(bBuffer, nITEMSEQ);
		PKMAKER.make_Long(bBuffer, nHOUR);
		PKMAKER.make_Byte(bBuffer, nMINUTE);
		PKMAKER.make_Byte(bBuffer, nVIPTYPE);
		PKMAKER.make_String(bBuffer, szITEMVALIDTIME);
	}

	public void clear()
	{
		nCODE = 0;
		nISUSE = 0;
		nITEMSEQ = 0;
		nHOUR = 0;
		nMINUTE = 0;
		nVIPTYPE = 0;
		szITEMVALIDTIME = string.Empty;
	}
}
