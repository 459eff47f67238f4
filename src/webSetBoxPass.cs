/*
 * Posts the box password for the logged-in user and reports the outcome through flags that callers
 * poll with isDone and GetResultCode. ReqSetPassword arms the timeout and starts OnSetBoxPassWord.
 * While the request is pending, Update counts elapsed time, and after 30 seconds it shows a
 * connection error and marks the request finished with result 0. Reset must be called before the
 * next request, because the flags stay set.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class webSetBoxPass : MonoBehaviour {

    public static webSetBoxPass Instance;
    public bool bStart;
    public bool bEnd;
    public int iResultCode;
    //timeout
    private float timeout;
    private float pasttime;
	private void Awake () 
    {
        Instance = this;
	}

    void Update()
    {
        // After the timeout fires, the coroutine keeps running, so a late response still
        // overwrites iResultCode and sets bEnd again.
        if (timeout != 0 && pasttime > (30))
        {
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR));
            bStart = true;
            bEnd = true;
            iResultCode = 0;

            timeout = 0f;
            pasttime = 0f;
        }
        else if (timeout != 0 && pasttime < (30))
            pasttime += Time.smoothDeltaTime;
    }

    public bool isDone()
    {
        if (bStart == true && bEnd == true)
            return true;
        else
            return false;
    }

    public int GetResultCode()
    {
        return iResultCode;
    }

    public void Reset()
    {
        // iResultCode is left unchanged, so GetResultCode returns the previous result until the
        // next request ends.
        bStart = false;
        bEnd = false;
        timeout = 0f;
        pasttime = 0f;
    }

    public void ReqSetPassword(string pass)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            //메시지 창 대신 retry 창을 보여준다.
            PANEL_Retry.Instance.Retry(gameObject, "ReqSetPassword", true);
            return;
        }

        // If connectionTimeout is 0, the watchdog in Update never starts and the request has no
        // time limit.
        timeout = gPTBuffer.connectionTimeout;
        StartCoroutine(OnSetBoxPassWord(pass));
    }

    public IEnumerator OnSetBoxPassWord(string pass)
    {
        bStart = true;

        string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_SETBOXPASS) + "?uid={0}&upwd={1}", WWW.EscapeURL(gPTBuffer.szLoginID), WWW.EscapeURL(pass));
        Debug.Log(url.Split('?')[0]);    
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
        // The fields go in the POST body, not the address, so the password stays out of logs and caches.
        byte[] postData = System.Text.Encoding.UTF8.GetBytes(url.Split('?')[1]);
        WWW www = new WWW(url.Split('?')[0], postData, headers);

        yield return www;
        
        // Clearing these as soon as the response arrives stops Update from showing the timeout
        // error afterward.
        timeout = 0f;
        pasttime = 0f;
        
        if (www.error != null)
        {
            Debug.Log("OnSetBoxPassWord : www.error != null");
            Debug.Log(www.error);   
            iResultCode = 0;
        }
        else
        {
            Debug.Log(www.text);

            string result = www.text;
            Debug.Log(result);

            string[] stringsplit1 = new string[] {"<body>", "</body>", "<BODY>", "</BODY>"};
            string[] token1 = result.Split(stringsplit1, StringSplitOptions.RemoveEmptyEntries);

            result = token1.Length > 1 ? token1[1] : string.Empty;

            string szMsg1 = string.Empty;
            string szMsg2 = string.Empty;
            szMsg1 = result.Replace("\n", string.Empty);
            szMsg2 = szMsg1.Replace("\r", string.Empty);

            string[] token = szMsg2.Split(new char[] { '|' });

            int rtnCode;
            // A first field of 0 means success and is mapped to 1. For
            // "<html><body>0|done</body></html>" the code is 0 and iResultCode becomes 1. An empty
            // or non-numeric field gives -1, which maps to 0.
            if (!int.TryParse(token[0], out rtnCode))
                rtnCode = -1;
            if (rtnCode == 0)
                iResultCode = 1;
            else
                iResultCode = 0;
        }
        bEnd = true;
    }

}
