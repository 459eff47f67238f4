/// <summary>
/// Holds one room detail filled from the buffers; clear resets that entry in place.
/// </summary>
public class R_ROOMDETAIL_MOD
{
	public stROOM_DETAIL stROOM;

	public R_ROOMDETAIL_MOD(ByteBuffer[] bBuffer)
	{
		this.stROOM = new stROOM_DETAIL();
		this.stROOM.set(bBuffer);
	}

	~R_ROOMDETAIL_MOD()
	{
	}

	public void clear()
	{
		this.stROOM.clear();
	}
}
