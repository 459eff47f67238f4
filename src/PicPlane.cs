using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PicPlane : MonoBehaviour
{
	public static PicPlane Instance;
	
	public UITexture mapObject;

	void Awake()
	{
		Instance = this;
	}
	
	void Start()
	{

	}
	
	public void SetTexImage(string path)
	{
		// The load runs as a coroutine, so the texture appears some frames later, or never if the
		// request fails.
		StartCoroutine(wwwTexImage(path));
	}
	
	private IEnumerator wwwTexImage(string path)
	{
		// Dictionary를 생성
		Dictionary<string, string> headers = new Dictionary<string, string>();
		// Dictionary로 UserAgent를 셋팅
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		// WWW로 데이터를 받을 때 보내줄 데이터로, POST방식으로 넘길 값이 있으면 사용
		byte[] postData = null;
		
		WWW www = new WWW(path, postData, headers);
		yield return www;
		
		// On error the texture and color are left as they were and only a log line is written.
		if (www.error != null)
		{
			Debug.Log("wwwTexImage Load ERROR : path = " + path);
			Debug.Log(www.error);
		}
		else
		{
			if (mapObject != null)
			{
				mapObject.material.mainTexture = www.texture;
				// The tint is set to opaque white only after a good load, so a texture hidden
				// beforehand shows up only then.
				mapObject.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
		}
	}
	
	public void FileDownload()
	{
		string _strServer = string.Format("http://test.example/_upload/avatar_img/mobile/b/B0000009.png");
		StartCoroutine(FileDownloadProcess(_strServer));
	}
	
	public IEnumerator FileDownloadProcess(string url)
	{
		// Dictionary를 생성
		Dictionary<string, string> headers = new Dictionary<string, string>();
		// Dictionary로 UserAgent를 셋팅
		headers.Add("User-Agent", "UnityPlayer/4.6.3f1 (http://unity3d.com)");
		// WWW로 데이터를 받을 때 보내줄 데이터로, POST방식으로 넘길 값이 있으면 사용
		byte[] postData = null;
		WWW www = new WWW(url, postData, headers);
		yield return www;
		
		if (www.error != null)
		{
			Debug.Log("FileDownloadProcess Load ERROR : path = " + url);
			Debug.Log(www.error);
		}
		else
		{
			if (mapObject != null)
			{
				// Unlike wwwTexImage, this one does not reset the texture color.
				mapObject.material.mainTexture = www.texture;
			}
		}
	}
	
}
