/*
 * Runs the Domino99 make-room dialog. set_Info stores the player and room records and reads the
 * item flags. Show rebuilds the ante grid for the player's level and picks a default ante.
 * Clicking an item, the Min/Max buttons or the slider sets a buy-in amount, which is shown split
 * into gold (amount / 100) and silver (amount % 100). OnOK turns the chosen ante, speed, player
 * count and last buy amount into the room record and sends it with gPTBuffer.req_MakeRoom99. Show
 * and OnOK read what set_Info stored, so set_Info has to run first.
 */
using System;
using UnityEngine;

public class REC_DLG_MAKEROOM_DOMINO99 : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it points to the last instance that woke.
	/// </summary>
	public static REC_DLG_MAKEROOM_DOMINO99 Instance;
	public UISprite sprWScreen;
	public UILabel uOKLabel;
	public UILabel uCANCELLabel;
	public UILabel uFastLabel;
	public UILabel uNormalLabel;
	public UILabel ulTitle;
	public UILabel ulBlindStake;
	public UILabel ulBuyin;
	public UILabel ulStakes;
	public UILabel ulGameSpeed;
	public UILabel ulUser;
	public UILabel ulBlindMoney;
	public UILabel ulStakeMoney;
	public UILabel ulBuyinMinMoney;
	public UILabel ulBuyinMaxMoneyGold;
	public UILabel ulBuyinMaxMoneySliver;
	public UILabel ulMaxMoneyGold;
	public UILabel ulMaxMoneySliver;
	public UILabel ulMinMoneyGold;
	public UILabel ulMinMoneySliver;
	public UISprite ussBlindGold;
	public UISprite ussStakeGold;
	public UISprite ussBuyinMinGold;
	public UISprite ussBuyinMaxGold;
	public UISprite ussBuyinMaxSliver;
	public UISprite ussMaxGold;
	public UISprite ussMaxSliver;
	public UISprite ussMinGold;
	public UISprite ussMinSliver;
	public UISprite ussFast;
	public UISprite ussNormal;
	public UISprite uss5;
	public UISprite uss7;
	public UIGrid _scAntiGrid;
	public UIPanel upAntiLIst;
	public UISlider uSlider;
	/// <summary>
	/// These five flags are cleared and then set again by each set_Info call, from the bUse items
	/// in the room's item list.
	/// </summary>
	private bool _bUse_AnteX2;
	private bool _bUse_AnteX3;
	private bool _bUse_AnteX5;
	private bool _bUse_SuperRoom;
	private bool _bUse_IpBlock;
	private stMYINFO _stInfo;
	private stMAKEROOM _pR_Info;
	private System.Collections.Generic.List<stITEM> _lList = new System.Collections.Generic.List<stITEM>();
	/// <summary>
	/// This ante pair is the current selection. _set_Default and OnSELECTANTI write it, and OnOK
	/// resolves _szCurSelAnti back to an ante index.
	/// </summary>
	private long _nCurSelAnti;
	private string _szCurSelAnti = string.Empty;
	/// <summary>
	/// 0 means Normal and 1 means Fast; it is sent as nRule1.
	/// </summary>
	private int _nCurSelRule;
	/// <summary>
	/// 0 means a 5-player room and 1 means 7 players, which is the default after Show.
	/// </summary>
	private int _nCurSelUser = 1;
	/// <summary>
	/// This is the ante row that the slider, Min and Max read from. Show copies the default row
	/// into it, and OnSELECTANTI replaces it with the clicked item.
	/// </summary>
	private ITEM_ANTI TempANTI = new ITEM_ANTI();
	/// <summary>
	/// Holds the amount from the most recent SetBuyMoney call, whichever label set that call was
	/// for. OnOK sends this value as the buy-in.
	/// </summary>
	private long lBuyMoney;
	private long lOldBuyMoney;
	public UISprite sprBuySliverCoin;
	public UISprite sprBuyGoldCoin;
	public UILabel lbBuySliver;
	public UILabel lbBuyGold;
	/// <summary>
	/// While this is true, sliderChange does not start another DragSound coroutine.
	/// </summary>
	public bool bDragSound;

	private void Awake()
	{
		REC_DLG_MAKEROOM_DOMINO99.Instance = this;
	}

	private void Start()
	{
		// Deactivates the dialog at startup, so it stays hidden until EnableWindow(true) is
		// called.
		this.EnableWindow(false);
		this.SetUIText();
		// When a drag ends, OnDragFinished stops the repeating DragSound coroutine.
		this.uSlider.onDragFinished = new UIProgressBar.OnDragFinished(this.OnDragFinished);
	}

	/// <summary>
	/// Puts both toggles back to the Normal and 7-player look and always returns true. It does not
	/// touch _nCurSelRule or _nCurSelUser.
	/// </summary>
	private bool Init()
	{
		this.SwitchFastOrNormal(false);
		this.Switch5or7(false);
		return true;
	}

	public void SetUIText()
	{
		this.uOKLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		this.uCANCELLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		this.ulTitle.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_TITLE);
		this.ulBlindStake.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_DOMINO99_ANTY);
		this.ulBuyin.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_BUYIN);
		this.ulStakes.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_STAKES);
		this.ulGameSpeed.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_GAMESPEED);
		this.ulUser.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_USER);
		this.uFastLabel.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_FAST);
		this.uNormalLabel.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_NORMAL);
	}

	/// <summary>
	/// Gives the chosen button the "b_makeblue" sprite and the other one "b_blue_off". Only the
	/// sprites change; the caller updates _nCurSelRule.
	/// </summary>
	private void SwitchFastOrNormal(bool bFast)
	{
		if (bFast)
		{
			this.ussFast.spriteName = "b_makeblue";
			this.ussNormal.spriteName = "b_blue_off";
		}
		else
		{
			this.ussFast.spriteName = "b_blue_off";
			this.ussNormal.spriteName = "b_makeblue";
		}
	}

	/// <summary>
	/// When b5 is true the 5 button is highlighted, otherwise the 7 button is. _nCurSelUser is left
	/// to the caller.
	/// </summary>
	private void Switch5or7(bool b5)
	{
		if (b5)
		{
			this.uss5.spriteName = "b_makeblue";
			this.uss7.spriteName = "b_blue_off";
		}
		else
		{
			this.uss5.spriteName = "b_blue_off";
			this.uss7.spriteName = "b_makeblue";
		}
	}

	/// <summary>
	/// Stores both records for later use by Show and OnOK. It then scans the item list: any item
	/// with a matching code and bUse set turns its flag on, so duplicate items are harmless and an
	/// empty list leaves every flag false.
	/// </summary>
	public void set_Info(stMYINFO pInfo, ref stMAKEROOM pR_Info)
	{
		this._stInfo = pInfo;
		this._pR_Info = pR_Info;
		this._bUse_AnteX2 = false;
		this._bUse_AnteX3 = false;
		this._bUse_AnteX5 = false;
		this._bUse_SuperRoom = false;
		this._bUse_IpBlock = false;
		for (int i = 0; i < this._pR_Info.lItemList.Count; i++)
		{
			stITEM stITEM = this._pR_Info.lItemList[i];
			if (stITEM.nCode == 2 && stITEM.bUse)
			{
				this._bUse_AnteX2 = true;
			}
			if (stITEM.nCode == 5 && stITEM.bUse)
			{
				this._bUse_AnteX3 = true;
			}
			if (stITEM.nCode == 6 && stITEM.bUse)
			{
				this._bUse_AnteX5 = true;
			}
			if (stITEM.nCode == 7 && stITEM.bUse)
			{
				this._bUse_SuperRoom = true;
			}
			if (stITEM.nCode == 11 && stITEM.bUse)
			{
				this._bUse_IpBlock = true;
			}
		}
	}

	/// <summary>
	/// Lays out the blind/stake line and the buy-in range line. Any amount of 100 or more gets the
	/// gold sprite and is divided by 100 before display; smaller amounts keep the silver sprite.
	/// BuyinMaxMoney is never divided in place, because the three branches below need its raw
	/// value.
	/// </summary>
	public void SetMoney(long BlindMoney, long StakeMoney, long BuyinMinMoney, long BuyinMaxMoney)
	{
		if (BlindMoney < 100L)
		{
			this.ussBlindGold.spriteName = "i_silver";
		}
		else
		{
			this.ussBlindGold.spriteName = "i_gold";
			BlindMoney /= 100L;
		}
		if (StakeMoney < 100L)
		{
			this.ussStakeGold.spriteName = "i_silver";
		}
		else
		{
			this.ussStakeGold.spriteName = "i_gold";
			StakeMoney /= 100L;
		}
		if (BuyinMinMoney < 100L)
		{
			this.ussBuyinMinGold.spriteName = "i_silver";
		}
		else
		{
			this.ussBuyinMinGold.spriteName = "i_gold";
			BuyinMinMoney /= 100L;
		}
		// All-silver maximum: only the silver max label and coin are shown. The min label and coin
		// are placed first, and the max parts are chained after them.
		if (BuyinMaxMoney < 100L)
		{
			this.ulBuyinMaxMoneySliver.gameObject.SetActive(true);
			this.ussBuyinMaxSliver.gameObject.SetActive(true);
			this.ussBuyinMaxGold.gameObject.SetActive(false);
			this.ulBuyinMaxMoneyGold.gameObject.SetActive(false);
			this.ulBuyinMinMoney.text = gPTBuffer.GetMoneyString(BuyinMinMoney);
			this.ulBuyinMinMoney.AssumeNaturalSize();
			this.ulBuyinMaxMoneySliver.text = " - " + BuyinMaxMoney.ToString();
			this.ulBuyinMaxMoneySliver.AssumeNaturalSize();
			// Starts the min label at x = 540 and moves it 5 units left for each character the max
			// text has beyond the 3-character " - " prefix and the min text's length. For example,
			// " - 50" against a one-character min text gives 5 × (5 − 1 − 3) = 5, so x becomes
			// 535.
			if (BuyinMinMoney.ToString().Length < BuyinMaxMoney.ToString().Length)
			{
				this.ulBuyinMinMoney.transform.localPosition = new Vector3(540f - 5f * (float)(this.ulBuyinMaxMoneySliver.text.Length - this.ulBuyinMinMoney.text.Length - 3), this.ulBuyinMinMoney.transform.localPosition.y, 0f);
				this.ussBuyinMinGold.transform.localPosition = new Vector3(this.ulBuyinMinMoney.transform.localPosition.x, this.ussBuyinMinGold.transform.localPosition.y, 0f);
			}
			else
			{
				this.ulBuyinMinMoney.transform.localPosition = new Vector3(540f, this.ulBuyinMinMoney.transform.localPosition.y, 0f);
				this.ussBuyinMinGold.transform.localPosition = new Vector3(this.ulBuyinMinMoney.transform.localPosition.x, this.ussBuyinMinGold.transform.localPosition.y, 0f);
			}
			this.ulBuyinMaxMoneySliver.transform.localPosition = new Vector3(this.ussBuyinMinGold.transform.localPosition.x + (float)this.ussBuyinMinGold.width, this.ulBuyinMaxMoneySliver.transform.localPosition.y, 0f);
			this.ussBuyinMaxSliver.transform.localPosition = new Vector3(this.ulBuyinMaxMoneySliver.transform.localPosition.x + (float)this.ulBuyinMaxMoneySliver.width, this.ussBuyinMaxSliver.transform.localPosition.y, 0f);
		}
		else if (BuyinMaxMoney < 1000000L)
		{
			this.ulBuyinMaxMoneySliver.gameObject.SetActive(true);
			this.ussBuyinMaxSliver.gameObject.SetActive(true);
			this.ussBuyinMaxGold.gameObject.SetActive(true);
			this.ulBuyinMaxMoneyGold.gameObject.SetActive(true);
			if (BuyinMaxMoney % 100L == 0L)
			{
				this.ulBuyinMaxMoneySliver.gameObject.SetActive(false);
				this.ussBuyinMaxSliver.gameObject.SetActive(false);
			}
			this.ulBuyinMinMoney.text = gPTBuffer.GetMoneyString(BuyinMinMoney);
			this.ulBuyinMinMoney.AssumeNaturalSize();
			this.ulBuyinMaxMoneySliver.text = (BuyinMaxMoney % 100L).ToString();
			this.ulBuyinMaxMoneySliver.AssumeNaturalSize();
			this.ulBuyinMaxMoneyGold.text = " - " + gPTBuffer.GetMoneyString(BuyinMaxMoney / 100L);
			this.ulBuyinMaxMoneyGold.AssumeNaturalSize();
			if (BuyinMinMoney.ToString().Length < BuyinMaxMoney.ToString().Length)
			{
				if (BuyinMaxMoney % 100L == 0L)
				{
					this.ulBuyinMinMoney.transform.localPosition = new Vector3(540f - 5f * (float)(this.ulBuyinMaxMoneyGold.text.Length - this.ulBuyinMinMoney.text.Length - 3), this.ulBuyinMinMoney.transform.localPosition.y, 0f);
				}
				else
				{
					// When a silver remainder is shown, the line moves further left: 5 units per
					// remainder character, plus another 15.
					this.ulBuyinMinMoney.transform.localPosition = new Vector3(540f - 5f * (float)(this.ulBuyinMaxMoneyGold.text.Length - this.ulBuyinMinMoney.text.Length - 3 + this.ulBuyinMaxMoneySliver.text.Length) - 15f, this.ulBuyinMinMoney.transform.localPosition.y, 0f);
				}
				this.ussBuyinMinGold.transform.localPosition = new Vector3(this.ulBuyinMinMoney.transform.localPosition.x, this.ussBuyinMinGold.transform.localPosition.y, 0f);
			}
			else
			{
				this.ulBuyinMinMoney.transform.localPosition = new Vector3(540f, this.ulBuyinMinMoney.transform.localPosition.y, 0f);
				this.ussBuyinMinGold.transform.localPosition = new Vector3(this.ulBuyinMinMoney.transform.localPosition.x, this.ussBuyinMinGold.transform.localPosition.y, 0f);
			}
			// Each part is placed at the previous part's x plus its width, so the line reads: min,
			// coin, " - max", gold coin, silver, silver coin.
			this.ulBuyinMaxMoneyGold.transform.localPosition = new Vector3(this.ussBuyinMinGold.transform.localPosition.x + (float)this.ussBuyinMinGold.width, this.ulBuyinMaxMoneyGold.transform.localPosition.y, 0f);
			this.ussBuyinMaxGold.transform.localPosition = new Vector3(this.ulBuyinMaxMoneyGold.transform.localPosition.x + (float)this.ulBuyinMaxMoneyGold.width, this.ussBuyinMaxGold.transform.localPosition.y, 0f);
			this.ulBuyinMaxMoneySliver.transform.localPosition = new Vector3(this.ussBuyinMaxGold.transform.localPosition.x + (float)this.ussBuyinMaxGold.width, this.ulBuyinMaxMoneySliver.transform.localPosition.y, 0f);
			this.ussBuyinMaxSliver.transform.localPosition = new Vector3(this.ulBuyinMaxMoneySliver.transform.localPosition.x + (float)this.ulBuyinMaxMoneySliver.width, this.ussBuyinMaxSliver.transform.localPosition.y, 0f);
		}
		else
		{
			this.ulBuyinMaxMoneySliver.gameObject.SetActive(false);
			this.ussBuyinMaxSliver.gameObject.SetActive(false);
			this.ussBuyinMaxGold.gameObject.SetActive(true);
			this.ulBuyinMaxMoneyGold.gameObject.SetActive(true);
			this.ulBuyinMinMoney.text = gPTBuffer.GetMoneyString(BuyinMinMoney);
			this.ulBuyinMinMoney.AssumeNaturalSize();
			this.ulBuyinMaxMoneyGold.text = " - " + gPTBuffer.GetMoneyString(BuyinMaxMoney / 100L);
			this.ulBuyinMaxMoneyGold.AssumeNaturalSize();
			if (BuyinMinMoney.ToString().Length < BuyinMaxMoney.ToString().Length)
			{
				this.ulBuyinMinMoney.transform.localPosition = new Vector3(540f - 5f * (float)(this.ulBuyinMaxMoneyGold.text.Length - this.ulBuyinMinMoney.text.Length - 3), this.ulBuyinMinMoney.transform.localPosition.y, 0f);
				this.ussBuyinMinGold.transform.localPosition = new Vector3(this.ulBuyinMinMoney.transform.localPosition.x, this.ussBuyinMinGold.transform.localPosition.y, 0f);
			}
			else
			{
				this.ulBuyinMinMoney.transform.localPosition = new Vector3(540f, this.ulBuyinMinMoney.transform.localPosition.y, 0f);
				this.ussBuyinMinGold.transform.localPosition = new Vector3(this.ulBuyinMinMoney.transform.localPosition.x, this.ussBuyinMinGold.transform.localPosition.y, 0f);
			}
			this.ulBuyinMaxMoneyGold.transform.localPosition = new Vector3(this.ussBuyinMinGold.transform.localPosition.x + (float)this.ussBuyinMinGold.width, this.ulBuyinMaxMoneyGold.transform.localPosition.y, 0f);
			this.ussBuyinMaxGold.transform.localPosition = new Vector3(this.ulBuyinMaxMoneyGold.transform.localPosition.x + (float)this.ulBuyinMaxMoneyGold.width, this.ussBuyinMaxGold.transform.localPosition.y, 0f);
		}
		this.ulBlindMoney.text = gPTBuffer.GetMoneyString(BlindMoney);
		this.ulStakeMoney.text = " / " + gPTBuffer.GetMoneyString(StakeMoney);
		this.ulStakeMoney.AssumeNaturalSize();
		this.ulBlindMoney.AssumeNaturalSize();
		// The blind/stake line uses the same rule as the buy-in line: the blind starts at 540 and
		// shifts left when the stake text is longer. The " / stake" label and its coin are then
		// chained after the blind coin.
		if (BlindMoney.ToString().Length < StakeMoney.ToString().Length)
		{
			this.ulBlindMoney.transform.localPosition = new Vector3(540f - 5f * (float)(this.ulStakeMoney.text.Length - this.ulBlindMoney.text.Length - 3), this.ulBlindMoney.transform.localPosition.y, 0f);
			this.ussBlindGold.transform.localPosition = new Vector3(this.ulBlindMoney.transform.localPosition.x, this.ussBlindGold.transform.localPosition.y, 0f);
		}
		else
		{
			this.ulBlindMoney.transform.localPosition = new Vector3(540f, this.ulBlindMoney.transform.localPosition.y, 0f);
			this.ussBlindGold.transform.localPosition = new Vector3(this.ulBlindMoney.transform.localPosition.x, this.ussBlindGold.transform.localPosition.y, 0f);
		}
		this.ulStakeMoney.transform.localPosition = new Vector3(this.ussBlindGold.transform.localPosition.x + (float)this.ussBlindGold.width, this.ulStakeMoney.transform.localPosition.y, 0f);
		this.ussStakeGold.transform.localPosition = new Vector3(this.ulStakeMoney.transform.localPosition.x + (float)this.ulStakeMoney.width, this.ussStakeGold.transform.localPosition.y, 0f);
	}

	/// <summary>
	/// Rebuilds the ante grid from the current level's ante table and fills in the summary for the
	/// row marked as default. It then selects a default ante and resets speed and player count to
	/// Normal and 7.
	/// </summary>
	public void Show()
	{
		int num = 0;
		Transform transform = base.transform.FindChild("PANEL_ANTILIST/Grid").transform;
		Transform[] componentsInChildren = transform.GetComponentsInChildren<Transform>(true);
		// The loop stops before index 0, because that entry is the grid's own transform.
		// DestroyImmediate is needed: with a deferred Destroy, the old items would still be found
		// by _input_EntryMoney and the new ones rejected as duplicates.
		for (int i = componentsInChildren.Length - 1; i > 0; i--)
		{
			UnityEngine.Object.DestroyImmediate(componentsInChildren[i].gameObject);
		}
		this._pR_Info.csANTE.setLevel(this._stInfo.nChLevel);
		int num2 = 0;
		long num3 = 0L;
		// Reads the stored default ante before the grid is built. It is compared with the largest
		// ante added below.
		long _get_Default = this._pR_Info.csANTE.get_Default();
		if (this._stInfo.nPlatinum == 1)
		{
			int num4 = 0;
			num2 = this._pR_Info.csANTE.get_Count(this._stInfo.nChLevel, ref num4);
			// Walks indices from highest to lowest. An entry is added only when its ante is not
			// already in the grid and the player's money passes check_entry.
			for (int j = num2 - 1; j >= 0; j--)
			{
				if (this._input_EntryMoney(j, this._stInfo.nChLevel))
				{
					string text = string.Empty;
					long ante_char = this._pR_Info.csANTE.getAnte_char(j, ref text);
					GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					gameObject.name = "ITEM_ANTI" + text;
					gameObject.transform.parent = transform;
					gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
					gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
					// Indexes gPTBuffer.lastAnte99.lANTE with the same j as csANTE, so the two
					// tables have to line up and lANTE must hold at least num2 rows.
					gameObject.GetComponent<ITEM_ANTI>().TempANTE = gPTBuffer.lastAnte99.lANTE[j];
					// The row flagged nDEFAULT_ANTE fills the summary and the buy label. If
					// several rows are flagged, the last one processed (the lowest index) wins. If
					// none is flagged, the labels keep their earlier text.
					if (gPTBuffer.lastAnte99.lANTE[j].nDEFAULT_ANTE == 1)
					{
						this.SetMoney(gPTBuffer.__INT64(gPTBuffer.lastAnte99.lANTE[j].nBLIND_H, gPTBuffer.lastAnte99.lANTE[j].nBLIND_L), gPTBuffer.__INT64(gPTBuffer.lastAnte99.lANTE[j].nANTE_H, gPTBuffer.lastAnte99.lANTE[j].nANTE_L), gPTBuffer.__INT64(gPTBuffer.lastAnte99.lANTE[j].nBUYIN_MIN_H, gPTBuffer.lastAnte99.lANTE[j].nBUYIN_MIN_L), gPTBuffer.__INT64(gPTBuffer.lastAnte99.lANTE[j].nBUYIN_MAX_H, gPTBuffer.lastAnte99.lANTE[j].nBUYIN_MAX_L));
						this.TempANTI.TempANTE = gPTBuffer.lastAnte99.lANTE[j];
						this.SetBuyMoney(gPTBuffer.__INT64(this.TempANTI.TempANTE.nBUYIN_MIN_H, this.TempANTI.TempANTE.nBUYIN_MIN_L), this.sprBuyGoldCoin, this.sprBuySliverCoin, this.lbBuyGold, this.lbBuySliver, 0);
					}
					UILabel[] componentsInChildren2 = gameObject.GetComponentsInChildren<UILabel>(true);
					// An ante of 0 shows the zero-ante text with the coin sprite hidden. Under 100
					// it shows the string from getAnte_char with the silver coin. Otherwise it
					// shows ante / 100 with the gold coin.
					if (ante_char == 0L)
					{
						componentsInChildren2[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite component = gameObject.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						component.enabled = false;
					}
					else
					{
						UISprite component2 = gameObject.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						if (ante_char < 100L)
						{
							componentsInChildren2[0].text = text;
							component2.spriteName = "i_silver";
						}
						else
						{
							componentsInChildren2[0].text = gPTBuffer.GetMoneyString(ante_char / 100L);
							component2.spriteName = "i_gold";
						}
					}
					UIButtonMessage component3 = gameObject.GetComponent<UIButtonMessage>();
					// Points the item's button message at this dialog instead of the item itself.
					component3.target = base.gameObject;
					ITEM_ANTI component4 = gameObject.GetComponent<ITEM_ANTI>();
					component4._nAntiMoney = ante_char;
					component4._szAntiMoney = text;
					// Keeps the largest ante that was actually added, for the default choice
					// below.
					if (num3 < ante_char)
					{
						num3 = ante_char;
					}
					num++;
				}
			}
			// With zero money the 0 ante is chosen. If there is no stored default, or the largest
			// affordable ante is below it, the largest is chosen; otherwise the stored default is
			// kept. For example, a default of 500 with a largest added ante of 200 selects 200.
			if (gPTBuffer.stMyInfo.n64Money == 0L)
			{
				this._set_Default(0L);
			}
			else if (_get_Default == 0L || num3 < _get_Default)
			{
				this._set_Default(num3);
			}
			else
			{
				this._set_Default(_get_Default);
			}
		}
		else
		{
			// This branch builds the same grid as above. It also fills the Min and Max labels for
			// the default row.
			int num5 = 0;
			num2 = this._pR_Info.csANTE.get_Count(this._stInfo.nChLevel, ref num5);
			for (int k = num2 - 1; k >= 0; k--)
			{
				if (this._input_EntryMoney(k, this._stInfo.nChLevel))
				{
					string text2 = string.Empty;
					long ante_char2 = this._pR_Info.csANTE.getAnte_char(k, ref text2);
					GameObject gameObject2 = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					gameObject2.name = "ITEM_ANTI" + text2;
					gameObject2.transform.parent = transform;
					gameObject2.transform.localPosition = new Vector3(0f, 0f, 0f);
					gameObject2.transform.localScale = new Vector3(1f, 1f, 1f);
					gameObject2.GetComponent<ITEM_ANTI>().TempANTE = gPTBuffer.lastAnte99.lANTE[k];
					if (gPTBuffer.lastAnte99.lANTE[k].nDEFAULT_ANTE == 1)
					{
						this.SetMoney(gPTBuffer.__INT64(gPTBuffer.lastAnte99.lANTE[k].nBLIND_H, gPTBuffer.lastAnte99.lANTE[k].nBLIND_L), gPTBuffer.__INT64(gPTBuffer.lastAnte99.lANTE[k].nANTE_H, gPTBuffer.lastAnte99.lANTE[k].nANTE_L), gPTBuffer.__INT64(gPTBuffer.lastAnte99.lANTE[k].nBUYIN_MIN_H, gPTBuffer.lastAnte99.lANTE[k].nBUYIN_MIN_L), gPTBuffer.__INT64(gPTBuffer.lastAnte99.lANTE[k].nBUYIN_MAX_H, gPTBuffer.lastAnte99.lANTE[k].nBUYIN_MAX_L));
						this.TempANTI.TempANTE = gPTBuffer.lastAnte99.lANTE[k];
						this.SetBuyMoney(gPTBuffer.__INT64(this.TempANTI.TempANTE.nBUYIN_MIN_H, this.TempANTI.TempANTE.nBUYIN_MIN_L), this.sprBuyGoldCoin, this.sprBuySliverCoin, this.lbBuyGold, this.lbBuySliver, 0);
						// Caps the displayed maximum at the player's money. An item flagged
						// default whose buy-in max is above the balance shows the balance instead.
						if (gPTBuffer.__INT64(gPTBuffer.lastAnte99.lANTE[k].nBUYIN_MAX_H, gPTBuffer.lastAnte99.lANTE[k].nBUYIN_MAX_L) > gPTBuffer.stMyInfo.n64Money)
						{
							this.SetBuyMoney(gPTBuffer.stMyInfo.n64Money, this.ussMaxGold, this.ussMaxSliver, this.ulMaxMoneyGold, this.ulMaxMoneySliver, 1);
						}
						else
						{
							this.SetBuyMoney(gPTBuffer.__INT64(gPTBuffer.lastAnte99.lANTE[k].nBUYIN_MAX_H, gPTBuffer.lastAnte99.lANTE[k].nBUYIN_MAX_L), this.ussMaxGold, this.ussMaxSliver, this.ulMaxMoneyGold, this.ulMaxMoneySliver, 1);
						}
						this.SetBuyMoney(gPTBuffer.__INT64(this.TempANTI.TempANTE.nBUYIN_MIN_H, this.TempANTI.TempANTE.nBUYIN_MIN_L), this.ussMinGold, this.ussMinSliver, this.ulMinMoneyGold, this.ulMinMoneySliver, 1);
					}
					UILabel[] componentsInChildren3 = gameObject2.GetComponentsInChildren<UILabel>(true);
					if (ante_char2 == 0L)
					{
						componentsInChildren3[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite component5 = gameObject2.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						component5.enabled = false;
					}
					else
					{
						UISprite component6 = gameObject2.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						if (ante_char2 < 100L)
						{
							componentsInChildren3[0].text = text2;
							component6.spriteName = "i_silver";
						}
						else
						{
							componentsInChildren3[0].text = gPTBuffer.GetMoneyString(ante_char2 / 100L);
							component6.spriteName = "i_gold";
						}
					}
					UIButtonMessage component7 = gameObject2.GetComponent<UIButtonMessage>();
					component7.target = base.gameObject;
					ITEM_ANTI component8 = gameObject2.GetComponent<ITEM_ANTI>();
					component8._nAntiMoney = ante_char2;
					component8._szAntiMoney = text2;
					if (num3 < ante_char2)
					{
						num3 = ante_char2;
					}
					num++;
				}
			}
			if (gPTBuffer.stMyInfo.n64Money == 0L)
			{
				this._set_Default(0L);
			}
			else if (_get_Default == 0L || num3 < _get_Default)
			{
				this._set_Default(num3);
			}
			else
			{
				this._set_Default(_get_Default);
			}
		}
		// Repositions the grid now that all items have been added.
		this._scAntiGrid.Reposition();
		this._scAntiGrid.repositionNow = true;
		this._nCurSelRule = 0;
		this._nCurSelUser = 1;
		this.SwitchFastOrNormal(false);
		this.Switch5or7(false);
	}

	/// <summary>
	/// Resolves index nNo to its ante value. It returns false if any active item already in the
	/// grid resolves to the same value, so each value appears once. Otherwise it returns whether
	/// the player's money passes check_entry for that ante.
	/// </summary>
	private bool _input_EntryMoney(int nNo, int nChLevel)
	{
		long num = 0L;
		// getAnte's return value overwrites num, which was also passed by ref.
		num = this._pR_Info.csANTE.getAnte(nChLevel, nNo, ref num);
		int childCount = this._scAntiGrid.gameObject.transform.childCount;
		string text = string.Empty;
		ITEM_ANTI[] componentsInChildren = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>();
		foreach (ITEM_ANTI current in componentsInChildren)
		{
			text = current._szAntiMoney;
			long num2 = 0L;
			int num3 = this._pR_Info.csANTE.check_Ante_char(this._stInfo.nChLevel, ref text);
			long ante = this._pR_Info.csANTE.getAnte(this._stInfo.nChLevel, num3, ref num2);
			if (ante == num)
			{
				return false;
			}
		}
		return this._pR_Info.csANTE.check_entry(this._stInfo.n64Money, num);
	}

	/// <summary>
	/// Each item's ante string is resolved back to a value. The item equal to nDefaulMoney is
	/// marked and becomes the current selection, and every other item is unmarked. If nothing
	/// matches, nothing is marked and the previous selection fields are kept.
	/// </summary>
	private void _set_Default(long nDefaulMoney)
	{
		string text = string.Empty;
		ITEM_ANTI[] componentsInChildren = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		foreach (ITEM_ANTI current in componentsInChildren)
		{
			text = current._szAntiMoney;
			long num = 0L;
			int num2 = this._pR_Info.csANTE.check_Ante_char(this._stInfo.nChLevel, ref text);
			long ante = this._pR_Info.csANTE.getAnte(this._stInfo.nChLevel, num2, ref num);
			if (ante == nDefaulMoney)
			{
				current.set_Default(true);
				this._nCurSelAnti = current._nAntiMoney;
				this._szCurSelAnti = current._szAntiMoney;
			}
			else
			{
				current.set_Default(false);
			}
		}
	}

	/// <summary>
	/// Handles a click on an ante item. It makes that item the selection and highlights every item
	/// with the same _nAntiMoney. It refreshes the summary, resets the slider to its midpoint and
	/// shows the amount that position maps to.
	/// </summary>
	private void OnSELECTANTI(GameObject obj)
	{
		// bDragSound stays true until OnDragSound runs 0.5 s later, so slider changes in that time
		// do not start DragSound.
		this.bDragSound = true;
		ITEM_ANTI component = obj.GetComponent<ITEM_ANTI>();
		this.TempANTI = component;
		this._nCurSelAnti = component._nAntiMoney;
		this._szCurSelAnti = component._szAntiMoney;
		ITEM_ANTI[] componentsInChildren = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		foreach (ITEM_ANTI current in componentsInChildren)
		{
			if (current._nAntiMoney == this._nCurSelAnti)
			{
				current.set_Default(true);
			}
			else
			{
				current.set_Default(false);
			}
		}
		this.SetMoney(gPTBuffer.__INT64(component.TempANTE.nBLIND_H, component.TempANTE.nBLIND_L), gPTBuffer.__INT64(component.TempANTE.nANTE_H, component.TempANTE.nANTE_L), gPTBuffer.__INT64(component.TempANTE.nBUYIN_MIN_H, component.TempANTE.nBUYIN_MIN_L), gPTBuffer.__INT64(component.TempANTE.nBUYIN_MAX_H, component.TempANTE.nBUYIN_MAX_L));
		this.SetBuyMoney(gPTBuffer.__INT64(component.TempANTE.nBUYIN_MIN_H, component.TempANTE.nBUYIN_MIN_L), this.sprBuyGoldCoin, this.sprBuySliverCoin, this.lbBuyGold, this.lbBuySliver, 0);
		this.uSlider.value = 0.5f;
		long num = gPTBuffer.__INT64(this.TempANTI.TempANTE.nBUYIN_MAX_H, this.TempANTI.TempANTE.nBUYIN_MAX_L);
		long num2 = gPTBuffer.__INT64(this.TempANTI.TempANTE.nBUYIN_MIN_H, this.TempANTI.TempANTE.nBUYIN_MIN_L);
		long num3 = 1L;
		long num4 = 0L;
		// Picks the slider step from the buy-in minimum. A minimum that is not listed keeps a step
		// of 1.
		switch (num2)
		{
		case 10L:
			num3 = 1L;
			break;
		case 50L:
			num3 = 5L;
			break;
		case 100L:
			num3 = 10L;
			break;
		default:
			switch (num2)
			{
			case 1000L:
				num3 = 200L;
				break;
			case 5000L:
				num3 = 1000L;
				break;
			case 10000L:
				num3 = 2000L;
				break;
			case 50000L:
				num3 = 10000L;
				break;
			case 100000L:
				num3 = 20000L;
				break;
			case 500000L:
				num3 = 100000L;
				break;
			case 1000000L:
				num3 = 200000L;
				break;
			case 5000000L:
				num3 = 1000000L;
				break;
			case 10000000L:
				num3 = 2000000L;
				break;
			}
			break;
		}
		// The top of the range is the buy-in max, capped at the player's money.
		if (num > gPTBuffer.stMyInfo.n64Money)
		{
			num = gPTBuffer.stMyInfo.n64Money;
		}
		this.SetBuyMoney(num, this.ussMaxGold, this.ussMaxSliver, this.ulMaxMoneyGold, this.ulMaxMoneySliver, 1);
		this.SetBuyMoney(num2, this.ussMinGold, this.ussMinSliver, this.ulMinMoneyGold, this.ulMinMoneySliver, 1);
		// Counts the steps between min and max, rounding up. For min 1000 and a capped max of
		// 7050: 6050 / 200 = 30 with remainder 50, so there are 31 steps.
		num4 = (num - num2) / num3;
		if ((num - num2) % num3 > 0L)
		{
			num4 += 1L;
		}
		// A slider position on the last step gives max itself; any other gives min + step × whole
		// steps. With min 1000, max 10000 and step 200 there are 45 steps, so 0.5 gives 22 × 200 +
		// 1000 = 5400. When max equals min, 0/0 is NaN, which is not 1, so the result is min.
		long test64Val = Convert.ToInt64(((float)(int)(this.uSlider.value * (float)num4) / (float)num4 == 1f) ? num : ((int)(this.uSlider.value * (float)num4) * num3 + num2));
		// Clamps to the minimum, which also covers a max below min when the player has less money
		// than the buy-in minimum.
		if (test64Val < num2)
		{
			test64Val = num2;
		}
		// For minimums of 1000 and up, the amount is cut down to a whole multiple of 100, so a
		// 7050 max becomes 7000.
		if (num2 >= 1000L)
		{
			test64Val = test64Val / 100L * 100L;
		}
		this.SetBuyMoney(test64Val, this.sprBuyGoldCoin, this.sprBuySliverCoin, this.lbBuyGold, this.lbBuySliver, 0);
		base.Invoke("OnDragSound", 0.5f);
	}

	private void OnDragSound()
	{
		this.bDragSound = false;
	}

	private void OnFast()
	{
		this._nCurSelRule = 1;
		this.SwitchFastOrNormal(true);
	}

	private void OnNormal()
	{
		this._nCurSelRule = 0;
		this.SwitchFastOrNormal(false);
	}

	/// <summary>
	/// Selecting 5 players stores 0, which GetRoomOptionUsers maps to 5.
	/// </summary>
	private void On5()
	{
		this._nCurSelUser = 0;
		this.Switch5or7(true);
	}

	private void On7()
	{
		this._nCurSelUser = 1;
		this.Switch5or7(false);
	}

	private int GetRoomOptionUsers()
	{
		if (this._nCurSelUser == 0)
		{
			return 5;
		}
		return 7;
	}

	/// <summary>
	/// Fills the room request and sends it, then clears the record and hides the dialog.
	/// </summary>
	private void OnOK()
	{
		this._pR_Info.bOpen = true;
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
		string text = this._szCurSelAnti;
		Debug.Log("MAKEROOM SelAnte : " + text);
		// Resolves the selected ante string to an index, reads the ante value for that index into
		// nMoney, then looks up the index again from the value.
		this._pR_Info.nRule4 = this._pR_Info.csANTE.check_Ante_char(this._stInfo.nChLevel, ref text);
		this._pR_Info.nMoney = this._pR_Info.csANTE.getAnte(this._pR_Info.nRule4, ref this._pR_Info.nMoney);
		this._pR_Info.nRule4 = this._pR_Info.csANTE.get_IDX(this._pR_Info.nMoney);
		// Splits the buy amount at 100,000,000 so that each part fits an int. For example,
		// 12,345,678,901 becomes nValue1 = 123 and nValue2 = 45,678,901.
		this._pR_Info.nValue1 = (int)(this.lBuyMoney / 100000000L);
		this._pR_Info.nValue2 = (int)(this.lBuyMoney % 100000000L);
		Debug.Log("MAKEROOM Check Ante : " + this._pR_Info.nMoney.ToString());
		Debug.Log("MAKEROOM   IDX Ante : " + this._pR_Info.nRule1.ToString());
		this._pR_Info.nRule1 = this._nCurSelRule;
		this._pR_Info.bIpblock = false;
		this._pR_Info.nMaxUser = this.GetRoomOptionUsers();
		gPTBuffer.req_MakeRoom99(this._pR_Info);
		// clear(true) runs after the request is sent, so the record is reset only once
		// req_MakeRoom99 has it.
		this._pR_Info.clear(true);
		this.EnableWindow(false);
	}

	/// <summary>
	/// Moves the slider to 0 and shows the current row's buy-in minimum.
	/// </summary>
	private void OnMin()
	{
		this.uSlider.value = 0f;
		this.SetBuyMoney(gPTBuffer.__INT64(this.TempANTI.TempANTE.nBUYIN_MIN_H, this.TempANTI.TempANTE.nBUYIN_MIN_L), this.sprBuyGoldCoin, this.sprBuySliverCoin, this.lbBuyGold, this.lbBuySliver, 0);
	}

	/// <summary>
	/// Shows the buy-in maximum, capped at the player's money, and moves the slider to 1.
	/// </summary>
	private void OnMax()
	{
		long num = gPTBuffer.__INT64(this.TempANTI.TempANTE.nBUYIN_MAX_H, this.TempANTI.TempANTE.nBUYIN_MAX_L);
		if (num > gPTBuffer.stMyInfo.n64Money)
		{
			num = gPTBuffer.stMyInfo.n64Money;
		}
		this.uSlider.value = 1f;
		this.SetBuyMoney(num, this.sprBuyGoldCoin, this.sprBuySliverCoin, this.lbBuyGold, this.lbBuySliver, 0);
	}

	/// <summary>
	/// Maps the slider position to an amount with the same step, rounding and clamping rules as
	/// OnSELECTANTI. It then starts the drag-sound loop once per drag.
	/// </summary>
	public void sliderChange()
	{
		long num = gPTBuffer.__INT64(this.TempANTI.TempANTE.nBUYIN_MAX_H, this.TempANTI.TempANTE.nBUYIN_MAX_L);
		long num2 = gPTBuffer.__INT64(this.TempANTI.TempANTE.nBUYIN_MIN_H, this.TempANTI.TempANTE.nBUYIN_MIN_L);
		long num3 = 1L;
		long num4 = 0L;
		switch (num2)
		{
		case 10L:
			num3 = 1L;
			break;
		case 50L:
			num3 = 5L;
			break;
		case 100L:
			num3 = 10L;
			break;
		default:
			switch (num2)
			{
			case 1000L:
				num3 = 200L;
				break;
			case 5000L:
				num3 = 1000L;
				break;
			case 10000L:
				num3 = 2000L;
				break;
			case 50000L:
				num3 = 10000L;
				break;
			case 100000L:
				num3 = 20000L;
				break;
			case 500000L:
				num3 = 100000L;
				break;
			case 1000000L:
				num3 = 200000L;
				break;
			case 5000000L:
				num3 = 1000000L;
				break;
			case 10000000L:
				num3 = 2000000L;
				break;
			}
			break;
		}
		if (num > gPTBuffer.stMyInfo.n64Money)
		{
			num = gPTBuffer.stMyInfo.n64Money;
		}
		num4 = (num - num2) / num3;
		if ((num - num2) % num3 > 0L)
		{
			num4 += 1L;
		}
		long test64Val = Convert.ToInt64(((float)(int)(this.uSlider.value * (float)num4) / (float)num4 == 1f) ? num : ((int)(this.uSlider.value * (float)num4) * num3 + num2));
		if (test64Val < num2)
		{
			test64Val = num2;
		}
		if (num2 >= 1000L)
		{
			test64Val = test64Val / 100L * 100L;
		}
		this.SetBuyMoney(test64Val, this.sprBuyGoldCoin, this.sprBuySliverCoin, this.lbBuyGold, this.lbBuySliver, 0);
		// StartCoroutine cannot run on an inactive object. When EnableWindow(true) calls this
		// before activation, the loop is skipped and only the flag is set.
		if (!this.bDragSound && base.gameObject.activeSelf)
		{
			base.StartCoroutine("DragSound");
		}
		this.bDragSound = true;
	}

	/// <summary>
	/// Records lBuyMoney as lOldBuyMoney, waits 0.2 s, then restarts itself by name. It repeats
	/// this way until OnDragFinished stops it.
	/// </summary>
	private System.Collections.IEnumerator DragSound()
	{
		if (this.lBuyMoney != this.lOldBuyMoney)
		{
			this.lOldBuyMoney = this.lBuyMoney;
		}
		yield return new WaitForSeconds(0.2f);
		base.StopCoroutine("DragSound");
		base.StartCoroutine("DragSound");
		yield break;
	}

	/// <summary>
	/// Stops the DragSound loop and sound channel 1, then clears the flag so the next drag can
	/// start the loop again.
	/// </summary>
	public void OnDragFinished()
	{
		base.StopCoroutine("DragSound");
		MAIN_SOUND.Instance.stop(1);
		this.bDragSound = false;
	}

	/// <summary>
	/// Shows lMoney as coins: silver only under 100, gold only (lMoney / 100) from 1,000,000 up,
	/// otherwise gold with a silver remainder unless that remainder is 0. It also always stores
	/// lMoney in lBuyMoney.
	/// </summary>
	public void SetBuyMoney(long lMoney, UISprite sprGoldCoin, UISprite sprSliverCoin, UILabel lbGold, UILabel lbSliver, int mode = 0)
	{
		this.lBuyMoney = lMoney;
		sprGoldCoin.enabled = true;
		sprSliverCoin.enabled = true;
		lbGold.enabled = true;
		lbSliver.enabled = true;
		if (lMoney < 100L)
		{
			sprGoldCoin.enabled = false;
			lbGold.enabled = false;
			lbSliver.text = gPTBuffer.GetMoneyString(lMoney);
			lbSliver.AssumeNaturalSize();
			// Mode 0 places the label 12 units left of the title's x. Mode 1 uses a fixed x of
			// 514. Any other mode leaves the position as it was.
			if (mode == 0)
			{
				lbSliver.transform.localPosition = new Vector3(this.ulTitle.transform.localPosition.x - 12f, lbSliver.transform.localPosition.y, 0f);
			}
			else if (mode == 1)
			{
				lbSliver.transform.localPosition = new Vector3(514f, lbSliver.transform.localPosition.y, 0f);
			}
		}
		else if (lMoney >= 1000000L)
		{
			sprSliverCoin.enabled = false;
			lbSliver.enabled = false;
			lbGold.text = gPTBuffer.GetMoneyString(lMoney / 100L);
			lbGold.AssumeNaturalSize();
			if (mode == 0)
			{
				lbGold.transform.localPosition = new Vector3(this.ulTitle.transform.localPosition.x - 12f, lbGold.transform.localPosition.y, 0f);
			}
			else if (mode == 1)
			{
				lbGold.transform.localPosition = new Vector3(514f, lbGold.transform.localPosition.y, 0f);
			}
		}
		else
		{
			if (lMoney % 100L == 0L)
			{
				sprSliverCoin.enabled = false;
				lbSliver.enabled = false;
			}
			lbGold.text = gPTBuffer.GetMoneyString(lMoney / 100L);
			lbGold.AssumeNaturalSize();
			// When a silver remainder follows, the gold label starts further left (−42 instead of
			// −12, or 488 instead of 514). For 12345 the result is gold 123 followed by silver 45.
			if (mode == 0)
			{
				if (lMoney % 100L == 0L)
				{
					lbGold.transform.localPosition = new Vector3(this.ulTitle.transform.localPosition.x - 12f, lbGold.transform.localPosition.y, 0f);
				}
				else
				{
					lbGold.transform.localPosition = new Vector3(this.ulTitle.transform.localPosition.x - 42f, lbGold.transform.localPosition.y, 0f);
				}
			}
			else if (mode == 1)
			{
				if (lMoney % 100L == 0L)
				{
					lbGold.transform.localPosition = new Vector3(514f, lbGold.transform.localPosition.y, 0f);
				}
				else
				{
					lbGold.transform.localPosition = new Vector3(488f, lbGold.transform.localPosition.y, 0f);
				}
			}
			lbSliver.text = gPTBuffer.GetMoneyString(lMoney % 100L);
			lbSliver.AssumeNaturalSize();
			// Places the silver label after the gold label's half scaled width, the gold coin's
			// width and its own half width, so the parts sit side by side from their centres.
			lbSliver.transform.localPosition = new Vector3(lbGold.transform.localPosition.x + (float)lbGold.width * lbGold.transform.localScale.x / 2f + (float)sprGoldCoin.width + (float)lbSliver.width * lbSliver.transform.localScale.x / 2f, lbSliver.transform.localPosition.y, 0f);
		}
		// Each coin sits at its label's x plus half its scaled width.
		sprGoldCoin.transform.localPosition = new Vector3(lbGold.transform.localPosition.x + (float)lbGold.width * lbGold.transform.localScale.x / 2f, sprGoldCoin.transform.localPosition.y, 0f);
		sprSliverCoin.transform.localPosition = new Vector3(lbSliver.transform.localPosition.x + (float)lbSliver.width * lbSliver.transform.localScale.x / 2f, sprSliverCoin.transform.localPosition.y, 0f);
	}

	private void OnCANCEL()
	{
		this.EnableWindow(false);
	}

	private void SetBlendWallScreen(float blend)
	{
		this.sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}

	/// <summary>
	/// Called by name 0.1 s after the dialog opens. It brings the toggle sprites in line with the
	/// stored speed and player-count choices and clears bDragSound, which the opening sliderChange
	/// call left set.
	/// </summary>
	private void UpdateButton()
	{
		if (this._nCurSelRule == 0)
		{
			this.SwitchFastOrNormal(false);
		}
		else
		{
			this.SwitchFastOrNormal(true);
		}
		if (this._nCurSelUser == 0)
		{
			this.Switch5or7(true);
		}
		else
		{
			this.Switch5or7(false);
		}
		this.bDragSound = false;
	}

	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			// Sets the buy label from the slider midpoint using the current TempANTI row, so a row
			// should already be loaded.
			this.uSlider.value = 0.5f;
			this.sliderChange();
			base.gameObject.GetComponent<UIPanel>().depth = 100;
			this.upAntiLIst.depth = 110;
			this.SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(this.sprWScreen.gameObject, false);
			// Registers the backdrop and fades its alpha from 0 to 0.7, after
			// SetBlendWallScreen(0) has set the starting value.
			AniTickMgrMain.Instance.SetAniBlend(this.sprWScreen.gameObject, this.sprWScreen, 60, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(this.sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			AniTickMgrMain.Instance.UTIL_TimeCallBack(base.gameObject, "UpdateButton", 0, 0.1f);
		}
		else
		{
			// The negative depths push the panel and the ante list behind other panels while
			// hidden.
			base.gameObject.GetComponent<UIPanel>().depth = -100;
			this.upAntiLIst.depth = -110;
		}
		base.gameObject.SetActive(onOff);
	}
}
