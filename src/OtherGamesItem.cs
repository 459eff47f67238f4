/*
 * One entry in a list of other games. UpdateInfo stores an APP_STATE and calls AttachAppIcon,
 * which shows the description in the current language, the icon and a play button whose state
 * depends on whether the game is open or already running. OnPlay asks JavaCallTest to open that
 * app, and only on mobile platforms.
 */
using UnityEngine;

public class OtherGamesItem : MonoBehaviour {
	
	public UITexture utAppIcon;
	public UILabel ulAppInfo;
	public UILabel ulAppPlay;
	public UISprite ussBtnPlayGnd;
	
	private APP_STATE appInfo;
	private bool bAttachAppIcon;
	
	// Use this for initialization
	void Start () {
		SetUIText();
	}
	
	private void SetUIText() {
	}
	
	public void UpdateInfo(APP_STATE info) {

		// A null entry blanks the description and keeps any earlier stored info.
		if (info == null) {
			ulAppInfo.text = string.Empty;
			return;
		}
		
		appInfo = info;
		AttachAppIcon();
	}
	
	public int GetAppGameCode() {
		if (appInfo == null) return -1;
		return appInfo.nGameCode;
	}
	
	public void AttachAppIcon() {
		// Once an icon texture has been attached, later calls change nothing; until then each call
		// redraws the texts and tries the icon again.
		if (bAttachAppIcon) {
			return;
		}
		
		if (appInfo != null) {
			if (gPTBuffer.curLanguage == LANGUAGE.ENGLISH) {
				ulAppInfo.text = appInfo.infoEnglish;
			}
			else {
				ulAppInfo.text = appInfo.infoVietnam;
			}
			
			if (appInfo.iconTexture != null) {
				utAppIcon.material = new Material (Shader.Find("Unlit/Transparent Colored"));
				utAppIcon.material.mainTexture = appInfo.iconTexture;
				
				bAttachAppIcon = true;
			}
			
			if (appInfo.bOpen) {
				// The entry for the game now running is marked as current instead of playable.
				if (gPTBuffer.GAMECODE == appInfo.nGameCode) {
					ulAppPlay.text = LTEXTUI.get(LTEXTUIIDX.OTHER_T_CURRENT);
					ussBtnPlayGnd.spriteName = "b_cancel";
				}
				else {
					ulAppPlay.text = LTEXTUI.get(LTEXTUIIDX.OTHER_T_PLAY);
					ussBtnPlayGnd.spriteName = "b_yellow2";
				}
			}
			else {
				ulAppPlay.text = LTEXTMSG.get(LTEXTMSGIDX.ALL_NOT_YET_SERVICE);
				ussBtnPlayGnd.spriteName = "b_cancel";
			}
		}
	}
	
	private void OnPlay() {
		if (gPTBuffer.isPlatformMobile() == false) {
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE));
			return;
		}
		
		if (appInfo == null) return;
		if (appInfo.bOpen == false) return;
		// Closed games and the running game are not launched.
		if (gPTBuffer.GAMECODE == appInfo.nGameCode) return;
		
		JavaCallTest.Instance.OpenOtherAppFromGameCode(appInfo.szGameCode, appInfo.execIOS, appInfo.szIOSUrl, appInfo.execAndroid, appInfo.szAndroidUrl);
	}
	
}
