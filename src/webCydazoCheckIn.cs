/*
 * Checks an account ID and password against a web endpoint and reports the outcome through polled
 * getters, not callbacks. Login clears earlier state and starts the request coroutine, which sets
 * bLoginChecking while the request is in flight. Update counts time only while that flag is set,
 * and forces a result of -1 after ten seconds. The coroutine reads the body text and stores its
 * first '|' field plus one as the result code, so 0 still means no answer yet.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class webCydazoCheckIn : MonoBehaviour {

    public static webCydazoCheckIn Instance;
   
    private bool bLoginChecking;

    private float checkTimeTick;
    
    private int nResultCode;
    private String szReturnNickName;
	private void Awake () {
        Instance = this;

        bLoginChecking = false;

        nResultCode = 0;
        szReturnNickName = String.Empty;
	}

	private void Start () {
	
	}
	
	private void Update () {
        if (bLoginChecking == false)
           return;

        checkTimeTick += Time.deltaTime;
        // checkTimeTick returns to zero only in ResetCoroutine, so the ten seconds count from the
        // last Login call.
        if (checkTimeTick > 10f)
        {
            //타임아웃 - ok관련 값만 초기화. web서버가 그대로라면 또 업데이트 들어옴.
            this.ResetCoroutine();
            // Assigned after the reset because ResetCoroutine sets nResultCode to 0, which would
            // read as still pending.
            nResultCode = -1; //timeout
        }
	}

    void ResetCoroutine()
    {
        bLoginChecking = false;
        checkTimeTick = 0f;

       
        nResultCode = 0;
        szReturnNickName = String.Empty;
        StopCoroutine("CydazoCheckInCallback");
    }

    public void Login(String ID, String pwd)
    {
        this.ResetCoroutine();

        this.StartCoroutine(CydazoCheckInCallback(ID, pwd));
    }

    public IEnumerator CydazoCheckInCallback(string ID, string pwd)
    {
        string webURL = webServerSet.Instance.Get_Url(WEBURL.REQ_ACCOUNT_CHECK);
        // Both values are escaped, so characters such as '&' or '=' cannot break the query string.
        string url = string.Format (webURL + "?userid={0}&passwd={1}", WWW.EscapeURL(ID), WWW.EscapeURL(pwd));

		bLoginChecking = true;
		Debug.Log(webURL);
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		byte[] postData = null;
		WWW www = new WWW(url, postData, headers);

		yield return www;
		
		bLoginChecking = false;

        if (www.error != null)
        {
			Debug.Log (www.error);	
            nResultCode = -1;
        }
        else
        {
            string result = www.text;
            Debug.Log(result);

            string[] stringsplit1 = new string[] {"<body>", "</body>", "<BODY>", "</BODY>"};
            // Splitting on the tag spellings and dropping empty pieces leaves the body content at
            // index 1, e.g. "<html><body>0|Nick</body></html>" gives ["<html>", "0|Nick",
            // "</html>"].
            string[] token1 = result.Split(stringsplit1, StringSplitOptions.RemoveEmptyEntries);

            if (token1.Length < 2)
            {
                nResultCode = -1;
                yield break;
            }

            result = token1[1];

            string szMsg1 = string.Empty;
            string szMsg2 = string.Empty;
            szMsg1 = result.Replace("\n", string.Empty);
            szMsg2 = szMsg1.Replace("\r", string.Empty);

            string[] token = szMsg2.Split(new char[] { '|' });
            int nCode;
            if (!int.TryParse(token[0], out nCode))
            {
                nResultCode = -1;
                yield break;
            }
            // Adding one keeps 0 for an unanswered request; e.g. server code 0 is stored as 1, the
            // only value for which the nickname field is read.
            nResultCode = nCode+1;

            //리턴받은 닉네임
            if (nResultCode == 1)
                szReturnNickName = token[1];
        }
    }
	

    /// <summary>
    /// Returns 0 while pending, -1 on transport error, timeout or an unreadable reply, and
    /// otherwise the server code plus one.
    /// </summary>
    public int GetResultCode()
    {
        return nResultCode;
    }

    //test시 결과코드 강제변경.
    public void SetResultCode(int iCode)
    {
        nResultCode = iCode;
    }
     
    public String GetCydazoNickName()
    {
        return szReturnNickName;
    }
}
