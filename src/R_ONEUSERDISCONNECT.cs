/// <summary>
/// The lobby server disconnects this user, with the reason (3002).
/// </summary>
public class R_ONEUSERDISCONNECT
{
	public string szSTATEMENT;

	public R_ONEUSERDISCONNECT(ByteBuffer[] bBuffer)
	{
		szSTATEMENT = PKMAKER.get_String(bBuffer);
	}
}
