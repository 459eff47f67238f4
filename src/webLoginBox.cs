using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class webLoginBox : MonoBehaviour
{
	public static webLoginBox	Instance;
	public bool						bStart;
	public bool						bEnd;
	public int						iResultCode;

	private float	timeout=0f;
	private float	pasttime=0f;

	void Awake ()
	{
		Instance = this;
	}

	void Update()
	{
		if (timeout != 0.0f && pasttime > 30.0f) {
			PANMsgBox.Instance.MessageBox (string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR));
			
			bStart = true;
			bEnd = true;
			iResultCode = 0;
			
			timeout = 0.0f;
			pasttime = 0.0f;
		}
		else if(timeout != 0.0f && pasttime < 30.0f)
		{
			pasttime += Time.smoothDeltaTime;
		}
	}

	public bool isDone()
	{
		if( bStart && bEnd )
			return true;
		
		return false;
	}
	
	public int GetResultCode()
	{
		return iResultCode;
	}

	public void Reset()
	{
		bStart = false;
		bEnd = false;

		timeout = 0.0f;
		pasttime = 0.0f;
	}

	public void ReqLoginBox(string pass)
	{
		#if UNITY_EDITOR
		#else
		if( Application.internetReachability == NetworkReachability.NotReachable)
		{
			PANEL_Retry.Instance.Retry( this.gameObject, "ReqLoginBox", true );
			return;
		}
		#endif

		timeout = gPTBuffer.connectionTimeout;
		StartCoroutine(OnLoginBox(pass));
	}

	public IEnumerator OnLoginBox(string pass)
	{
		bStart = true;

		string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_LOGINBOX) + "?uid={0}&upwd={1}",
		                           WWW.EscapeURL(gPTBuffer.szLoginID), WWW.EscapeURL(pass));

		Debug.Log (url.Split('?')[0]);
		
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		// The fields go in the POST body, not the address, so the password stays out of logs and caches.
		byte[] postData = System.Text.Encoding.UTF8.GetBytes(url.Split('?')[1]);
		WWW www = new WWW(url.Split('?')[0], postData, headers);
		yield return www;
		
		timeout = 0f;
		pasttime = 0f;
		if ( www.error != null)
		{
			Debug.Log ("OnLoginBox : www.error != null");
			Debug.Log (www.error);

			iResultCode = 0;
		}
		else
		{
			Debug.Log (www.text);
			
			string result = www.text;
			//<BODY>0|OK : 00000000000000101</BODY>
			//<BODY>0|KO : Incorrect Password. Please Retry.</BODY>
			Debug.Log (result);
			string[] stringsplit1 = new string[] { "<body>", "</body>", "<BODY>", "</BODY>" };
			string[] token1 = result.Split(stringsplit1, System.StringSplitOptions.RemoveEmptyEntries);
			result = token1.Length > 1 ? token1 [1] : string.Empty;

			string szMsg1 = string.Empty;
			string szMsg2 = string.Empty;
			szMsg1 = result.Replace("\n", string.Empty);
			szMsg2 = szMsg1.Replace ("\r", string.Empty);
			string[] token = szMsg2.Split('|');
			int rtnCode;
			if ( int.TryParse(token[0], out rtnCode) && rtnCode == 0)
			{
				iResultCode = 1;
			}
			else
			{
				iResultCode = 0;

			}
		}
		
		bEnd = true;
	}

}
