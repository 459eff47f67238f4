/// <summary>
/// Holds one room number taken from the buffers; clear zeroes it.
/// </summary>
public class R_ROOMDETAIL_DEL
{
	public int nROOMNO;

	public R_ROOMDETAIL_DEL(ByteBuffer[] bBuffer)
	{
		this.nROOMNO = PKMAKER.get_Long(bBuffer);
	}

	~R_ROOMDETAIL_DEL()
	{
	}

	public void clear()
	{
		this.nROOMNO = 0;
	}
}
