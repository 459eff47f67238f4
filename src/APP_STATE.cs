using UnityEngine;

/// <summary>
/// One of the portal's other games, as webAppInfos lists it: game code ("06" and 6), icon, the
/// Android and iOS launch ids and store addresses, the description and whether it is open.
/// </summary>
public class APP_STATE
{
	public int nGameCode;
	public string szGameCode;
	public bool bOpen;
	public string iconURL;
	public Texture iconTexture;			// set when the icon has downloaded
	public string execAndroid;
	public string szAndroidUrl;
	public string execIOS;
	public string szIOSUrl;
	public string infoEnglish;
	public string infoVietnam;			// the text for any other language
}
