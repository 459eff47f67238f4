/*
 * Flies a gold sprite from a touched screen point toward local (-50,270) while it grows, shrinks
 * and fades, then asks MainHomeGoldBox to delete the box identified by the stored index pair.
 * SetSpotPoint must be called before EnableShow, because EnableShow computes the per-tick step
 * from spotX/spotY.
 */
using UnityEngine;

public class PANEL_TakeGoldAni : MonoBehaviour 
{
	public static PANEL_TakeGoldAni Instance;

	public UISprite usGold;

	private bool bActive;
	private float spotX;
	private float spotY;
	
	private float[] sizeGold;
	private float sizePer;
	private float blendPer;
	
	private float frameTick;
	private int frameTickCount;
	
	private float stepX;
	private float stepY;

	private float targetX = -50;
	private float targetY = 270;

	private float screenWRate;
	private float screenHRate;

	private int delHIdx;
	private int delLIdx;
	
	
	void Awake() 
	{
		Instance = this;
		
		// Rates map device pixels into a 960x640 layout, so SetSpotPoint works in that space.
		screenWRate = 960f / Screen.width;
		screenHRate = 640f / Screen.height;
	}
	
	// Use this for initialization
	void Start () 
	{
		usGold.enabled = false;
		
		sizeGold = new float[2];
		sizeGold[0] = usGold.transform.localScale.x;
		sizeGold[1] = usGold.transform.localScale.y;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if ( bActive == false ) return;
		
		frameTick += Time.deltaTime;
		if ( frameTick < 0.02f ) return; 
		frameTick = 0f;
		
		// Over 21 ticks of at least 0.02s, scale rises from 0.7 by 0.07 per tick for 8 ticks to
		// 1.26, then falls by 0.05 per tick to 0.61. Alpha drops 0.03 per tick to 0.37.
		if ( frameTickCount < 8 ) sizePer += 0.07f;
		else sizePer -= 0.05f;
		
		blendPer -= 0.03f;
		if ( blendPer < 0f ) blendPer = 0f;
		
		usGold.transform.localScale = new Vector3(sizeGold[0] * sizePer, sizeGold[1] * sizePer, 1f);
		usGold.color = new Color(1f, 1f, 1f, blendPer);
		
		
		spotX += stepX;
		spotY += stepY;
		usGold.transform.localPosition = new Vector3(spotX, spotY, 0f);
		
		
		frameTickCount++; 
		// The count exceeds 20 after the 21st tick. Deletion of the gold box waits until then.
		if ( frameTickCount > 20 )
		{
			usGold.enabled = false;
			bActive = false;

			MainHomeGoldBox.Instance.DeleteGoldBoxInfo(delHIdx, delLIdx);
		}
		
	}
	
	/// <summary>
	/// Example: on a 1920x1280 screen, point (960,320) scales to (480,160). screenY becomes 480,
	/// giving spotX 0 and spotY 640-480-320 = -160.
	/// </summary>
	public void SetSpotPoint(float screenX, float screenY)
	{
		screenX *= screenWRate;
		screenY *= screenHRate;
		
		// local
		screenY = 640 - screenY;
		
		spotX = screenX - 480;
		spotY = 640 - screenY - 320;
		
	}
	
	public void EnableShow(int hIdx, int lIdx)
	{
		delHIdx = hIdx;
		delLIdx = lIdx;
		
		// set
		usGold.transform.localPosition = new Vector3(spotX, spotY, 0f);
		gameObject.GetComponent<UIPanel>().depth = 300;
		
		sizePer = 0.7f;
		blendPer = 1f;
		usGold.transform.localScale = new Vector3(sizeGold[0] * sizePer, sizeGold[1] * sizePer, 1f);
		usGold.color = new Color(1f, 1f, 1f, blendPer);
		
		frameTick = 0f;
		frameTickCount = 0;
		
		// steap
		if ( spotX < targetX ) stepX = (targetX - spotX)/20f;
		else stepX = -((spotX - targetX)/20f);
		
		if ( spotY < targetY ) stepY = (targetY - spotY)/20f;
		else stepY = -((spotY - targetY)/20f);
		
		
		usGold.enabled = true;
		bActive = true;
		
		MAIN_SOUND.Instance.play(MAIN_SOUNDIDX.NS_RECEIVE_GOLD , 0f, false);
	}

	public bool isActive()
	{
		return bActive;
	}
	
	
}
