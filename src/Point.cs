/// <summary>
/// Board and screen coordinate of the chess scene: x is the column (or screen x), y the row (or
/// screen y, growing downwards). A value type, so a copy never moves with the original.
/// </summary>
public struct Point
{
	public float x;
	public float y;

	public Point(float fX, float fY)
	{
		x = fX;
		y = fY;
	}
}
