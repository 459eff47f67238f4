/*
 * Volume slider popup that applies each slider change to MAIN_SOUND and saves it to Config. It
 * closes itself after three seconds with no change, and both opening and each change reset that
 * countdown.
 */
using UnityEngine;

public class PANTurnVolume : MonoBehaviour {

	// class instance..
	public  static PANTurnVolume			Instance;
	//
	public  UIPanel						upWin;
	public	UISlider					_scVolume;
	private bool						isEnable;					// 사용 중
	private float						frameTick;

	void Awake ()
	{	
		Instance				= this;
	}

	// Use this for initialization
	void Start ()
	{	
		EnableWindow(false);
	}

	// Update is called once per frame
	void Update ()
	{
		if ( !isEnable)									return;
		
		frameTick				-= Time.deltaTime;	// 3초이상 설정이 없으면 자동으로 닫히게한다.
		if ( frameTick < 0 ) EnableWindow(false);
	}

	private void OnSliderChange()
	{
		MAIN_SOUND.Instance.volume(_scVolume.value);
		frameTick				= 3.0f;
		// Stored as an integer in thousandths, e.g. 0.35 becomes 350. EnableWindow divides by 1000
		// to restore the slider.
		Config.setInt(CONFIGIDX.OPTION_VOLUME,(int)(_scVolume.value*1000.0f));
	}

	public void EnableToggle()
	{
		EnableWindow(!isEnable);
	}

	public void EnableWindow(bool onOff)
	{
		if ( onOff )
		{
			LogicHelper.SetZtoLocalPosition(upWin.transform,-20);
			float valume		= (float)Config.getInt(CONFIGIDX.OPTION_VOLUME) / 1000.0f;
			_scVolume.value		= valume;
		}
		else
		{
			LogicHelper.SetZtoLocalPosition(upWin.transform,10);
		}
		upWin.gameObject.SetActive(onOff);
		if ( onOff )	frameTick	= 3.0f;

		isEnable				= onOff;
	}
}
