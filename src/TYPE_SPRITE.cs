/// <summary>
/// Kind of a sprite made by FUNCTION.Load_*; board objects (pieces, move points) are 2.
/// </summary>
public enum TYPE_SPRITE
{
	TP_OBJECT = 2,
}
