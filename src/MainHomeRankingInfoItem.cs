/*
 * Drives one row of the main home ranking list, which shows one of three layouts: a ranked user
 * with rank, nickname and money split into gold and silver, a gold box message with a receive
 * button, or a prompt to link friends. Callers fill the row through SetUserInfo, SetGlodBox or
 * SetLinkFriendInfo. Each of these first calls SetMode, which reapplies the layout through
 * RefreshMode only when the mode actually changes, and then writes its own data. Awake saves the
 * original photo and ID label placement so RefreshMode can restore it after the gold box layout
 * shifts it.
 */
using System;
using UnityEngine;

public class MainHomeRankingInfoItem : MonoBehaviour
{
	/// <summary>
	/// Starts at End, which matches no branch in RefreshMode, so the first Set call always differs
	/// and lays out the row.
	/// </summary>
	private RankingBarMode INFO_MODE = RankingBarMode.End;
	public UIButton ubLinkFriend = null;
	public UILabel ulLinkFriendInfo = null;
	public UISprite usLinkFriendIcon = null;
	public UIButton ubUserInfo = null;
	public UILabel ulRankNum = null;
	public UILabel ulRankID = null;
	public UILabel ulRankGold = null;
	public UISprite usRankGoldMark = null;
	public UILabel ulRankSilver = null;
	public UISprite usRankSilverMark = null;
	public UITexture utPhoto = null;
	public UISprite usGoldSend = null;
	public UISprite usFocus = null;
	public UIButton ubTake = null;
	public UISprite usGoldCall = null;
	public UIButtonMessage ubmLinkFriend = null;
	public UIButtonMessage ubmUserInfo = null;
	public UIButtonMessage ubmTake = null;
	public LinkRankingInfo GoldBoxLinkInfo;
	private stINFO_RANKINFO rankInfo;
	private stINFO_GOLDBOXMSG goldBoxInfo;
	private FriendLinkKind linkageKind;
	/// <summary>
	/// Baseline local positions captured in Awake as x, y, z arrays; RefreshMode rebuilds vectors
	/// from them instead of offsetting the current position, so switching modes repeatedly does not
	/// drift.
	/// </summary>
	private float[] posPhoto;
	private float[] posID;
	private int widthID;
	/// <summary>
	/// Must run before any RefreshMode call, since RefreshMode indexes posID and posPhoto.
	/// </summary>
	private void Awake()
	{
		this.posPhoto = LogicHelper.ConvertToFloatArray(this.utPhoto.transform.localPosition);
		this.posID = LogicHelper.ConvertToFloatArray(this.ulRankID.transform.localPosition);
		this.widthID = this.ulRankID.width;
	}
	/// <summary>
	/// The ReqLinkMessage branch only toggles buttons, so the ID width, positions and money labels
	/// stay as the previous mode left them.
	/// </summary>
	public void RefreshMode()
	{
		if (this.INFO_MODE == RankingBarMode.RankingInfo)
		{
			this.ubLinkFriend.gameObject.SetActive(false);
			this.ubUserInfo.gameObject.SetActive(true);
			this.ubTake.gameObject.SetActive(true);
			this.ubTake.GetComponentInChildren<UISprite>().spriteName = "i_goldSend";
			this.ulRankID.width = this.widthID;
			this.ulRankID.transform.localPosition = new Vector3(this.posID[0], this.posID[1], this.posID[2]);
			this.utPhoto.transform.localPosition = new Vector3(this.posPhoto[0], this.posPhoto[1], this.posPhoto[2]);
			this.ulRankNum.enabled = true;
			this.ulRankGold.enabled = true;
			this.usRankGoldMark.enabled = true;
			this.ulRankSilver.enabled = true;
			this.usRankSilverMark.enabled = true;
			return;
		}
		if (this.INFO_MODE == RankingBarMode.GoldBox)
		{
			this.ubLinkFriend.gameObject.SetActive(false);
			this.ubUserInfo.gameObject.SetActive(true);
			this.ubTake.gameObject.SetActive(true);
			this.ubTake.GetComponentInChildren<UISprite>().spriteName = "i_goldReceive";
			// Widens the ID label by 30 and moves it and the photo 30 left of baseline; with a
			// saved width of 200 the label becomes 230.
			this.ulRankID.width = this.widthID + 30;
			this.ulRankID.transform.localPosition = new Vector3(this.posID[0] - 30f, this.posID[1], this.posID[2]);
			this.utPhoto.transform.localPosition = new Vector3(this.posPhoto[0] - 30f, this.posPhoto[1], this.posPhoto[2]);
			this.ulRankNum.enabled = false;
			this.ulRankGold.enabled = false;
			this.usRankGoldMark.enabled = false;
			this.ulRankSilver.enabled = false;
			this.usRankSilverMark.enabled = false;
			return;
		}
		if (this.INFO_MODE == RankingBarMode.ReqLinkMessage)
		{
			this.ubLinkFriend.gameObject.SetActive(true);
			this.ubUserInfo.gameObject.SetActive(false);
			this.ubTake.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Returning early on the same mode means repeated data updates do not re-toggle objects or
	/// reset positions.
	/// </summary>
	private void SetMode(RankingBarMode InfoMode)
	{
		if (this.INFO_MODE == InfoMode)
		{
			return;
		}
		this.INFO_MODE = InfoMode;
		this.RefreshMode();
	}
	public RankingBarMode GetBarMode()
	{
		return this.INFO_MODE;
	}
	public stINFO_RANKINFO GetRankingInfo()
	{
		return this.rankInfo;
	}
	public stINFO_GOLDBOXMSG GetGoldBoxInfo()
	{
		return this.goldBoxInfo;
	}
	public FriendLinkKind GetLinkageKind()
	{
		return this.linkageKind;
	}
	/// <summary>
	/// Stores the kind so GetLinkageKind can report which link the row offers; the PhoneConfirm,
	/// Facebook, Cydazo and Invite cases also show the gold call sprite, with a separate sprite for
	/// Indonesian.
	/// </summary>
	public void SetLinkFriendInfo(FriendLinkKind linkKind)
	{
		this.SetMode(RankingBarMode.ReqLinkMessage);
		this.linkageKind = linkKind;
		switch (linkKind)
		{
		case FriendLinkKind.PhoneConfirm:
			this.usLinkFriendIcon.spriteName = "i_phone";
			this.ulLinkFriendInfo.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_RANK_BTN_AUTH);
			this.usGoldCall.enabled = true;
			if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
			{
				this.usGoldCall.spriteName = "i_goldcall_i";
			}
			else
			{
				this.usGoldCall.spriteName = "i_goldcall";
			}
			break;
		case FriendLinkKind.Addressbook:
			this.usLinkFriendIcon.spriteName = "i_addressbook";
			this.ulLinkFriendInfo.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_RANK_BTN_PB);
			this.usGoldCall.enabled = false;
			break;
		case FriendLinkKind.Facebook:
			this.usLinkFriendIcon.spriteName = "i_facebook";
			this.ulLinkFriendInfo.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_RANK_BTN_FB);
			this.usGoldCall.enabled = true;
			if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
			{
				this.usGoldCall.spriteName = "i_goldcall_i";
			}
			else
			{
				this.usGoldCall.spriteName = "i_goldcall";
			}
			break;
		case FriendLinkKind.Cydazo:
			this.usLinkFriendIcon.spriteName = "i_cydazo";
			this.ulLinkFriendInfo.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_RANK_BTN_ON);
			this.usGoldCall.enabled = true;
			if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
			{
				this.usGoldCall.spriteName = "i_goldcall_i";
			}
			else
			{
				this.usGoldCall.spriteName = "i_goldcall";
			}
			break;
		case FriendLinkKind.Invite:
			this.usLinkFriendIcon.spriteName = "i_facebook_invite";
			this.ulLinkFriendInfo.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_RANK_BTN_IF);
			this.usGoldCall.enabled = true;
			if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA)
			{
				this.usGoldCall.spriteName = "i_goldcall_i";
			}
			else
			{
				this.usGoldCall.spriteName = "i_goldcall";
			}
			break;
		default:
			// An unknown kind shows its numeric code as text and leaves the previous icon sprite
			// in place.
			this.ulLinkFriendInfo.text = "#ERROR unknown FriendLinkKind code = " + ((int)linkKind).ToString();
			this.usGoldCall.enabled = false;
			break;
		}
		// Resizes the icon to the native size of whichever sprite is now set.
		this.usLinkFriendIcon.MakePixelPerfect();
	}
	/// <summary>
	/// Passing null redraws from the stored record; if nothing was ever stored the method does
	/// nothing.
	/// </summary>
	public void SetUserInfo(stINFO_RANKINFO info)
	{
		if (info != null)
		{
			this.rankInfo = info;
		}
		if (this.rankInfo == null)
		{
			return;
		}
		this.SetMode(RankingBarMode.RankingInfo);
		int rank = this.rankInfo.nGOLDRANK;
		// The displayed rank is capped at 99, so a rank of 150 shows as 99.
		if (rank >= 100)
		{
			rank = 99;
		}
		this.ulRankNum.text = rank.ToString();
		this.ulRankID.text = this.rankInfo.szNICK;
		// Highlights the row belonging to the logged-in user by comparing IDs.
		if (gPTBuffer.szLoginID.Equals(this.rankInfo.szID))
		{
			this.usFocus.enabled = true;
		}
		else
		{
			this.usFocus.enabled = false;
		}
		// Phone-authenticated users get a cyan nickname; all others get white.
		if (this.rankInfo.nISPHONEAUTH == 1)
		{
			this.ulRankID.color = new Color(0f, 1f, 1f, 1f);
		}
		else
		{
			this.ulRankID.color = new Color(1f, 1f, 1f, 1f);
		}
		// Joins the high and low parts into one 64-bit total and splits it by 100: a total of
		// 12345 gives gold 123 and silver 45.
		long totalMoney = gPTBuffer.__INT64(this.rankInfo.nHGOLD, this.rankInfo.nLGOLD);
		long gold = totalMoney / 100L;
		long silver = totalMoney % 100L;
		this.ulRankGold.text = gPTBuffer.GetMoneyString(gold);
		float scaleX = this.ulRankGold.transform.localScale.x;
		// posX starts at the right edge of the gold label, scaled width added to x, and advances
		// left to right as the mark and silver are placed.
		float posX = this.ulRankGold.transform.localPosition.x + (float)this.ulRankGold.width * scaleX;
		// With zero gold the gold label and mark are hidden, and silver starts where the gold
		// label begins.
		if (gold == 0L)
		{
			posX = this.ulRankGold.transform.localPosition.x;
			this.ulRankGold.enabled = false;
			this.usRankGoldMark.enabled = false;
		}
		else
		{
			this.ulRankGold.enabled = true;
			this.usRankGoldMark.enabled = true;
			posX += this.usRankGoldMark.transform.localScale.x;
			this.usRankGoldMark.transform.localPosition = new Vector3(posX, this.ulRankGold.transform.localPosition.y, this.ulRankGold.transform.localPosition.z);
			posX += (float)this.usRankGoldMark.width;
		}
		// Silver is shown only below 10000 gold; a total of 1234567 gives gold 12345, so silver
		// and its mark are hidden.
		if (gold < 10000L)
		{
			this.ulRankSilver.text = silver.ToString();
			this.ulRankSilver.transform.localPosition = new Vector3(posX, this.ulRankGold.transform.localPosition.y, this.ulRankGold.transform.localPosition.z);
			posX = this.ulRankSilver.transform.localPosition.x + (float)this.ulRankSilver.width * this.ulRankSilver.transform.localScale.x;
			this.usRankSilverMark.transform.localPosition = new Vector3(posX, this.ulRankSilver.transform.localPosition.y, this.ulRankSilver.transform.localPosition.z);
			this.ulRankSilver.enabled = true;
			this.usRankSilverMark.enabled = true;
		}
		else
		{
			this.ulRankSilver.enabled = false;
			this.usRankSilverMark.enabled = false;
		}
		// Both branches apply the same rule: the take button is enabled only when the record can
		// send gold and is not the logged-in user.
		if (gPTBuffer.INFO_CONNECT == null)
		{
			if (this.rankInfo.nISSENDGOLD > 0 && !this.rankInfo.szID.Equals(gPTBuffer.szLoginID))
			{
				this.ubTake.isEnabled = true;
				return;
			}
			this.ubTake.isEnabled = false;
			return;
		}
		else
		{
			if (this.rankInfo.nISSENDGOLD > 0 && !this.rankInfo.szID.Equals(gPTBuffer.szLoginID))
			{
				this.ubTake.isEnabled = true;
				return;
			}
			this.ubTake.isEnabled = false;
			return;
		}
	}
	/// <summary>
	/// Unlike SetUserInfo, a null argument returns without redrawing. The message replaces the
	/// nickname in black, and the take button is enabled only when nRECGOLD is positive.
	/// </summary>
	public void SetGlodBox(stINFO_GOLDBOXMSG info)
	{
		if (info != null)
		{
			this.goldBoxInfo = info;
		}
		if (info == null)
		{
			return;
		}
		this.SetMode(RankingBarMode.GoldBox);
		this.ulRankID.text = this.goldBoxInfo.szMSG;
		this.ulRankID.color = new Color(0f, 0f, 0f, 1f);
		this.usFocus.enabled = false;
		if (this.goldBoxInfo.nRECGOLD > 0)
		{
			this.ubTake.isEnabled = true;
			return;
		}
		this.ubTake.isEnabled = false;
	}
}
