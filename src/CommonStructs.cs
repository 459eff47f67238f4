/*
 * Value-type records; both event argument structs pair a name string with a Unity Texture.
 */
using UnityEngine;

public struct stCol
{
	public string szContent;
	public string szImg;
}

public struct stDownloadedEventArg
{
	public string name;
	public Texture tex;
}

public struct stGameDownloadedEventArg
{
	public string name;
	public Texture tex;
}
