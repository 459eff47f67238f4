using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Pooled picture request. actionMode is 0 free, -1 queued and 1 active. ACCESS_MODE is 0 for no
/// cache, 1 for a PNG on disk and 2 for the memory cache.
/// </summary>
public class stPictureReq
{
	public int actionMode = 0;		/// 0:사용하지않음. -1:대기, 1:사용중
	public int ACCESS_MODE = 0;		// 0:메모리X, 1:폴더, 2:메모리 	
	
	// 옵션정보
	public bool isRefresh = false;	
	public float delayCheck = 0f;		// 리다운로드 확인하기위하여.
	public bool isDownloading = false;
	
	public string name;
	public string wwwURL;
	public UITexture uTex = null;
	public float width = 0;
	public float height = 0;
	
	public bool isCompleted = false;	// 완료확인 이걸 체크하여 false일경우는 Req에서 재시도 한다
	public int errorCode = 0;			// 참조번호
	public int retryCount = 0;			// 재시도
}


public class FBPictureManager : MonoBehaviour
{
	// 인스턴스
	public static FBPictureManager Instance;
	
	// 레사이클 초기갯수
	private const int			recycleInit = 100;	
	
	// 동시에 처리할 요청 갯수
	private int					actionCount = 0;
	
	// 요청 갯수 확인
	private List<stPictureReq> 	reqKeep;
	private int 				keepCount = 0;	
	
	// 업데이트 틱커
	private float frameTick;
	
	void Awake()
	{
		
		Instance = this;
		
		keepCount = 0;
		
		actionCount = 0;
		
		reqKeep = new List<stPictureReq>();

		// 초기 n개 생성 
		for(int i=0 ; i < recycleInit ; i++)
		{
			stPictureReq req = new stPictureReq();

			req.actionMode = 0;
			
			reqKeep.Add(req);	
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		VelroNexCache.TexListReset();
	}
	
	/// <summary>
	/// 플래이 길이의 끝낸후 제로화 처리
	/// </summary>
	public void Reset()
	{		
		keepCount = 0;
		actionCount = 0;
		lock(reqKeep)
		{
			for( int i = 0; i < reqKeep.Count; i++ )
			{
				stPictureReq req = reqKeep[i];
				req.actionMode = 0;
			}
		}		
	}
	
	/// <summary>
	/// 해당 캐쉬 자원 지우기
	/// </summary>
	public void ReleaseMemCache(string name)
	{
		VelroNexCache.TexListDelete(name);
	}
	
	/// <summary>
	/// 효율적인 캐쉬지우기
	/// </summary>
	public void GabegeMemCache(float limitDelay)
	{
		VelroNexCache.GabegeDelete(limitDelay);		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(keepCount == 0)
			return;

		frameTick += Time.deltaTime;
		

		// Requests are polled every 0.1 s, which is also the step delayCheck counts down by.
		if( frameTick < 0.1f)
		{
			return;
		}
		
		frameTick = 0;


		lock(reqKeep)
		{
			for( int i = 0; i < reqKeep.Count; i++ )
			{
				stPictureReq req = reqKeep[i];
				
				if(req.actionMode > 0)
				{
					if(req.isCompleted)
					{
						
						req.actionMode = 0;
						
						if(keepCount > 0)
							keepCount--;
							
						
						if(actionCount > 0)
							actionCount--;
						
						// success ,,
						FacebookMain.Instance.DoneDownloadFBPicture( req.name , req.uTex );
						
						// 동시작업 체크후 대기 처리 넘기기 
						if(actionCount < 10)
						{
							for(int j=0 ; j < reqKeep.Count ; j++)
							{
								stPictureReq reqTemp = reqKeep[j];
								
								if(reqTemp.actionMode == -1)
								{
									reqTemp.actionMode = 1;
									actionCount++;
									break;
								}
							}
						}
					}
					else
					{
						// 리엑션 딜레이가 들어가 있다.
						if(req.delayCheck <= 0)
						{
							// 다운로드 시작.
							if(!req.isDownloading)
							{
								req.isDownloading = true;
								// isDownloading stops the next poll from starting a second
								// coroutine while the WWW is still running.
								StartCoroutine(reqProcess(req));
							}
						}
						else
						{
							req.delayCheck -= 0.1f;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 텍스쳐 이미지 로드
	/// </summary>
	public IEnumerator reqProcess(stPictureReq req)
	{		
		
		string szUrl = string.Empty;
        bool downloadSvr = true;
		UITexture Target = req.uTex;
		bool cacheCheck = true;
		
		// A refresh or ACCESS_MODE 0 skips the cache lookup and always downloads.
		if(req.isRefresh || req.ACCESS_MODE == 0)
		{
			//정보가 리프레쉬일경우는 일단 다시 반환해준다
			cacheCheck = false;
		}
		
		// 캐쉬를 먼저 체크해서 멀티에 이용한다
		// caceh check
		if(cacheCheck && Target != null)
		{
			if(req.ACCESS_MODE == 1)
			{
				// The disk cache file is persistentDataPath/name.png, the same path the download
				// step writes.
				szUrl = "file://" 
					 + Application.persistentDataPath 
					 + "/" 
					 + (req.name + ".png");
				
				WWW wPic = new WWW(szUrl);
	            yield return wPic;
				if(wPic.error == null)
				{
					Target.material = new Material(Shader.Find("Unlit/Transparent Colored"));
					Target.material.mainTexture = wPic.texture;
	                Target.enabled = true;
					Target.uvRect = new Rect(0.01f,0.01f,0.98f,0.98f);
					Target.width = (int)req.width;
					Target.height = (int)req.height;
					downloadSvr = false;
					req.errorCode = 0;
				}
				//캐쉬에 없는 경우는 여기서 처리가 되나 보네...
			}
			else if(req.ACCESS_MODE == 2)
			{
				//메모리에서 텍스쳐를 찾는다
				Texture tex = VelroNexCache.TexListFind(req.name);
										
				if(tex != null)
				{
					Target.material = new Material(Shader.Find("Unlit/Transparent Colored"));
					Target.material.mainTexture = tex;
	                Target.enabled = true;
					Target.uvRect = new Rect(0.01f,0.01f,0.98f,0.98f);
					Target.width = (int)req.width;
					Target.height = (int)req.height;
					downloadSvr = false;
					req.errorCode = 0;
				}
			}
		}

		
        // Request Cache Server if can't find cached version.
		if(downloadSvr)
		{
			szUrl = req.wwwURL;
			WWW wPic = new WWW(szUrl);
            yield return wPic;
            if (wPic.error == null)
            {
				Texture2D downTex = wPic.texture;
				if(Target != null)
				{
					Target.material = new Material(Shader.Find("Unlit/Transparent Colored"));
					if(downTex == null)
					{
						// If the request succeeds without a texture, the default avatar is shown
						// instead.
						Target.material.mainTexture = (Texture)Resources.Load("K_BASEAVT");
					}
					else
					{
						Target.material.mainTexture = downTex;
					}			
	                Target.enabled = true;
					Target.uvRect = new Rect(0.01f,0.01f,0.98f,0.98f);
					Target.width = (int)req.width;
					Target.height = (int)req.height;
				}
				
				if(downTex != null)
				{
					if(req.ACCESS_MODE == 1)
					{
						// Save PNG to local storage.
						// -------------------		
						FileStream file = new FileStream(Application.persistentDataPath 
														+ "/" + req.name + ".png"
									                    , FileMode.Create, FileAccess.Write);
						byte[] buf = downTex.EncodeToPNG();
						file.Write(buf, 0, buf.Length);
						file.Close();
						// --------------------
					}
					else if(req.ACCESS_MODE == 2)
					{
						// 메모리에 저장 합니다
						VelroNexCache.TexListAdd(req.name,  downTex);
					}
				}
				
				req.errorCode = 0;
            }
            else
            {	
				
				req.retryCount++;
				if(req.retryCount >= 5)
				{
					// Error 처리..
					// 이미지 로드 실패 이미지 설정
					if(Target!=null)
					{
						Target.material = new Material(Shader.Find("Unlit/Transparent Colored"));
						Target.material.mainTexture = (Texture)Resources.Load("K_BASEAVT");
						Target.enabled = true;
						Target.uvRect = new Rect(0.01f,0.01f,0.98f,0.98f);
						// On the final failure the size is set through width and
						// height as on the success paths.
						Target.width = (int)req.width;
						Target.height = (int)req.height;

					}
					
				}
				
				req.errorCode = 11;
				
				Debug.Log("Req Avatar Process ERROR : " + wPic.error);
				Debug.Log("    .......   source url : " + szUrl);
			}
        }
		
		req.isCompleted = true;
		
		// 재시도
		if(req.errorCode != 0)
		{
			if(req.retryCount < 5)
			{
				req.isCompleted = false;
				
				// 딜레이 넣고 재시도 한다 
				// 딜레이 할수록 딜레이를 준다...
				req.delayCheck = req.retryCount;
			}
		}
		
		// 다운로드 플래그 해제
		req.isDownloading = false;
		
	}
	
	/// <summary>
	/// 빈 요청 체크 하기
	/// </summary>
	private stPictureReq GetEmptyReq()
	{
		lock(reqKeep)
		{
			for( int i = 0; i < reqKeep.Count; i++ )
			{
				stPictureReq req = reqKeep[i];
				if(req.actionMode == 0)
				{
					return req;
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// 작업 체크
	/// </summary>
	private bool isThereAction()
	{
		lock(reqKeep)
		{
			for( int i = 0; i < reqKeep.Count; i++ )
			{
				stPictureReq req = reqKeep[i];
				if(req.actionMode == 1)
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// 요청 하기
	/// </summary>
	/// <param name="access">0:메모리X 1:폴더, 2:메모리</param>
	public void reqPicture(int access, bool bRefresh, string name, string url, UITexture uTex, float width, float height)
	{		
		stPictureReq req = GetEmptyReq();
		if(req == null)
		{
			//처리할 수 있는것이 없으면
			req = new stPictureReq();

			req.actionMode = 0;
			
			lock(reqKeep)
			{	
				reqKeep.Add(req);
			}
		}
		
		
		req.ACCESS_MODE 	= access;
		req.isRefresh		= bRefresh;	
		req.delayCheck		= -1;	
		req.isDownloading	= false;
		req.name 			= name;
		req.wwwURL 			= url;
		req.uTex 			= uTex;
		req.width 			= width;
		req.height 			= height;
		
		req.isCompleted		= false;
		req.errorCode		= 0;
		req.retryCount		= 0;
		
		// Requests beyond 10 active ones wait with actionMode -1 until Update promotes them.
		if(actionCount < 10)
		{
			actionCount++;
			req.actionMode = 1;
		}
		else
		{
			// 다른 req 사용자가 끝나면 작업한다
			req.actionMode = -1;
		}
		
		keepCount++;
		
	}
	
}
