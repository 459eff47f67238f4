/// <summary>
/// Message kinds, with NULL at zero as the default value.
/// </summary>
public enum MSG_TYPE
{
	NULL = 0,
	QUIT,
	LOGIN,
	MAIN_HOME,
	SETBOX,
}
