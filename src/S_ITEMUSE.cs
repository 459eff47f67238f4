/// <summary>
/// On send(), takes the next GameSocket.__IDX value, writes it, then nCODE as a byte and nITEMSEQ
/// with make_Long, and passes the buffer to GameSocket with code 1034.
/// </summary>
public class S_ITEMUSE
{
	public int         nIDX;
	public int         nCODE;
	public int         nITEMSEQ;
	public S_ITEMUSE()
	{
		this.nIDX = 0;
		this.nCODE = 0;
		this.nITEMSEQ = 0;
	}
	public void send()
	{
		this.nIDX = GameSocket.__IDX++;
		ByteBuffer	bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, (int)nIDX);
		PKMAKER.make_Byte(bBuffer, nCODE);
		PKMAKER.make_Long(bBuffer, nITEMSEQ);
		GameSocket.WritePacket(1034, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_ITEMUSE()
	{
	}
	public void clear()
	{
		nIDX = 0;
		this.nCODE = 0;
		this.nITEMSEQ = 0;
	}
}
