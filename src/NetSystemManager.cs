/// <summary>
/// A parameterless callback delegate and a two-value exit kind enum.
/// </summary>
public delegate void ProtocolEventCall();

public enum OUT_TYPE
{
	LOGOUT = 0,
	QUIT,
}
