/// <summary>
/// A user's refreshed record in R_LOBBYUSERINFO: id, level and money as a hi/lo pair.
/// </summary>
public class stLOBBYUSERINFO
{
	public string szID;
	public stLEVEL stLV = new stLEVEL();
	public int nHPOINT;
	public int nLPOINT;

	public stLOBBYUSERINFO()
	{
		clear();
	}
	public void set(ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		stLV.set(bBuffer);
		nHPOINT = PKMAKER.get_Long(bBuffer);
		nLPOINT = PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szID);
		stLV.get(bBuffer);
		PKMAKER.make_Long(bBuffer, nHPOINT);
		PKMAKER.make_Long(bBuffer, nLPOINT);
	}

	public void clear()
	{
		szID = string.Empty;
		stLV.clear();
		nHPOINT = nLPOINT = 0;
	}
}
