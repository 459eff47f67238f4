using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System.IO;

/// <summary>
/// Fetches the player's Facebook profile picture after login, uploads it to the game server only
/// when it differs from the stored copy, and always ends by calling LoadMainHomeScene on every
/// path.
/// </summary>
public class FBPhotoUploader : MonoBehaviour
{
	static public FBPhotoUploader	Instance;

	static public string			szFACEBOOKID = string.Empty;

	static public bool				bFacebookId = false;
	static public bool				bIsDefaultPhoto = false;

	private WWW						WWWFBPhoto;
	private WWW						WWWFBPhotoFromDevice;
	private WWW						WWWFBTempPhoto;

	/// <summary>
	/// Placeholder names; StartProcess replaces both with login-ID-based names before any file is
	/// read or written.
	/// </summary>
	private string					szSavePhotoFileName = "MyFacebookPhoto.png";
	private string					szTempFileName = "TempFBPhoto.png";

	private string					szFBPhotoBaseURL = "https://graph.facebook.com/@userid/picture?type=large";

												// for web only
	private string					szPrefKeyName = "FBPHOTOKEY";
	/// <summary>
	/// Only the first 1000 PNG bytes go into the web-player key, so a change after that point goes
	/// undetected.
	/// </summary>
	private int						nPrefKeyCnt = 1000;

	public UILabel					ulDebug;

	public UITexture				utFBDownload;
	public UITexture				utFBSaved;
	public UITexture				utFBTemp;

	private List<string>			lDebugMsgList = new List<string>();

	////////////////////////////////////////////////////////////////
	void Awake ()
	{
		Instance = this;
	}

	////////////////////////////////////////////////////////////////
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	private void	Reset_Data ()
	{
		WWWFBPhoto = null;
		WWWFBPhotoFromDevice = null;
		WWWFBTempPhoto = null;
	}

	private void	LoadMainHomeScene ()
	{
		WWWFBPhoto = null;
		WWWFBPhotoFromDevice = null;
		WWWFBTempPhoto = null;

		// On mobile off a LAN, and only until the player has been asked once, a download
		// confirmation is shown instead of entering the home scene.
		if( gPTBuffer.isPlatformMobile () == true )
		{
			// 3G 네트워크 상황이라면 일단 다운로드 하지 않고.. 제스츄어 터치를 체크..
			if( Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork &&
				Config.getInt( CONFIGIDX.OPTION_3GPHOTODOWN_CONFIRM ) == 0 )
			{
				PANLoading.Instance.EnableWindow( false );

				// The flag is set before the prompt so later logins never ask again, whatever the
				// answer.
				Config.setInt( CONFIGIDX.OPTION_3GPHOTODOWN_CONFIRM, 1 );

				PANEL_QAWithPointer.Instance.ShowMessage( LTEXTMSG.get( LTEXTMSGIDX.ALL_3GPHOTO_DOWN_PERMIT ),
														  AvtDownloader.Instance.gameObject, "Set_3GPhotoDownload" );
			}
			else
			{
				gPTBuffer.SceneMainHome ();
			}
		}
		else
		{
			gPTBuffer.SceneMainHome ();
		}
	}

	private void	Set_Debug ( string szMsg )
	{
	}

	public bool isFacebookId ()
	{
		return bFacebookId;
	}

	public void StartProcess ()
	{
		// Account type 1 with a non-empty Facebook ID is the only case that downloads a photo;
		// everything else goes straight to the home scene.
		if( gPTBuffer.INFO_CONNECT.stNOTICEINFO.nACCOUNTTYPE != 1 ||
			gPTBuffer.INFO_CONNECT.stNOTICEINFO.szFACEBOOKID.Length == 0 )
		{
			Set_Debug ( "It's not facebook account" );

			Set_Debug ( "ID : " + gPTBuffer.szLoginID + ", ACCOUNT TYPE : " + gPTBuffer.INFO_CONNECT.stNOTICEINFO.nACCOUNTTYPE );

			Reset_Data ();

			bFacebookId = false;
			szFACEBOOKID = string.Empty;

			LoadMainHomeScene ();
		}
		else
		{
			// Per-login file names keep photos of different accounts on one device apart.
			szSavePhotoFileName = gPTBuffer.szLoginID + ".png";
			szTempFileName = gPTBuffer.szLoginID + "Temp.png";

			bFacebookId = true;
			szFACEBOOKID = gPTBuffer.INFO_CONNECT.stNOTICEINFO.szFACEBOOKID;

			StartCoroutine ( DownloadFBPhoto () );
		}
	}

	public void	SmartPhoneProcess1 ()
	{
		Texture2D			texFBPhoto = WWWFBPhoto.texture;
		// An 8x8 texture is taken as Facebook's placeholder for users without a photo; it is
		// neither saved nor uploaded.
		if( texFBPhoto.width == 8 && texFBPhoto.height == 8 )
		{
			// 페이스북에서 사진을 셋팅하지 못한 유저
			Set_Debug ( "The user facebook photo is not set( default profile )" );

			bIsDefaultPhoto = true;

			LoadMainHomeScene ();
		}
		else
		{
			// 로그인을 진행하면 항상 페이스 북 사진을 다운로드 한다.
			// 단말에 임시로 저장했다가 File Reff 방식으로 읽기 한다.
			// iPhone은 .png를 저장할 수 없기 때문에 반드시 Application.persistentDataPath 을 사용해야 한다.
			byte[] bytes = texFBPhoto.EncodeToPNG ();
			// The download is written to the temp file and read back later, so both compared
			// images pass through the same file-load path.
			File.WriteAllBytes ( Application.persistentDataPath + "/" + szTempFileName, bytes );

			StartCoroutine ( LoadFBPhotoFromDevice () );
		}
	}

	public void	SmartPhoneProcess2 ()
	{
		StartCoroutine ( LoadFBTempPhotoFromDevice () );
	}

	public void	SmartPhoneProcess3 ()
	{
		// A load error means no saved photo exists yet, so the download is saved and uploaded
		// without comparing.
		if( WWWFBPhotoFromDevice.error != null )
		{
			Set_Debug ( "Does not exist saved FBPhoto file" );

			// 디바이스에 저장된 사진이 아예 없으니까( 처음 로그인 할때만 발생 )
			// 무조건 다운로드 받은 파일을 저장하고 업로드 한다.
			byte[] bytes = WWWFBPhoto.texture.EncodeToPNG ();
			File.WriteAllBytes ( Application.persistentDataPath + "/" + szSavePhotoFileName, bytes );

			StartCoroutine ( UploadPhotoToWeb ( bytes ) );
		}
		else
		{
			Set_Debug ( "start compare between fbphoto and saved photo" );

			// 기존에 저장된 사진이 있을때는 비교를 한다.

			// 비교처리를 한다.
			byte[]				byteOld = WWWFBPhotoFromDevice.texture.EncodeToPNG();
			byte[]				byteTemp = WWWFBTempPhoto.texture.EncodeToPNG();
			
			bool				bExactlySame = true;

			long				count;

			// 짧은 쪽의 길이만큼 비교한다.
			count = byteTemp.Length;
			if ( byteTemp.Length > byteOld.Length )
				count = byteOld.Length;

			int		i;
			for ( i = 0; i < count; ++i )
			{
				if( byteTemp[i] != byteOld[i] )
				{
					Set_Debug ( "Exist defference two photos" );
					bExactlySame = false;
					break;
				}
			}

			if ( bExactlySame == false )
			{
				// The temp bytes become the new saved photo, so the next login compares against
				// what was just uploaded.
				File.WriteAllBytes ( Application.persistentDataPath + "/" + szSavePhotoFileName, byteTemp );
				StartCoroutine ( UploadPhotoToWeb ( byteTemp ) );
			} else
			{
				Set_Debug ( "two photos exactly same!!" );

				LoadMainHomeScene ();
			}
		}
	}

	public void	WebPlayerProcess1 ()
	{
		Texture2D			texFBPhoto = WWWFBPhoto.texture;
		if( texFBPhoto.width == 8 && texFBPhoto.height == 8 )
		{
			// 페이스북에서 사진을 셋팅하지 못한 유저
			Set_Debug ( "The user facebook photo is not set( default profile )" );

			bIsDefaultPhoto = true;

			LoadMainHomeScene ();
			return;
		}

		// Web에서는 텍스쳐 리드만 가능하다.
		// 그래서 PNG에 대한 byte array를 String으로 변환해서 저장해 놓고, 이 값으로 비교 한다.

		string				szTempValue = PlayerPrefs.GetString ( szPrefKeyName, string.Empty );

		// An empty preference string means no photo has been recorded on this web client yet.
		if ( szTempValue.Length == 0 )
		{
			Set_Debug ( "Does not exist saved FBPhoto string key" );
			// 처음 유저인 경우
			// 데이터를 셋팅하고, 서버에 사진을 저장하도록 호출한다.

			string				szTemp = string.Empty;
			byte[]				bytes = texFBPhoto.EncodeToPNG ();
			for ( int i = 0; i < nPrefKeyCnt; ++i )
			{
				if ( i == bytes.Length )
					break;

				// Bytes are appended as decimal text with no separator, e.g. {1, 23} and {12, 3}
				// both give "123", so different byte sequences can produce the same key.
				szTemp += bytes[i];
			}

			PlayerPrefs.SetString ( szPrefKeyName, szTemp );

			StartCoroutine ( UploadPhotoToWeb ( bytes ) );
		}
		else
		{
			Set_Debug ( "start compare between fbphoto and saved photo key string" );

			// 이미 있는 경우에는 다른지를 체크한 다음 다르면 
			string				szTemp = string.Empty;
			byte[]				bytes = texFBPhoto.EncodeToPNG ();
			for ( int i = 0; i < nPrefKeyCnt; ++i )
			{
				if ( i == bytes.Length )
					break;

				szTemp += bytes[i];
			}

			bool				bExactlySame = true;

			int					count;

			// 짧은 쪽의 문자길이만큼 비교한다.
			count = szTempValue.Length;
			// Both strings are cut to the shorter length, so a key that is a prefix of the other
			// compares as the same.
			if ( count > szTemp.Length )
				count = szTemp.Length;


			// TempValue (이전에 서버에 저장된 문자열)
			// szTemp    (방금 다운로드 받은 문자열)
			for ( int k = 0; k < count; ++k )
			{
				if( szTemp[k] != szTempValue[k] )
				{
					Set_Debug ( "Exist defference two photos" );
					bExactlySame = false;
					break;
				}
			}

			if ( bExactlySame == false )
			{
				// 차이가 발생해서 서버에 사진을 업로드 해야하는 경우
				// 페이스 북 사진이 바뀌었으니까, 디바이스 내 PlayerPros도 동기화 시킨다.
				PlayerPrefs.SetString ( szPrefKeyName, szTemp );

				StartCoroutine ( UploadPhotoToWeb ( bytes ) );
			}
			else
			{
				Set_Debug ( "two photos exactly same!!" );

				LoadMainHomeScene ();
			}
		}
	}


	/////////////////////////////////////
	public IEnumerator 	DownloadFBPhoto ()
	{
		// The Facebook ID is put into the Graph picture URL as is.
		string		url = szFBPhotoBaseURL.Replace( "@userid", szFACEBOOKID );

		Set_Debug ( "Start Download FBPhoto : " + url );

		Debug.Log ( url );
		WWWFBPhoto = new WWW ( url );

		yield return WWWFBPhoto;

		// A download failure skips the photo step entirely and still enters the home scene.
		if ( WWWFBPhoto.error != null )
		{
			Debug.Log ( WWWFBPhoto.error );
			
			Reset_Data ();
			LoadMainHomeScene ();
		}
		else
		{
			if ( gPTBuffer.isPlatformMobile () )
			{
				SmartPhoneProcess1 ();
			}
			else
			{
				WebPlayerProcess1 ();
			}
		}
	}

	/////////////////////////////////////
	public IEnumerator 	LoadFBPhotoFromDevice ()
	{
		string			szUrl = "file://" + Application.persistentDataPath + "/" + szSavePhotoFileName;

		// 단말에 저장된 사진을 포함한 페이스 북 사진이 같은지를 판별한다( PNG 비교 )
		Set_Debug ( "Start load Device FBPhoto : " + szUrl );

		Debug.Log ( szUrl );
		WWWFBPhotoFromDevice = new WWW ( szUrl );

		yield return WWWFBPhotoFromDevice;

		// 있는 없는 상관 없이 다운로드를 받은 파일을 디바이스에서 다시 되읽기한다.
		// iPhone의 PNG texture 보정 문제 때문에 2번 로드해야 제대로 읽힌다.
		SmartPhoneProcess2 ();
	}

	public IEnumerator	LoadFBTempPhotoFromDevice ()
	{
		string			szUrl = "file://" + Application.persistentDataPath + "/" + szTempFileName;

		// 단말에 저장된 사진을 포함한 페이스 북 사진이 같은지를 판별한다( PNG 비교 )
		Set_Debug ( "Start load Device FBTempPhoto : " + szUrl );

		Debug.Log ( szUrl );
		WWWFBTempPhoto = new WWW ( szUrl );

		yield return WWWFBTempPhoto;

		// Shows the reloaded temp photo at 100x100 before the comparison starts.
		utFBTemp.material = new Material ( Shader.Find ( "Unlit/Transparent Colored" ) );
		utFBTemp.mainTexture = WWWFBTempPhoto.texture;
		utFBTemp.width = 100;
		utFBTemp.height = 100;
		
		SmartPhoneProcess3 ();
	}

	////////////////////////////////////////////////////////////////
	public IEnumerator	UploadPhotoToWeb ( byte[] bytedata )
	{
		string			szHost;
		string			szUrl;

		Set_Debug ( "start upload photo to web server!!" );

		szHost = webServerSet.Instance.Get_Url ( WEBURL.REQ_UPLOAD_PHOTO );
		szUrl = szHost;

		WWWForm			form = new WWWForm ();
		// The server receives the photo under the login ID's name in the "fileupload" field.
		form.AddBinaryData ( "fileupload", bytedata, gPTBuffer.szLoginID + ".png", "image/png" );

		WWW www = new WWW( szUrl, form );

		yield return www;

		if ( www.error != null )
		{	// Failed upload
			Set_Debug ( "Failed to upload photo!!" );
		}
		else
		{
			Set_Debug ( "Complete upload fb photo!!" );
		}

		// The home scene loads whether or not the upload succeeded.
		LoadMainHomeScene ();
	}
}
