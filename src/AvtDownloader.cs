/*
 * Loads avatar and photo textures into NGUI UITexture widgets, taking them from an in-memory
 * texture cache, a PNG file cache under the persistent data folder, or a web download. reqAvatar
 * fills a pooled stAvatarReq and marks it active (actionMode 1) while fewer than 10 are active, or
 * waiting (-1) otherwise. Update polls the pool every 0.1 seconds, starts a reqProcess coroutine
 * for each due request, and when one completes it frees the slot and promotes one waiting request.
 * A failed download is tried up to five times in all, with a growing delay between tries. Callers
 * can cancel, redirect or query a pending request by its target UITexture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class AvtDownloader : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Pre-fills the pool with 100 idle slots so requests reuse them instead of allocating, and
	/// publishes this component as the shared Instance.
	/// </summary>
	private void Awake()
	{
		AvtDownloader.Instance = this;
		this.keepCount = 0;
		this.actionCount = 0;
		this.reqKeep = new List<stAvatarReq>();
		for (int i = 0; i < 100; i++)
		{
			stAvatarReq item = new stAvatarReq();
			item.actionMode = 0;
			this.reqKeep.Add(item);
		}
	}

	/// <summary>
	/// Empties the memory texture cache and reads the mobile-network photo permission from config;
	/// any stored value other than 1 turns it off.
	/// </summary>
	private void Start()
	{
		VelroNexCache.TexListReset();
		if (Config.getInt(CONFIGIDX.OPTION_3GPHOTODOWN) == 1)
		{
			AvtDownloader.b3GPhotoDownload = true;
		}
		else
		{
			AvtDownloader.b3GPhotoDownload = false;
		}
	}

	/// <summary>
	/// Marks every slot idle and zeroes the counters, but coroutines already running keep writing
	/// to their slots when they finish.
	/// </summary>
	public void Reset()
	{
		this.keepCount = 0;
		this.actionCount = 0;
		lock (this.reqKeep)
		{
			for (int i = 0; i < this.reqKeep.Count; i++)
			{
				stAvatarReq req = this.reqKeep[i];
				req.actionMode = 0;
			}
		}
	}

	public void ReleaseMemCache(string name)
	{
		VelroNexCache.TexListDelete(name);
	}

	public void GabegeMemCache(float limitDelay)
	{
		VelroNexCache.GabegeDelete(limitDelay);
	}

	/// <summary>
	/// Does nothing while keepCount is zero. Otherwise it runs one pass per 0.1 seconds of
	/// accumulated frame time, moving each active slot along: completed slots are freed; cancelled
	/// slots that are not downloading are marked completed so the next pass frees them; due slots
	/// get a coroutine; the rest count their delay down.
	/// </summary>
	private void Update()
	{
		if (this.keepCount == 0)
		{
			return;
		}
		this.frameTick += Time.deltaTime;
		if (this.frameTick < 0.1f)
		{
			return;
		}
		this.frameTick = 0f;
		lock (this.reqKeep)
		{
			for (int i = 0; i < this.reqKeep.Count; i++)
			{
				stAvatarReq req = this.reqKeep[i];
				// Waiting slots (-1) fail this test, so they stay untouched until a freed slot
				// promotes them.
				if (req.actionMode > 0)
				{
					if (req.isCompleted)
					{
						req.actionMode = 0;
						if (this.keepCount > 0)
						{
							this.keepCount--;
						}
						if (this.actionCount > 0)
						{
							this.actionCount--;
						}
						// Each freed slot admits at most one waiting request, the first in list
						// order, so no more than 10 stay active.
						if (this.actionCount < 10)
						{
							for (int j = 0; j < this.reqKeep.Count; j++)
							{
								stAvatarReq waiting = this.reqKeep[j];
								if (waiting.actionMode == -1)
								{
									waiting.actionMode = 1;
									this.actionCount++;
									break;
								}
							}
						}
					}
					else if (req.bBreakProcess && !req.isDownloading)
					{
						Debug.Log("AvtDownloader:Update, BREAK name = " + req.name);
						req.isCompleted = true;
					}
					else if (req.delayCheck <= 0f)
					{
						if (!req.isDownloading)
						{
							// Set before starting the coroutine so that later passes don't start a
							// second download for the same slot.
							req.isDownloading = true;
							base.StartCoroutine(this.reqProcess(req));
						}
					}
					else
					{
						// Delay is counted in the same 0.1 steps as the passes, so a delayCheck of
						// 2 means about 20 passes, or roughly 2 seconds.
						req.delayCheck -= 0.1f;
					}
				}
			}
		}
	}

	/// <summary>
	/// Appends ".png" unless the fourth character from the end is a dot: "photo" becomes
	/// "photo.png", "pic.jpg" stays as it is, and any name of four characters or fewer, such as
	/// "a.pn", always gets the suffix.
	/// </summary>
	private string GetFileNameForFileCache(string name)
	{
		if (name.Length <= 4)
		{
			name += ".png";
		}
		else
		{
			if (name[name.Length - 4] != '.')
			{
				name += ".png";
			}
		}
		return name;
	}

	/// <summary>
	/// The cache is skipped on refresh or when ACCESS_MODE is 0. Mode 1 reads the file cache and
	/// mode 2 the memory cache, and a hit clears downloadSvr. Otherwise the texture is downloaded,
	/// shown, cached and reported. At the end the slot is marked completed, or reopened with a
	/// delay when an error leaves retries.
	/// </summary>
	public System.Collections.IEnumerator reqProcess(stAvatarReq req)
	{
		string szUrl = string.Empty;
		bool downloadSvr = true;
		UITexture Target = req.uTex;
		bool cacheCheck = true;
		if (req.isRefresh || req.ACCESS_MODE == 0)
		{
			cacheCheck = false;
		}
		// A cache lookup needs a uTex target; requests that only give objParent always go to the
		// server.
		if (cacheCheck && Target != null)
		{
			if (req.ACCESS_MODE == 1 && !req.bDirectUrl)
			{
				szUrl = "file://" + Application.persistentDataPath + "/" + this.GetFileNameForFileCache(req.name);
				UnityEngine.WWW www = new WWW(szUrl);
				yield return www;
				// A request cancelled during the file read ends with error 0, so it neither
				// downloads nor retries.
				if (!req.bBreakProcess)
				{
					// A failed file read leaves downloadSvr true, so the code falls through to the
					// server download.
					if (www.error == null)
					{
						if (req.objParent != null)
						{
							// With objParent set, the texture goes to the parent's child
							// UITexture, which is created if missing, and uTex is ignored.
							Target = req.objParent.GetComponentInChildren<UITexture>();
							if (Target == null)
							{
								Target = NGUITools.AddWidget<UITexture>(req.objParent);
							}
						}
						Target.material = new Material(Shader.Find("Unlit/Transparent Colored"));
						Target.material.mainTexture = www.texture;
						if (req.bEnabled)
						{
							Target.enabled = true;
						}
						// Shows the central 98% of the texture, trimming 1% from each edge.
						Target.uvRect = new Rect(0.01f, 0.01f, 0.98f, 0.98f);
						Target.width = (int)req.width;
						Target.height = (int)req.height;
						downloadSvr = false;
						if (req.eventTarget != null)
						{
							stDownloadedEventArg arg = default(stDownloadedEventArg);
							arg.name = req.name;
							arg.tex = Target.material.mainTexture;
							req.eventTarget.SendMessage(req.eventFunc, arg);
						}
						if (req.objParent != null)
						{
							// Makes the parent button's tween act on the texture widget.
							req.objParent.GetComponent<UIButton>().tweenTarget = Target.gameObject;
						}
						req.errorCode = 0;
					}
				}
				else
				{
					downloadSvr = false;
					req.errorCode = 0;
				}
			}
			else
			{
				if (req.ACCESS_MODE == 2 && this.CheckMemoryCacheAndProcess(req))
				{
					downloadSvr = false;
					req.errorCode = 0;
				}
			}
		}
		if (downloadSvr)
		{
			// A direct request uses the name as the whole URL. Otherwise bReady selects the avatar
			// endpoint and false selects the photo endpoint, with the name URL-escaped.
			bool bDirectUrl = req.bDirectUrl;
			if (bDirectUrl)
			{
				szUrl = req.name;
				Debug.Log("DIRECT = " + szUrl);
			}
			else
			{
				bool bReady = req.bReady;
				if (!bReady)
				{
					szUrl = webServerSet.Instance.Get_Url(WEBURL.REQ_DOWNLOAD_PHOTO) + WWW.EscapeURL(req.name);
					Debug.Log("PHOTO = " + szUrl);
				}
				else
				{
					szUrl = webServerSet.Instance.Get_Url(WEBURL.REQ_DOWNLOAD_AVATAR) + WWW.EscapeURL(req.name);
					Debug.Log("AVARTAR = " + szUrl);
				}
			}
			WWW www = new WWW(szUrl);
			yield return www;
			if (!req.bBreakProcess)
			{
				bool downloaded = www.error == null;
				if (downloaded)
				{
					if (req.objParent != null)
					{
						Target = req.objParent.GetComponentInChildren<UITexture>();
						if (Target == null)
						{
							Target = NGUITools.AddWidget<UITexture>(req.objParent);
						}
					}
					bool bGIF = false;
					Texture2D downloadedTex = www.texture;
					if (downloadedTex.width == 8 && downloadedTex.height == 8)
					{
						bGIF = true;
					}
					if (Target != null && !bGIF)
					{
						Target.material = new Material(Shader.Find("Unlit/Transparent Colored"));
						Target.material.mainTexture = downloadedTex;
						if (req.bEnabled)
						{
							Target.enabled = true;
						}
						Target.uvRect = new Rect(0.01f, 0.01f, 0.98f, 0.98f);
						Target.width = (int)req.width;
						Target.height = (int)req.height;
						if (req.eventTarget != null)
						{
							stDownloadedEventArg arg = default(stDownloadedEventArg);
							arg.name = req.name;
							arg.tex = Target.material.mainTexture;
							req.eventTarget.SendMessage(req.eventFunc, arg);
						}
						if (req.objParent != null)
						{
							req.objParent.GetComponent<UIButton>().tweenTarget = Target.gameObject;
						}
					}
					if (downloadedTex != null && !bGIF)
					{
						// Re-encodes the download as PNG and writes it only when the resolved path
						// stays inside the persistent data folder.
						if (req.ACCESS_MODE == 1 && !req.bDirectUrl)
						{
							string cacheFilePath = this.GetPathInsideDataFolder(req.name);
							if (cacheFilePath != null)
							{
								FileStream fileStream = new FileStream(cacheFilePath, FileMode.Create, FileAccess.Write);
								byte[] pngBytes = downloadedTex.EncodeToPNG();
								fileStream.Write(pngBytes, 0, pngBytes.Length);
								fileStream.Close();
							}
						}
						else
						{
							if (req.ACCESS_MODE == 2)
							{
								// On iOS the player's own photo (szId + ".png") is kept out of the
								// memory cache; on other platforms every download is added.
								if (gPTBuffer.isPlatformIOS() && !req.name.Equals(gPTBuffer.stMyInfo.szId + ".png"))
								{
									VelroNexCache.TexListAdd(req.name, downloadedTex);
								}
								else
								{
									if (!gPTBuffer.isPlatformIOS())
									{
										VelroNexCache.TexListAdd(req.name, downloadedTex);
									}
								}
							}
						}
						// Requests without a widget still get the texture through the event
						// callback.
						if (Target == null && req.eventTarget != null)
						{
							stDownloadedEventArg arg = default(stDownloadedEventArg);
							arg.name = req.name;
							arg.tex = downloadedTex;
							req.eventTarget.SendMessage(req.eventFunc, arg);
						}
					}
					req.errorCode = 0;
				}
				else
				{
					if (req.objParent != null)
					{
						Target = req.objParent.GetComponentInChildren<UITexture>();
						if (Target == null)
						{
							Target = NGUITools.AddWidget<UITexture>(req.objParent);
						}
					}
					// Error 11 marks a failed download; the raised retryCount also sets the next
					// delay in seconds.
					req.errorCode = 11;
					req.retryCount++;
					if (req.objParent != null && Target != null)
					{
						req.objParent.GetComponent<UIButton>().tweenTarget = Target.gameObject;
					}
				}
			}
			else
			{
				// A download cancelled while in flight counts as success, so it is not retried.
				req.errorCode = 0;
			}
		}
		req.isCompleted = true;
		// Example: a first failure gives retryCount 1, so the slot is reopened with about 1 second
		// of delay; after the fifth failure retryCount is 5 and the slot stays completed.
		if (req.errorCode != 0 && req.retryCount < 5)
		{
			if (!req.bBreakProcess)
			{
				req.isCompleted = false;
				req.delayCheck = req.retryCount;
			}
			else
			{
				Debug.Log("AvtDownloader:reqProcess, BREAK name = " + req.name);
			}
		}
		// Cleared last, so Update either frees the slot or restarts it once its delay has run out.
		req.isDownloading = false;
		yield break;
	}

	/// <summary>
	/// Resolves fileName against the persistent data folder and returns null when the normalized
	/// path leaves it; "../x.png", for example, gives null. The trailing separator on the prefix
	/// stops a sibling folder that begins with the same name from matching.
	/// </summary>
	private string GetPathInsideDataFolder(string fileName)
	{
		string basePath = Path.GetFullPath(Application.persistentDataPath);
		string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
		string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
		if (!fullPath.StartsWith(prefix, StringComparison.Ordinal))
		{
			return null;
		}
		return fullPath;
	}

	/// <summary>
	/// Applies a memory-cached texture the same way a download would and returns true; returns
	/// false on a miss. Both callers make sure a uTex or parent target exists.
	/// </summary>
	private bool CheckMemoryCacheAndProcess(stAvatarReq req)
	{
		UITexture Target = req.uTex;
		Texture texture = VelroNexCache.TexListFind(req.name);
		if (texture != null)
		{
			if (req.objParent != null)
			{
				Target = req.objParent.GetComponentInChildren<UITexture>();
				if (Target == null)
				{
					Target = NGUITools.AddWidget<UITexture>(req.objParent);
				}
			}
			Target.material = new Material(Shader.Find("Unlit/Transparent Colored"));
			Target.material.mainTexture = texture;
			bool bEnabled = req.bEnabled;
			if (bEnabled)
			{
				Target.enabled = true;
			}
			Target.uvRect = new Rect(0.01f, 0.01f, 0.98f, 0.98f);
			Target.width = (int)req.width;
			Target.height = (int)req.height;
			if (req.eventTarget != null)
			{
				stDownloadedEventArg arg = new stDownloadedEventArg
				{
					name = req.name,
					tex = Target.material.mainTexture
				};
				req.eventTarget.SendMessage(req.eventFunc, arg);
			}
			if (req.objParent != null)
			{
				req.objParent.GetComponent<UIButton>().tweenTarget = Target.gameObject;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Shows the bundled placeholder, K_MAN for nSEX 0 and K_WOMAN for any other value, over the
	/// full UV rect.
	/// </summary>
	private void JustSetManOrWoman(UITexture Target, float width, float height, int nSEX, bool bEnabled)
	{
		if (Target != null)
		{
			Target.material = new Material(Shader.Find("Unlit/Transparent Colored"));
			if (nSEX == 0)
			{
				Target.material.mainTexture = (Texture2D)Resources.Load("K_MAN");
			}
			else
			{
				Target.material.mainTexture = (Texture2D)Resources.Load("K_WOMAN");
			}
			if (bEnabled)
			{
				Target.enabled = true;
			}
			Target.uvRect = new Rect(0f, 0f, 1f, 1f);
			Target.width = (int)width;
			Target.height = (int)height;
		}
	}

	/// <summary>
	/// Returns the first idle slot, or null when all are busy, in which case the caller grows the
	/// pool.
	/// </summary>
	private stAvatarReq GetEmptyReq()
	{
		lock (this.reqKeep)
		{
			for (int i = 0; i < this.reqKeep.Count; i++)
			{
				stAvatarReq req = this.reqKeep[i];
				if (req.actionMode == 0)
				{
					return req;
				}
			}
		}
		return null;
	}

	private bool isThereAction()
	{
		lock (this.reqKeep)
		{
			for (int i = 0; i < this.reqKeep.Count; i++)
			{
				if (this.reqKeep[i].actionMode == 1)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// actionMode != 0 covers both active and waiting requests.
	/// </summary>
	public bool isProcessingUITexture(UITexture utTex)
	{
		lock (this.reqKeep)
		{
			for (int i = 0; i < this.reqKeep.Count; i++)
			{
				stAvatarReq req = this.reqKeep[i];
				if (req.actionMode != 0 && req.uTex == utTex)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Flags only the first matching pending request; Update or reqProcess then finishes it without
	/// a retry.
	/// </summary>
	public bool SetBreakUITexture(UITexture utTex)
	{
		lock (this.reqKeep)
		{
			for (int i = 0; i < this.reqKeep.Count; i++)
			{
				stAvatarReq req = this.reqKeep[i];
				if (req.actionMode != 0 && req.uTex == utTex)
				{
					req.bBreakProcess = true;
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Redirects only the first matching pending request. reqProcess reads uTex once when it
	/// starts, so a coroutine already running keeps the old widget.
	/// </summary>
	public bool ChangeUITexture(UITexture srcTex, UITexture destTex)
	{
		lock (this.reqKeep)
		{
			for (int i = 0; i < this.reqKeep.Count; i++)
			{
				stAvatarReq req = this.reqKeep[i];
				if (req.uTex == srcTex && req.actionMode != 0)
				{
					req.uTex = destTex;
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Stores the permission in config and, on the login scene, moves on to the main home scene.
	/// </summary>
	public void Set_3GPhotoDownload(bool bPermit)
	{
		if (bPermit)
		{
			AvtDownloader.b3GPhotoDownload = true;
			Config.setInt(CONFIGIDX.OPTION_3GPHOTODOWN, 1);
		}
		else
		{
			AvtDownloader.b3GPhotoDownload = false;
			Config.setInt(CONFIGIDX.OPTION_3GPHOTODOWN, 0);
		}
		if (Application.loadedLevelName.Equals("SCLogin"))
		{
			gPTBuffer.SceneMainHome();
		}
	}

	public void reqAvatar(bool isMain, bool isPhoto, bool isRefresh, string name, GameObject parent, UITexture uTex, float width, float height, bool bReady, bool bDirect, int man_woman = 0, bool bEnabled = false)
	{
		// Off LAN with mobile downloads off, only the placeholder is shown, except for the
		// player's own login photo and "calrilix.png".
		if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork && !name.Equals(gPTBuffer.szLoginID + ".png") && !name.Equals("calrilix.png") && !AvtDownloader.b3GPhotoDownload)
		{
			this.SetBasePhoto(uTex, width, height, man_woman, bEnabled);
		}
		else
		{
			this.reqAvatar(isMain, isPhoto, isRefresh, name, parent, uTex, width, height, bReady, bDirect, man_woman, bEnabled, null, string.Empty);
		}
	}

	public void reqAvatar(bool isMain, bool isPhoto, bool isRefresh, string name, GameObject parent, UITexture uTex, float width, float height, bool bReady, bool bDirect, int man_woman, bool bEnabled, GameObject eTarget, string eName)
	{
		// Non-photo requests only get the placeholder and never download.
		if (!isPhoto)
		{
			UITexture avatarTex = uTex;
			if (parent != null)
			{
				avatarTex = parent.GetComponentInChildren<UITexture>();
				if (avatarTex == null)
				{
					avatarTex = NGUITools.AddWidget<UITexture>(parent);
				}
			}
			if (avatarTex != null)
			{
				this.JustSetManOrWoman(avatarTex, width, height, man_woman, bEnabled);
				if (parent != null)
				{
					parent.GetComponent<UIButton>().tweenTarget = avatarTex.gameObject;
				}
			}
		}
		else
		{
			stAvatarReq emptyReq = this.GetEmptyReq();
			if (emptyReq == null)
			{
				emptyReq = new stAvatarReq();
				emptyReq.actionMode = 0;
				lock (this.reqKeep)
				{
					this.reqKeep.Add(emptyReq);
				}
			}
			emptyReq.ACCESS_MODE = AvtDownloader.ACCESS_MODE;
			emptyReq.isMain = isMain;
			emptyReq.isPhoto = isPhoto;
			emptyReq.isRefresh = isRefresh;
			emptyReq.delayCheck = -1f;
			emptyReq.isDownloading = false;
			emptyReq.name = (isPhoto ? name : (name + ".png"));
			emptyReq.objParent = parent;
			emptyReq.uTex = uTex;
			emptyReq.width = width;
			emptyReq.height = height;
			emptyReq.bReady = bReady;
			emptyReq.bEnabled = bEnabled;
			emptyReq.bDirectUrl = bDirect;
			emptyReq.isCompleted = false;
			emptyReq.errorCode = 0;
			emptyReq.MAN_WOMAN = man_woman;
			emptyReq.retryCount = 0;
			emptyReq.eventTarget = eTarget;
			emptyReq.eventFunc = eName;
			emptyReq.bBreakProcess = false;
			// The memory cache is tried at once; on a hit actionMode stays 0, so the slot remains
			// free.
			bool servedFromMemory = !isRefresh && (uTex != null || parent != null) && this.CheckMemoryCacheAndProcess(emptyReq);
			if (!servedFromMemory)
			{
				// Shows the placeholder while loading, except for direct URLs.
				if (!bDirect)
				{
					this.JustSetManOrWoman(uTex, width, height, man_woman, bEnabled);
				}
				if (this.actionCount < 10)
				{
					this.actionCount++;
					emptyReq.actionMode = 1;
				}
				else
				{
					emptyReq.actionMode = -1;
				}
				// Counts queued requests so that Update can stay idle when none are left.
				this.keepCount++;
			}
		}
	}

	public void SetBasePhoto(UITexture Target, float width, float height, int man_woman, bool bEnabled)
	{
		if (Target != null)
		{
			Target.material = new Material(Shader.Find("Unlit/Transparent Colored"));
			if (man_woman == 0)
			{
				Target.material.mainTexture = (Texture2D)Resources.Load("K_MAN");
			}
			else
			{
				Target.material.mainTexture = (Texture2D)Resources.Load("K_WOMAN");
			}
			if (bEnabled)
			{
				Target.enabled = true;
			}
			Target.uvRect = new Rect(0f, 0f, 1f, 1f);
			Target.width = (int)width;
			Target.height = (int)height;
		}
	}

	public void set_MyAvtInfo(UITexture Target, bool refresh, int man_woman)
	{
		// Requests nothing when the player has no photo name.
		if (gPTBuffer.stMyInfo.stPHOTO.szPHOTO.Length > 0)
		{
			this.set_MyAvt(gPTBuffer.stMyInfo.stPHOTO.szPHOTO, Target, true, refresh, man_woman);
		}
	}

	public void set_MyAvtInfo(UITexture Target, bool refresh, bool bReady, int man_woman)
	{
		if (gPTBuffer.stMyInfo.stPHOTO.szPHOTO.Length > 0)
		{
			this.set_MyAvt(gPTBuffer.stMyInfo.stPHOTO.szPHOTO, Target, true, refresh, bReady, man_woman);
		}
	}

	public void set_MyAvt(string szFileName, UITexture Target, bool bPhoto, bool refresh, int man_woman)
	{
		// Own avatar at 90x90 from the photo endpoint (bReady false).
		this.reqAvatar(true, bPhoto, refresh, szFileName, null, Target, 90f, 90f, false, false, man_woman, true);
	}

	public void set_MyAvt(string szFileName, UITexture Target, bool bPhoto, bool refresh, bool bReady, int man_woman)
	{
		this.reqAvatar(true, bPhoto, refresh, szFileName, null, Target, 90f, 90f, bReady, false, man_woman, true);
	}

	public void set_OtherAvt(string szFileName, UITexture Target, bool bPhoto, int man_woman)
	{
		this.reqAvatar(false, bPhoto, false, szFileName, null, Target, 75f, 75f, false, false, man_woman, true);
	}

	public void set_MyAvt_Size90(string szFileName, UITexture Target, bool bPhoto, bool refresh, int man_woman)
	{
		this.reqAvatar(true, bPhoto, refresh, szFileName, null, Target, 90f, 90f, false, false, man_woman, true);
	}

	public void set_OtherAvt_Size90(string szFileName, UITexture Target, bool bPhoto, int man_woman)
	{
		this.reqAvatar(false, bPhoto, false, szFileName, null, Target, 90f, 90f, false, false, man_woman, true);
	}

	public void setPhotoAvt(string szFileName, UITexture Target, bool bPhoto, int man_woman)
	{
		this.reqAvatar(false, bPhoto, false, szFileName, null, Target, 90f, 90f, false, false, man_woman, true);
	}

	public void setAppIcon(string szFileName, UITexture Target)
	{
		// App icons are fetched as direct URLs at 85x85 without a placeholder.
		this.reqAvatar(false, true, false, szFileName, null, Target, 85f, 85f, false, true, 0, true);
	}

	private const int recycleInit = 100;

	public static AvtDownloader Instance;

	/// <summary>
	/// Number of slots with actionMode 1, kept at 10 or fewer.
	/// </summary>
	private int actionCount;

	private List<stAvatarReq> reqKeep;

	/// <summary>
	/// Requests queued and not yet freed; Update only works while this is non-zero.
	/// </summary>
	private int keepCount;

	/// <summary>
	/// Copied into each request: 0 skips caching, 1 uses the file cache, 2 uses the memory cache.
	/// </summary>
	public static int ACCESS_MODE = 2;

	/// <summary>
	/// Whether photos download when the device is not on LAN.
	/// </summary>
	public static bool b3GPhotoDownload = true;

	private float frameTick;
}
