/*
 * Downloads a signup SMS text from a web endpoint and stores it in gPTBuffer.SMS_for_Signup.
 * bStart, bEnd and getCheckOK are the polled status. Get_SMSMessage arms the timeout and starts
 * the coroutine. Update then adds to pasttime while timeout is nonzero, and clears both once
 * thirty seconds have passed. The coroutine clears them as soon as the reply arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class webSMSSignup : MonoBehaviour {

    public static webSMSSignup Instance;
    public bool bStart;
    public bool bEnd;
    public int getCheckOK;

    public float timeout;
    public float pasttime;

	// Use this for initialization
	void Awake () 
    {
        Instance = this;
	}

    void Update()
    {
        // timeout acts only as an on/off switch with a fixed 30-second limit. Expiry clears the
        // counters but does not set bEnd or getCheckOK.
        if (timeout != 0 && pasttime > (30))
        {
            timeout = 0f;
            pasttime = 0f;
        }
        else if (timeout != 0 && pasttime < (30))
            pasttime += Time.smoothDeltaTime;
    }
	
    public void Get_SMSMessage()
    {
        // If connectionTimeout is 0, the timing in Update never runs.
        timeout = gPTBuffer.connectionTimeout;
        StartCoroutine(OnSMSMessageCallback());
    }

    public IEnumerator OnSMSMessageCallback()
    {
        bStart = true;

        string url = webServerSet.Instance.Get_Url(WEBURL.REQ_SMS_SIGNUP);
        LoginSocketProcess.Instance.Set_DebugMsg("get SMSMessage");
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
            Debug.Log("OnSMSMessageCallback : www.error != null");
            LoginSocketProcess.Instance.Set_DebugMsg("get SMSMessage err : " + www.error);
            Debug.Log(www.error);   
            getCheckOK = 0;
        }
        else
        {
            Debug.Log(www.text);

            string result = www.text;
            Debug.Log(result);

            string[] stringsplit1 = new string[] {"<body>", "</body>", "<BODY>", "</BODY>"};
            string[] token1 = result.Split(stringsplit1, StringSplitOptions.RemoveEmptyEntries);

            // The early exit skips the final assignment, so bEnd is set here too.
            if (token1.Length < 2)
            {
                getCheckOK = 0;
                bEnd = true;
                yield break;
            }

            result = token1[1];

            string szMsg1 = string.Empty;
            string szMsg2 = string.Empty;
            szMsg1 = result.Replace("\n", string.Empty);
            szMsg2 = szMsg1.Replace("\r", string.Empty);

            string[] token = szMsg2.Split(new char[] { '|' });

            // The first piece gets the prefix "#D:" and each later piece gets "#B:", e.g. "A|B|C"
            // becomes "#D:A#B:B#B:C". Writing index 0 with '=' discards any earlier text.
            for(int i = 0; i < token.Length; ++i)
            {
                if (i == 0)
                    gPTBuffer.SMS_for_Signup = "#D:" + token[i];
                else
                    gPTBuffer.SMS_for_Signup += "#B:" + token[i];
            }

            getCheckOK = 1; 
        }
        bEnd = true;
    }

}
