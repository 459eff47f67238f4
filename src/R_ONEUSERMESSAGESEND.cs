/// <summary>
/// Admin message to this user (3004).
/// </summary>
public class R_ONEUSERMESSAGESEND
{
	public string szMSG;

	public R_ONEUSERMESSAGESEND(ByteBuffer[] bBuffer)
	{
		szMSG = PKMAKER.get_String(bBuffer);
	}
}
