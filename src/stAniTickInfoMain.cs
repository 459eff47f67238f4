/*
 * Holds per-object animation state. The constructor snapshots the object's local position and
 * rotation and its original size: width and height of its UISprite when bIsSprite is true,
 * otherwise its local scale. clear resets activeMode to zero, and the finalizer calls it.
 */
using UnityEngine;

public class stAniTickInfoMain
{
	public	GameObject	obj;
	public	Transform	tm;
	public	GameObject	target;
	public	string		receiveEvent;
	public	UISprite	spr;
	public string		sprName;	// 애니중인 스프라이트가 바꾸려는 스프라이트가 같을경우 이벤트 보내기용

	public	long	nSerial;
	
	public	float	orgPosX, orgPosY, orgPosZ;		// 원래 Object의 PositionX, Y, Z
	public	float	Qx, Qy, Qz, Qw;
	public	float	orgScaleX, orgScaleY, orgScaleZ;	// 원래 Object 의 ScaleX, Y, Z

	public	float	curPosX, curPosY;
	public	float	stepX, stepY;

	public	int		loopTransTurnCount;

	public	float	curScale;
	public	float	stepScale;

	public	float	curRot;
	public	float	stepRot;
	
	public	float	curBlend, tBlend, stepBlend;
	
	public	float	x1,x2,y1,y2;

	public float	cR, cG, cB;
	public int		AniCount, saveAniCount, ScaleCount, RotationCount, BlendCount;

	public int ActionTurnFlip;
	
	public int nID;
	
	/// <summary>
	/// Zero after construction and after clear.
	/// </summary>
	public uint		activeMode;
	
	public float	frameTick;
	public float	framePerCheck;	// Check Frame Per Tick
	public float	timerStartTick;	// 타이머 시작시간

	public bool		_bIsSprite;

	public stAniTickInfoMain (GameObject _obj, bool bIsSprite = false)
	{
		_bIsSprite = bIsSprite;
		
		obj = _obj;
		tm = _obj.transform;

		orgPosX = tm.localPosition.x;	// 원래 Object의 PositionX,Y 좌표
		orgPosY = tm.localPosition.y;
		orgPosZ = tm.localPosition.z;
		
		Qx = tm.localRotation.x;
		Qy = tm.localRotation.y;
		Qz = tm.localRotation.z;
		Qw = tm.localRotation.w;
		spr = null;

		activeMode = 0;
		nSerial = 0;

		// Default interval between animation checks.
		framePerCheck = 0.01f;	// Tick

		ActionTurnFlip = 0;

		if (_bIsSprite) {
			// Sprite mode requires a UISprite on the object; orgScaleX and orgScaleY then hold
			// pixel width and height, with orgScaleZ fixed at 1, rather than a transform scale.
			UISprite obj_SP = _obj.GetComponent<UISprite>();
			orgScaleX = obj_SP.width;
			orgScaleY = obj_SP.height;
			orgScaleZ = 1.0f;

			spr = obj_SP;
			
		}
		else {
			orgScaleX = tm.localScale.x;
			orgScaleY = tm.localScale.y;
			orgScaleZ = tm.localScale.z;
		}
		
	}

	~stAniTickInfoMain () {
		clear ();
	}
	public void	set()
	{
	
	}
	public void get()
	{
	
	}

	public void clear()
	{
		activeMode = 0;
	}
}
