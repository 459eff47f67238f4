/*
 * Asks the server whether this client version is accepted, with the answer in versionConfirm and
 * getVersionOK as the success flag. Get_VersionCheck arms a timeout, clears the flag and starts
 * the coroutine. The coroutine builds a version string and a platform name, sends them with the
 * game code and partner ID, and stores the trimmed body of the reply. Only a reply of exactly "Y"
 * or "N" counts as success. Update hands a retry of Get_VersionCheck to the retry panel if thirty
 * seconds pass while armed.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class webVersion : MonoBehaviour {

    public static webVersion Instance;
    public bool versionStart;
    public bool versionEnd;
    public int getVersionOK;

	/// <summary>
	/// Holds the trimmed body of the last reply that had one, even when it is neither "Y" nor "N".
	/// </summary>
	public string  versionConfirm = String.Empty;

    //timeout
    public float timeout;
    public float pasttime;
	private void Awake () 
    {
        Instance = this;
	}
    void Update()
    {
        // timeout works only as a flag; the limit is a fixed 30 seconds of smoothed frame time.
        if (timeout != 0 && pasttime > (30))
        {
            //retry
            PANEL_Retry.Instance.Retry(gameObject, "Get_VersionCheck", true);
            timeout = 0f;
            pasttime = 0f;
        }
        else if (timeout != 0 && pasttime < (30))
            pasttime += Time.smoothDeltaTime;
    }

    public void Get_VersionCheck()
    {
        timeout = gPTBuffer.connectionTimeout;
        pasttime = 0;
        this.getVersionOK = 0;
        StopCoroutine("OnVersionCallback");
        StartCoroutine(OnVersionCallback ());
    }

    public IEnumerator OnVersionCallback()
    {
        versionStart = true;
        LoginSocketProcess.Instance.Set_DebugMsg("Get Version");

        // E.g. game code "12" and thisVer "3" give "S12.3".
        String szVersion = "S" + gPTBuffer.GetGameCode() + "."+gPTBuffer.thisVer;

        string platform = string.Empty;
        // Checks run in order and the first match wins; "ETC" covers everything that matches none
        // of them.
        if (gPTBuffer.isPlatformAndroid())
        {
            platform = "ANDROID";
        }
        else if (gPTBuffer.isPlatformIOS())
        {
            platform = "IOS";
        }
        else if (gPTBuffer.isPlatformFBWeb())
        {
            platform = "FACEBOOK";
        }
        else if (gPTBuffer.isPlatformWeb())
        {
            platform = "WEB";
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            platform = "PC";
        }
        else 
        {
            platform = "ETC";
        }

        String url = String.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_CHECK_VERSION) + "?gcode={0}&gversion={1}&device={2}&provideid={3}", gPTBuffer.GetGameCode(), szVersion, platform, WWW.EscapeURL(gPTBuffer.partnerID));
        Debug.Log(url);

        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
        byte[] postData = null;
        WWW www = new WWW(url, postData, headers);
        yield return www;

        // Disarmed as soon as any reply arrives, so Update cannot start a retry as well.
        timeout = 0f;
        pasttime = 0f;

        if (www.error != null)
        {
            Debug.Log("OnVersionCallback : www.error != null");
            Debug.Log(www.error);
            LoginSocketProcess.Instance.Set_DebugMsg("GetVersion err : " + www.error);
            getVersionOK = 0;
        }
        else
        {

            Debug.Log(www.text);

            string result = www.text;
            Debug.Log(result);

            string szMsg1 = string.Empty;
            string szMsg2 = string.Empty;
            string szMsg3 = string.Empty;
            szMsg1 = result.Replace("\n", string.Empty);
            szMsg2 = szMsg1.Replace("\r", string.Empty);
            // Tabs are stripped as well, and no '|' split follows, so the whole trimmed body is
            // the answer.
            szMsg3 = szMsg2.Replace("\t", string.Empty);

            string[] stringsplit1 = new string[] {"<body>", "</body>", "<BODY>", "</BODY>"};
            string[] token = szMsg3.Split(stringsplit1, StringSplitOptions.RemoveEmptyEntries);

            // More than one piece means body content was found at index 1.
            if (token.Length > 1)
            {
                string szMsg = token[1].Trim();
                versionConfirm = szMsg;
                Debug.Log(szMsg);

                if (versionConfirm.Equals("Y") || versionConfirm.Equals("N")) {
                    getVersionOK = 1;
                }
                else {
                    getVersionOK = 0;
                }
            }
            else
            {
                getVersionOK = 0;
                Debug.Log("web error");
            }
        }
        versionEnd = true;
    }
}
