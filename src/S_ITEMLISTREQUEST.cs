/// <summary>
/// Holds a counter value taken from GameSocket.__IDX and a type byte, and send() writes both to
/// GameSocket with code 1032.
/// </summary>
public class S_ITEMLISTREQUEST
{
	public int nIDX;
	public int        nTYPE;
	public S_ITEMLISTREQUEST()
	{
		this.nIDX = 0;
		this.nTYPE = 0;
	}
	public void send()
	{
		this.nIDX = GameSocket.__IDX++;
		ByteBuffer	bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, (int)nIDX);
		PKMAKER.make_Byte(bBuffer, nTYPE);
		GameSocket.WritePacket(1032, bBuffer.array(), bBuffer._nAddPos);
	}
	~S_ITEMLISTREQUEST()
	{
	}
	public void clear()
	{
		nIDX = 0;
		this.nTYPE = 0;
	}
}
