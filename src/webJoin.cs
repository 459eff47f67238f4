using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class webJoin : MonoBehaviour
{
	public static webJoin Instance;
	public bool			JoinStart;
	public bool			JoinEnd;
	public int			JoinOK;
	public int			JoinResult = -1;

	public float		timeout=0f;
	public float		pasttime=0f;
	
	void Awake ()
	{
		Instance = this;
	}
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
		if (timeout != 0.0f && pasttime > 30.0f) {
			PANMsgBox.Instance.Set_NetMsg( MSG_TYPE.LOGIN );
			PANMsgBox.Instance.MessageBox (string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR));
			timeout = 0.0f;
			pasttime = 0.0f;
		}
		else if(timeout != 0.0f && pasttime < 30.0f)
		{
			pasttime += Time.smoothDeltaTime;
		}
	}

	public void Req_Join(string id, string pass, string email)
	{
		#if UNITY_EDITOR
		#else
		if( Application.internetReachability == NetworkReachability.NotReachable)
		{
			PANEL_Retry.Instance.Retry( this.gameObject, "Req_Join", true );
			return;
		}
		#endif

		if( JoinStart == false && JoinEnd == false )
		{
			timeout = gPTBuffer.connectionTimeout;
			StartCoroutine(JoinCallback(id, pass, email, gPTBuffer.partnerID ));
		}
	}

	public IEnumerator JoinCallback( string id, string pass, string email, string pID )
	{
		JoinStart = true;

		string url = string.Format( webServerSet.Instance.Get_Url(WEBURL.REQ_REGISTER) + "?accName={0}&accpass={1}&accemail={2}&provideid={3}&gcode={4}",
		                           WWW.EscapeURL(id), WWW.EscapeURL(pass), WWW.EscapeURL(email), WWW.EscapeURL(pID), gPTBuffer.GetGameCode());
	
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
			Debug.Log (www.error);

			JoinOK = 0;
		}
		else
		{
			Debug.Log (www.text);

			string result = www.text; // 결과 문자열
			Debug.Log (result);
			string[] stringsplit1 = new string[] { "<body>", "</body>", "<BODY>", "</BODY>" };
			string[] token = result.Split(stringsplit1, System.StringSplitOptions.RemoveEmptyEntries);
			if(token.Length > 2)
			{
				string szMsg = token[1].Trim();
				int nCode = szMsg[0];
				if(nCode >= 48 && nCode <= 57)
				{
					JoinResult = int.Parse(szMsg);
					Debug.Log (szMsg);
					JoinOK = 1;
				}
				else
				{
					JoinOK = 0;
				}
			}
			else
			{
				JoinOK = 0;
				Debug.Log ("web error");
			}

		}
		
		JoinEnd = true;
	}
}
