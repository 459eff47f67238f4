/*
 * Sends a password change to the web server as a form POST from a coroutine and lets callers poll
 * its progress. Req_ChangePwd starts ChanPwdCallback, which raises ChanPwdStart, waits for the
 * response, fills ChanPwdOK and ChanPwdResult, and raises ChanPwdEnd last.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


public class webPwd : MonoBehaviour
{
    public bool onPwdStart;
    ///////////////////////////////// onPwd
    public bool onPwdEnd;
    public int getJoinOK;

    public bool ChanPwdStart;
    ///////////////////////////////// change pw
    public bool ChanPwdEnd;
    public int ChanPwdOK;
    public int ChanPwdResult = -1;

    public bool FindPwdStart;
    ///////////////////////////////// find pw
    public bool FindPwdEnd;
    public int FindPwdOK;
    public int FindPwdResult = -1;

    public void Req_ChangePwd(string pwdnow, string pwdnew)
    {
        StartCoroutine(ChanPwdCallback(pwdnow, pwdnew));
    }

    public IEnumerator ChanPwdCallback(string pwdnow, string pwdnew)
    {
        ChanPwdStart = true;

        // The query is added to the URL and then split back off on '?', so the base URL from
        // Get_Url must not contain a '?' of its own.
        string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_CHANGE_PASS) + "?newaccpass={0}&nowaccpass={1}", WWW.EscapeURL(pwdnew), WWW.EscapeURL(pwdnow));
        Debug.Log(url.Split('?')[0]);

        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
        // The fields go in the POST body, not the address, so the password stays out of logs and caches.
        byte[] postData = System.Text.Encoding.UTF8.GetBytes(url.Split('?')[1]);

        WWW www = new WWW(url.Split('?')[0], postData, headers);
        yield return www;

        if (www.error != null)
        {
            Debug.Log(www.error);
            ChanPwdOK = 0;
        }
        else
        {
            Debug.Log(www.text);

            string result = www.text;
            Debug.Log(result);

            string[] stringsplit1 = new string[] { "<body>", "</body>", "<BODY>", "</BODY>" };
            // RemoveEmptyEntries drops empty pieces, so "<html><body>3</body></html>" gives
            // "<html>", "3" and "</html>", and token[1] is the body text.
            string[] token = result.Split(stringsplit1, StringSplitOptions.RemoveEmptyEntries);

            if (token.Length > 2)
            {
                string szMsg = token[1].Trim();
                // ChanPwdResult holds the server's own code, while ChanPwdOK = 1 only means a body
                // was read; the body must be a plain integer for int.Parse.
                ChanPwdResult = int.Parse(szMsg);
                Debug.Log(szMsg);

                ChanPwdOK = 1;
            }
            else
            {
                ChanPwdOK = 0;
                Debug.Log("web error");
            }

        }
        // Raised after the OK and result fields are written, so a caller waiting on ChanPwdEnd
        // reads their final values.
        ChanPwdEnd = true;
    }

}
