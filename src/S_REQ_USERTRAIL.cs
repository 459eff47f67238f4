/// <summary>
/// send() writes only a counter value from GameSocket.__IDX and sends it with code 1063.
/// </summary>
public class S_REQ_USERTRAIL
{
	public int nIDX;
	public S_REQ_USERTRAIL()
	{
		this.nIDX = 0;
	}
	public void send()
	{
		this.nIDX = GameSocket.__IDX++;
		ByteBuffer	bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, (int)nIDX);
		GameSocket.WritePacket(1063, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_REQ_USERTRAIL()
	{
	}
	public void clear()
	{
		nIDX = 0;
	}
}
