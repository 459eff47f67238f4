/*
 * Spins a loading sprite until other code enables the icon texture, then hides the spinner and
 * stops; Awake resets the string fields and starts the loop.
 */
using UnityEngine;

public class APPInfoIcon : MonoBehaviour
{
	public string gameCode;
	public string iconURL;
	public string identifier;
	public string marketURL;
	public string linkShareApp;
	public string iTuneURL;

	public bool bOpen;

	public UISprite usLoading;
	public UITexture utAppIcon;
	public UILabel ulMsg;

	int actionMode;
	float frameTick;

	void Awake()
	{
		gameCode = string.Empty;
		iconURL = string.Empty;
		identifier = string.Empty;
		marketURL = string.Empty;
		linkShareApp = string.Empty;
		iTuneURL = string.Empty;
		bOpen = true;

		utAppIcon.enabled = false;
		usLoading.enabled = true;

		// A non-zero actionMode keeps Update polling; it drops to 0 once the icon is showing.
		actionMode = 1;
	}

	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		if (actionMode == 0)
			return;

		frameTick += Time.deltaTime;
		// Steps at most once per 0.05 s, each step turning -5 degrees about z, which is roughly
		// 100 degrees a second.
		if (frameTick >= 0.05f)
		{
			frameTick = 0.0f;
			if (utAppIcon.enabled == true)
			{
				usLoading.enabled = false;
				actionMode = 0;
			}
			else
			{
				usLoading.transform.Rotate((new Vector3(0f, 0f, 1f)) * -5.0f);
			}
		}
	}
}
