/*
 * Fetches the server configuration that the other web requests depend on: a state code, a message
 * and an ordered list of endpoint URLs. OnStateCallback requests gPTBuffer.ConfigURL and splits
 * the body on '|'. It stores the first field as serverState, the second as serverMsg, and the rest
 * in the static urlList, which Get_Url and Get_UrlStatic index by a WEBURL value. The first
 * instance to reach Start triggers the fetch. Update asks PANEL_Retry to retry if no reply comes
 * within thirty seconds of arming. Other coroutines here download arbitrary URLs and report
 * through a DelegateReturn callback instead of fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using LitJson;

public class webServerSet : MonoBehaviour {

    public static webServerSet Instance;
    public bool serverSetStart;
    public bool serverSetEnd;
    public int getStateOK;

    public int serverState = 1; //1:ok, 3:close 5:한국전용
    public String serverMsg = String.Empty;
    /// <summary>
    /// Static, so the list outlives any single component. Entry i holds the URL for WEBURL value i,
    /// which is reply field i+2.
    /// </summary>
    public static List<string> urlList = new List<string>();

    public string ServerSetUrlForWeb = string.Empty;
    /// <summary>
    /// Counts Start calls across all instances; only the first one fetches the configuration.
    /// </summary>
    public static int runCount = 0;

    //timeout
    public float timeout;
    public float pasttime;

	private void Awake () 
    {
        Instance = this;
    }

    // 웹 캐시 접근으로 서버정보 수신
    void RecFromWeb_Info(string url)
    {
        // The fetch below reads gPTBuffer.ConfigURL, not this field.
        ServerSetUrlForWeb = url;
        LoginSocketProcess.Instance.Set_DebugMsg("Receive RecFromWeb_Info : " + url);
        Get_ServerState();
        LoginSocketProcess.Instance.Set_DebugMsg("Get ServerSet");
    }

	private void Start () 
    {
        if (runCount == 0)
            this.Get_ServerState();
        
        runCount++;
	}


    
    void Update()
    {
        // On expiry, the loading window closes and the retry panel gets this object and the method
        // name Get_ServerState.
        if (timeout != 0 && pasttime > (30))
        {
            PANLoading.Instance.EnableWindow(false);
            PANEL_Retry.Instance.Retry(gameObject, "Get_ServerState", true);
            timeout = 0f;
            pasttime = 0f;
        }
        else if (timeout != 0 && pasttime < (30))
            pasttime += Time.smoothDeltaTime;
    }

    public string Get_Url(WEBURL eUrl)
    {
        // Out-of-range lookups return an empty string instead of throwing; e.g. value 5 with five
        // URLs loaded (indexes 0 to 4). Before the configuration arrives, every lookup is empty.
        if(urlList.Count < (int)eUrl+1 )
            return string.Empty;
        return urlList[(int)eUrl];        

    }

    /// <summary>
    /// Same lookup as Get_Url, callable without an Instance.
    /// </summary>
    public static string Get_UrlStatic(WEBURL eUrl)
    {
        if (urlList.Count < (int)eUrl + 1)
            return string.Empty;
        return urlList[(int)eUrl];        
    }


    public void Get_ServerState()
    {
        StopCoroutine("OnStateCallback");
        // A nonzero timeout with pasttime at zero starts a fresh thirty-second window for Update.
        timeout = gPTBuffer.connectionTimeout;
        pasttime = 0;
        StartCoroutine(OnStateCallback());
    }

    public delegate void DelegateReturn(Boolean bIsSuccess, String strReturn);
    public delegate void DelegateSetWWW(WWW www);

    /// <summary>
    /// FuncSetWWW receives the request object before the wait, so the caller gets it while it is
    /// still running. returnFunc then gets (true, text) or (false, error) and is called without a
    /// null check.
    /// </summary>
    public IEnumerator StartDownloadURL(String strFullPathURL, DelegateSetWWW FuncSetWWW, DelegateReturn returnFunc)
	{
		string url = strFullPathURL;
		Debug.Log(url);	
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		byte[] postData = null;
		WWW www = new WWW(url, postData, headers);

        if (FuncSetWWW != null)
		    FuncSetWWW(www);

		yield return www;

        Boolean bSuccess = false;

		if (www.error != null)
		{
			Debug.Log("OnStateCallback : www.error != null");
			Debug.Log(www.error);
            returnFunc(bSuccess, www.error);
		}
		else
		{
			Debug.Log(www.text);
            bSuccess = true;
            returnFunc(bSuccess, www.text);
		}
	}

    /// <summary>
    /// Passes the part of the JSON field jsonrtn0 before its first '|' to returnFunc.
    /// </summary>
    public IEnumerator GetFBkey_json(String strURL, DelegateReturn returnFunc)
    {
        string url = strURL;
        Debug.Log(url);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
        byte[] postData = null;
        WWW www = new WWW(url, postData, headers);
        yield return www;
        Boolean bSuccess = false;

        if (www.error != null)
        {
            Debug.Log(" OnStateCallback : www.error != null");
            Debug.Log(www.error);
            returnFunc(bSuccess, www.error);
        }
        else
        {
            // A parse failure or missing field throws inside this block, and the empty catch ends
            // the coroutine; in that case returnFunc does not get a result.
            try
            {
                bSuccess = true;
                JsonData jsonPlayer = JsonMapper.ToObject(www.text);
                Debug.Log("OnStateCallback : www.OK");
                Debug.Log(www.text);

                string result = www.text;
                Debug.Log(result);

                result = jsonPlayer["jsonrtn0"].ToString();

                string szMsg1 = string.Empty;
                string szMsg2 = string.Empty;
                szMsg1 = result.Replace("\n", string.Empty);
                szMsg2 = szMsg1.Replace("\r", string.Empty);

                string[] token = szMsg2.Split(new char[] { '|' });

                returnFunc(bSuccess, token[0]);

            }
            catch
            {

            }

        }
    }
    /// <summary>
    /// Extracts the text between "('" and "')" inside the body; e.g. a body of "cb('abc')" splits
    /// into "cb" and "abc" and passes on "abc".
    /// </summary>
    public IEnumerator AuthFB(String strURL, DelegateReturn returnFunc)
    {
        string url = strURL;
        Debug.Log(url);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
        byte[] postData = null;
        WWW www = new WWW(url, postData, headers);
        yield return www;
        Boolean bSuccess = false;

        if (www.error != null)
        {
            Debug.Log(" OnStateCallback : www.error != null");
            Debug.Log(www.error);
            returnFunc(bSuccess, www.error);
        }
        else
        {
            bSuccess = true;
            Debug.Log("OnStateCallback : www.OK");
            Debug.Log(www.text);

            string result = www.text;
            Debug.Log(result);

            string[] stringsplit1 = new string[] { "<body>", "</body>", "<BODY>", "</BODY>" };
            string[] token1 = result.Split(stringsplit1, StringSplitOptions.RemoveEmptyEntries);

            result = token1[1];

            string[] stringsplit2 = new string[] {"('", "')"};
            string[] token2 = result.Split(stringsplit2, StringSplitOptions.RemoveEmptyEntries);
            result = token2[1];

            returnFunc(bSuccess, result);
        }
    }


	public IEnumerator OnStateCallback()
	{
		serverSetStart = true;

        string url = string.Empty;
        // string.Format has no placeholders here; the URL is ConfigURL with a debug parameter
        // taken from ConnectionTarget.
        url = string.Format(gPTBuffer.ConfigURL + "?debug=" + gPTBuffer.ConnectionTarget);
        Debug.Log(url);
        LoginSocketProcess.Instance.Set_DebugMsg("ServerSet WWW url : " + url);
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		byte[] postData = null;
		WWW www = new WWW(url, postData, headers);
		
		yield return www;
		// The reply has arrived, so the Update timeout is disarmed whatever the outcome.
		timeout = 0f;
        pasttime = 0f;

		if (www.error != null)
		{
			Debug.Log("OnStateCallback : www.error != null");
			Debug.Log(www.error);
            LoginSocketProcess.Instance.Set_DebugMsg(www.error);
			getStateOK = 0;
		}
		else
		{
			Debug.Log("OnStateCallback : www.OK");
			Debug.Log(www.text);

            string result = www.text;
            Debug.Log(result);

            string[] stringsplit1 = new string[] {"<body>", "</body>", "<BODY>", "</BODY>"};
            string[] token1 = result.Split(stringsplit1, StringSplitOptions.RemoveEmptyEntries);

            if (token1.Length < 2)
            {
                getStateOK = 0;
                serverSetEnd = true;
                yield break;
            }

            result = token1[1];

            string szMsg1 = string.Empty;
            string szMsg2 = string.Empty;
            szMsg1 = result.Replace("\n", string.Empty);
            szMsg2 = szMsg1.Replace("\r", string.Empty);

            string[] token = szMsg2.Split(new char[] { '|' });


            int AppStateIndex = 0;
            int nCode = 100;
            if (token.Length != 0)
                nCode = token[0][0];
			if(nCode >= 48 && nCode <= 57 )
			{
                // AppStateIndex is 0, so this test passes whenever any token exists.
                if (token.Length > AppStateIndex)
                {
                    serverState = int.Parse(token[0]);
                    serverMsg = token[1];

                    // Clearing first makes a refetch replace the list instead of appending to it.
                    urlList.Clear();
                    for (int i = 2; i < token.Length; i++)
                        urlList.Add(token[i]);

                    getStateOK = 1;
				}
				else
				{
					Debug.Log("OnStateCallback : www.error");
					getStateOK = 0;

					Debug.Log("web error");	
				}
			}
			else
			{
				Debug.Log("OnStateCallback : www.error");
				getStateOK = 0;

				Debug.Log("web error");
			}
			
		}
		// The early exit above sets this flag itself before leaving.
		serverSetEnd = true;
	}
}
