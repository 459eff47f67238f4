/*
 * Sends a card payment request to one of two web endpoints and reports the server's numeric reply
 * through polled getters. ReqPPCardPay resets the result to -100, marks the request as checking
 * and starts the coroutine. Update applies a ten-second timeout while checking, which also returns
 * the result to -100. When the reply arrives, the coroutine stores the integer before the first
 * '|' in the body, or -1 on a transport error, and then clears the checking flag that callers
 * watch through isChecking.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class webPPCard : MonoBehaviour {
    public static webPPCard Instance;
   
    private bool bChecking;

    private float checkTimeTick;
    
    private int nResultCode;

	private void Awake () {
        Instance = this;

        bChecking = false;
        // -100 marks no result; reset and timeout both return to it.
        nResultCode = -100;
	}

	private void Start () {
	
	}
	
	private void Update () {
        if (bChecking == false)
           return;

        checkTimeTick += Time.deltaTime;
        if (checkTimeTick > 10f)
        {
            //타임아웃 - ok관련 값만 초기화. web서버가 그대로라면 또 업데이트 들어옴.
            this.ResetCoroutine(); 
            nResultCode = -100;
        }
	}

    void ResetCoroutine()
    {
        bChecking = false;
        checkTimeTick = 0f;
        nResultCode = -100;
        StopCoroutine("OnSendPPCardCallback");
    }

    public void ReqPPCardPay(String szType,String szID, String szSerial, String szCode)
    {
        this.ResetCoroutine();

        // Set here, not in the coroutine, so isChecking reports true from the moment of the call.
        bChecking = true;
        this.StartCoroutine(OnSendPPCardCallback(szType,szID, szSerial, szCode));
    }

    public IEnumerator OnSendPPCardCallback(String szType,string szID, string szSerial,string szCode)
    {
        String url;

		// An empty card type selects the endpoint without a type parameter; any other value goes
		// to the other endpoint as napCardType.
		if (szType.Length == 0)
           url = string.Format (webServerSet.Instance.Get_Url(WEBURL.REQ_PPCARD_MULTI)+"?napId={0}&napSerial={1}&napCardCode={2}", WWW.EscapeURL(szID), WWW.EscapeURL(szSerial), WWW.EscapeURL(szCode));
        else
           url = string.Format (webServerSet.Instance.Get_Url(WEBURL.REQ_PPCARD_PUBLIC)+"?napId={0}&napCardType={1}&napSerial={2}&napCardCode={3}", WWW.EscapeURL(szID), WWW.EscapeURL(szType), WWW.EscapeURL(szSerial), WWW.EscapeURL(szCode));
		// Only the part before '?' is logged, which keeps the ID, serial and card code out of the
		// log.
		Debug.Log (url.Split('?')[0]);

		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		byte[] postData = null;
		WWW www = new WWW(url, postData, headers);

		yield return www;
		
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
            string[] token1 = result.Split(stringsplit1, StringSplitOptions.RemoveEmptyEntries);

            // The split drops the tags and the empty pieces around them, so index 1 holds the body
            // content.
            result = token1[1];

            string szMsg1 = string.Empty;
            string szMsg2 = string.Empty;
            
            szMsg1 = result.Replace("\n", string.Empty);
            szMsg2 = szMsg1.Replace("\r", string.Empty);

            string[] token = szMsg2.Split(new char[] { '|' });
            // E.g. a body of "0|extra" stores 0.
            nResultCode = int.Parse(token[0]);
        }
        bChecking = false;
    }
	

    public int GetResultCode()
    {
        return nResultCode;
    }

    //test시 결과코드 강제변경.
    public void SetResultCode(int iCode)
    {
        nResultCode = iCode;
    }

    public bool isChecking()
    {
        return bChecking;
    }
	
}
