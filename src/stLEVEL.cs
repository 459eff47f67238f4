/// <summary>
/// Level and experience window on the wire; each point value is an _H/_L pair (hi*100000000 + lo).
/// </summary>
public class stLEVEL
{
	public int nLEVEL;
	public int nPOINT_H;
	public int nPOINT_L;
	public int nMIN_POINT_H;
	public int nMIN_POINT_L;
	public int nMAX_POINT_H;
	public int nMAX_POINT_L;
	// 1 when this update raised the level
	public int nISLEVELUP;

	public stLEVEL()
	{
		clear();
	}
	public void set(ByteBuffer[] bBuffer)
	{
		nLEVEL = PKMAKER.get_Byte(bBuffer);
		nPOINT_H = PKMAKER.get_Long(bBuffer);
		nPOINT_L = PKMAKER.get_Long(bBuffer);
		nMIN_POINT_H = PKMAKER.get_Long(bBuffer);
		nMIN_POINT_L = PKMAKER.get_Long(bBuffer);
		nMAX_POINT_H = PKMAKER.get_Long(bBuffer);
		nMAX_POINT_L = PKMAKER.get_Long(bBuffer);
		nISLEVELUP = PKMAKER.get_Byte(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nLEVEL);
		PKMAKER.make_Long(bBuffer, nPOINT_H);
		PKMAKER.make_Long(bBuffer, nPOINT_L);
		PKMAKER.make_Long(bBuffer, nMIN_POINT_H);
		PKMAKER.make_Long(bBuffer, nMIN_POINT_L);
		PKMAKER.make_Long(bBuffer, nMAX_POINT_H);
		PKMAKER.make_Long(bBuffer, nMAX_POINT_L);
		PKMAKER.make_Byte(bBuffer, nISLEVELUP);
	}

	public void clear()
	{
		nLEVEL = 0;
		nPOINT_H = 0;
		nPOINT_L = 0;
		nMIN_POINT_H = 0;
		nMIN_POINT_L = 0;
		nMAX_POINT_H = 0;
		nMAX_POINT_L = 0;
		nISLEVELUP = 0;
	}
}
