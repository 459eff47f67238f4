/*
 * Shows an info backdrop and text on request, makes both pulse by stepping a shared alpha in
 * Update, and hides them after ten seconds. EnableAvtInfo(true) resets the pulse and timer and
 * sets actionMode, which gates Update. EnableAvtInfo(false) clears that flag and disables both
 * widgets.
 */
using UnityEngine;

public class MainLobbyButtons : MonoBehaviour {

	// class instance..
	public  static MainLobbyButtons Instance;
	//
	public  UISprite				usAvtInfoGnd;		// 버튼을 누를경우 보여지는 설명창
	public	UILabel					usAvtInfoTxt;
	private int						actionMode;		//	0: no action, 1: enable
	private float					frameTick;
	private float					frameLifeDelay;	// 일정시간 보여진후 자동으로 사라짐.
	private float					avtInfoBlend;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		EnableAvtInfo(false);
	}

	// Update is called once per frame
	void Update () {
		if ( actionMode == 0 ) return;

		frameLifeDelay	-= Time.deltaTime;
		frameTick		+= Time.deltaTime;
		if ( frameTick < 0.05f ) return;
		frameTick		= 0;
		
		// avtInfoBlend runs from 0 to 2 and the alpha is its distance from 1, so the fade goes
		// from 1 down to 0 and back up. At 0.07 per 0.05 s step it wraps after 29 steps, about
		// 1.45 s.
		avtInfoBlend	+= 0.07f;
		if ( avtInfoBlend > 2.0f ) avtInfoBlend = 0.0f;
		if ( avtInfoBlend < 1 )
		{
			SetBlendToAvtInfo(1-avtInfoBlend);
		}
		else
		{
			SetBlendToAvtInfo(avtInfoBlend-1);
		}

		if ( frameLifeDelay < 0.0f )
		{
			EnableAvtInfo(false);
		}
	}

	private void	SetBlendToAvtInfo(float blend)
	{
		usAvtInfoGnd.color		= new Color(usAvtInfoGnd.color.r,usAvtInfoGnd.color.g,usAvtInfoGnd.color.b,blend);
		usAvtInfoTxt.color		= new Color(usAvtInfoTxt.color.r,usAvtInfoTxt.color.g,usAvtInfoTxt.color.b,blend);
	}

	// 버튼을 누를경우 설명창이 보여짐
	public  void		EnableAvtInfo(bool onOff)
	{
		if ( onOff )
		{
			avtInfoBlend	= 0.0f;
			SetBlendToAvtInfo(1-avtInfoBlend);
			frameTick		= 0;
			frameLifeDelay	= 10.0f;
			actionMode		= 1;
		}
		else
		{
			actionMode		= 0;
		}
		usAvtInfoGnd.enabled = onOff;
		usAvtInfoTxt.enabled = onOff;
	}
}
