/// <summary>
/// Notice pushed to the lobby (3006).
/// </summary>
public class R_PUSHMESSAGESEND
{
	public string szMSG;

	public R_PUSHMESSAGESEND(ByteBuffer[] bBuffer)
	{
		szMSG = PKMAKER.get_String(bBuffer);
	}
}
