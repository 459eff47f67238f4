/// <summary>
/// Where a seat's avatar sits in one layout (horizontal or vertical panel).
/// </summary>
public class stPlayerPos
{
	public Point ptAvt = new Point();
}
