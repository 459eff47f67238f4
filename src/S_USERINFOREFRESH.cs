/// <summary>
/// send() writes only a counter value from GameSocket.__IDX and sends it with code 1023.
/// </summary>
public class S_USERINFOREFRESH
{
	public int nIDX;
	public S_USERINFOREFRESH()
	{
		this.nIDX = 0;
	}
	public void send()
	{
		this.nIDX = GameSocket.__IDX++;
		ByteBuffer	bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, (int)nIDX);
		GameSocket.WritePacket(1023, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_USERINFOREFRESH()
	{
	}
	public void clear()
	{
		nIDX = 0;
	}
}
