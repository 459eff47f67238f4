/// <summary>
/// A user's photo on the wire: connection kind (1/5 mobile, 3 Facebook), photo name or URL, photo version.
/// </summary>
public class stPHOTO_INFO
{
	public int nCONN;
	public string szPHOTO;
	public int nPHOTOVER;

	public stPHOTO_INFO()
	{
		clear();
	}
	public void set(ByteBuffer[] bBuffer)
	{
		nCONN = PKMAKER.get_Byte(bBuffer);
		szPHOTO = PKMAKER.get_String(bBuffer);
		nPHOTOVER = PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nCONN);
		PKMAKER.make_String(bBuffer, szPHOTO);
		PKMAKER.make_Long(bBuffer, nPHOTOVER);
	}

	public void clear()
	{
		nCONN = 0;
		szPHOTO = string.Empty;
		nPHOTOVER = 0;
	}
}
