/// <summary>
/// send() writes only a counter value taken from GameSocket.__IDX, then sends the buffer with code
/// 1026.
/// </summary>
public class S_REQ_LISTINFO
{
	public int nIDX;
	public S_REQ_LISTINFO()
	{
		this.nIDX = 0;
	}
	public void send()
	{
		this.nIDX = GameSocket.__IDX++;
		ByteBuffer	bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, (int)nIDX);
		GameSocket.WritePacket(1026, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_REQ_LISTINFO()
	{
	}
	public void clear()
	{
		nIDX = 0;
	}
}
