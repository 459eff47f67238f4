using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Fetches the list of the portal's games (REQ_APP_INFOS ?gcode=) into appList. The body holds a
/// row per game, rows split by "&lt;br&gt;", fields by '|':
/// code|open(1/0)|iconURL|execAndroid|androidURL|execIOS|iosURL|infoEnglish|infoVietnam
/// The icons come later: PANLogin asks AvtDownloader for them with OnAppIconTexture as the callback.
/// </summary>
public class webAppInfos : MonoBehaviour {

	public delegate void OnDownloadedAppIconImage(APP_STATE info);
	public event OnDownloadedAppIconImage onDownloadedAppIconImageHandler;

	public static webAppInfos Instance;
	public static List<APP_STATE> appList = new List<APP_STATE>();
	public bool bStart;
	public bool bEnd;

	//timeout
	public float timeout;
	public float pasttime;

	private void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (timeout != 0 && pasttime > (30))
		{
			//retry
			PANEL_Retry.Instance.Retry(gameObject, "Get_AppInfosCheck", true);
			timeout = 0f;
			pasttime = 0f;
		}
		else if (timeout != 0 && pasttime < (30))
			pasttime += Time.smoothDeltaTime;
	}

	public void Get_AppInfosCheck()
	{
		timeout = gPTBuffer.connectionTimeout;
		pasttime = 0;
		StopCoroutine("OnAppInfosCallback");
		StartCoroutine(OnAppInfosCallback());
	}

	public IEnumerator OnAppInfosCallback()
	{
		bStart = true;

		string url = webServerSet.Instance.Get_Url(WEBURL.REQ_APP_INFOS) + "?gcode=" + gPTBuffer.GetGameCode();
		Debug.Log(url);

		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		byte[] postData = null;
		WWW www = new WWW(url, postData, headers);
		yield return www;

		timeout = 0f;
		pasttime = 0f;

		if (www.error != null)
		{
			// The list is optional: the login goes on without the game icons.
			Debug.Log("OnAppInfosCallback : " + www.error);
			if (PANLogin.Instance != null) PANLogin.Instance.SetFailAppInfos();
		}
		else
		{
			string result = www.text.Replace("\n", string.Empty).Replace("\r", string.Empty);
			string[] token = result.Split(new string[] {"<body>", "</body>", "<BODY>", "</BODY>"}, StringSplitOptions.RemoveEmptyEntries);

			appList.Clear();
			if (token.Length > 1)
			{
				foreach (string szRow in token[1].Split(new string[] {"<br>"}, StringSplitOptions.RemoveEmptyEntries))
				{
					string[] f = szRow.Split('|');
					int nCode;
					if (f.Length < 9 || !int.TryParse(f[0], out nCode)) continue;

					APP_STATE app = new APP_STATE();
					app.szGameCode = f[0];
					app.nGameCode = nCode;
					app.bOpen = f[1].Equals("1");
					app.iconURL = f[2];
					app.execAndroid = f[3];
					app.szAndroidUrl = f[4];
					app.execIOS = f[5];
					app.szIOSUrl = f[6];
					app.infoEnglish = f[7];
					app.infoVietnam = f[8];
					appList.Add(app);
				}
			}
			Debug.Log("App list : " + appList.Count);
		}
		bEnd = true;
	}

	/// <summary>
	/// AvtDownloader's callback for an icon (arg.name is its URL).
	/// </summary>
	private void OnAppIconTexture(stDownloadedEventArg arg)
	{
		foreach (APP_STATE app in appList)
		{
			if (!app.iconURL.Equals(arg.name)) continue;
			app.iconTexture = arg.tex;
			if (onDownloadedAppIconImageHandler != null) onDownloadedAppIconImageHandler(app);
		}
	}

	public APP_STATE GetAppGameInfo(string code)
	{
		return appList.Find(app => app.szGameCode.Equals(code));
	}

	public int GetOpenAppCount()
	{
		return appList.FindAll(app => app.bOpen).Count;
	}
}
