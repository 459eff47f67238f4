/*
 * Runs frame-stepped tweens (move, scale, rotation about Z, sprite alpha), delayed sprite enabling
 * and delayed SendMessage callbacks for GameObjects, all from one Unity MonoBehaviour. A caller
 * registers a GameObject with AddAniObject and gets a serial back, configures it through the Set*
 * overloads (each addressed by GameObject or by serial), then turns it on with EnableActiveMode or
 * EnableActiveTimerMode. Update steps only entries whose render bit is on, and each entry's whole
 * state lives in the activeMode bit field, where each animation clears its own bit when it ends.
 * Auto-delete entries leave the list once every other bit is clear, and the UTIL_* helpers run
 * this add, configure and enable sequence in one call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Every entry shares this one list and tick loop, and all list access takes a lock on aniObjs,
/// which C# allows to be re-entered on the same thread.
/// </summary>
public class AniTickMgrMain : MonoBehaviour {

	/// <summary>
	/// Control bits in the high nibble of activeMode: render gates whether Update steps the entry
	/// at all, and timer-start holds the entry idle until timerStartTick runs out.
	/// </summary>
	private const uint aniRender      	= 0x10000000;
	private const uint aniTimerStart    = 0x20000000;

	/// <summary>
	/// One bit per running animation kind. Each is set by its Setup method and cleared by its
	/// updater on the last step, and aniEndAniSprOFF waits until all four are clear.
	/// </summary>
	const uint aniMoveFlag = 0x00000001;
	const uint aniScaleFlag = 0x00000010;
	const uint aniRotFlag = 0x00000100;
	const uint aniBlendFlag = 0x00001000;
	/// <summary>
	/// aniAlramSprON enables spr when the start delay expires; aniAlramFlag fires the SendMessage
	/// callback once; aniEndAniSprOFF disables spr after the animations end.
	/// </summary>
	const uint aniAlramSprON = 0x00004000;
	const uint aniAlramFlag = 0x00008000;
	const uint aniEndAniSprOFF = 0x00002000;

	/// <summary>
	/// Public bit values that callers pass in exAction or flagOR. aniAutoDel makes Update remove
	/// the entry once it is the only bit left besides render.
	/// </summary>
	public uint aniAutoDel = 0x80000000;
	public uint aniEx_OneTurn = 0x00010000;
	public uint aniEx_Loop = 0x00020000;
	public uint aniEx_Graby = 0x00040000;

	/// <summary>
	/// When set, scaling leaves the X or Y axis at its original size; both bits are cleared when a
	/// scale animation finishes.
	/// </summary>
	public uint aniEx_DisX = 0x00100000;
	public uint aniEx_DisY = 0x00200000;

	/// <summary>
	/// Assigned in Awake, so it is only usable after this component has awoken.
	/// </summary>
	public static AniTickMgrMain Instance = null;

	/// <summary>
	/// Entries are addressed by list index inside the Setup methods, so an index found earlier is
	/// only meaningful while the list is unchanged.
	/// </summary>
	private List<stAniTickInfoMain> aniObjs;
	/// <summary>
	/// Counts entries added minus entries removed through DelObject; Update skips all work while it
	/// is zero.
	/// </summary>
	private int objCheckCount;
	/// <summary>
	/// Incremented before each add, so serials start at 1 and -1 can mean not found.
	/// </summary>
	private long gSerial;
	private float mainFrameTick;

	/// <summary>
	/// Frames counted over the last window of at least one second.
	/// </summary>
	public int fps;
	private int fpsCount;
	private float fpsTick;

	void Awake() {
		Instance = this;

		aniObjs = new List<stAniTickInfoMain>();
	}

	// Use this for initialization
	void Start () {
		// FPS
		fps = 0;
		fpsCount = 0;
		fpsTick = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// FPS Update
		fpsCount++;
		// The window resets to zero instead of subtracting one second, so any overshoot past one
		// second is dropped.
		fpsTick += Time.deltaTime;
		if (fpsTick >= 1f) {
			fps = fpsCount;
			fpsCount = 0;
			fpsTick = 0;
		}

		if (objCheckCount == 0)
			return;

		// Walks the list from the end so removing the current entry shifts only entries that have
		// already been visited.
		lock (aniObjs) {
			int max = aniObjs.Count;
			int idx = max;
			for (int i = 0; i < max; i++) {
				idx--;
				stAniTickInfoMain obj = aniObjs [idx];
				if ((obj.activeMode & aniRender) == aniRender) {
					UpdateAniObject (obj);
					// Equality means every other bit has been cleared. Because aniEx_Loop is never
					// cleared, looping entries are never auto-removed.
					if (obj.activeMode == (aniRender | aniAutoDel)) {
						aniObjs.Remove (obj);
					}
				}
			}
		}
	}

	/// <summary>
	/// Counts down any start delay, then applies one step of every active animation once frameTick
	/// reaches framePerCheck. After that it fires a pending alarm once and disables the sprite if
	/// end-off is set and all animations are finished.
	/// </summary>
	void UpdateAniObject (stAniTickInfoMain obj) {
		if ((obj.activeMode & aniTimerStart) == aniTimerStart) {
			// The delay uses real seconds per rendered frame, before the frame throttle below, so
			// the delay does not depend on framePerCheck.
			obj.timerStartTick -= Time.deltaTime;
			if (obj.timerStartTick > 0)
				return;
			obj.timerStartTick = 0;
			obj.activeMode &= (~aniTimerStart);
			if ((obj.activeMode & aniAlramSprON) == aniAlramSprON) {
				if (obj.spr != null)
					obj.spr.enabled = true;
				obj.activeMode &= (~aniAlramSprON);
			}
		}

		// Throttle: with framePerCheck at 0.05 and frames of about 0.0167 seconds, a step happens
		// roughly every third frame. Resetting to 0 drops the leftover time.
		obj.frameTick += Time.deltaTime;
		if (obj.frameTick < obj.framePerCheck)
			return;

		obj.frameTick = 0;

		// A counter above zero means that animation still has steps left. These counters are
		// decremented only inside their own updaters.
		if (obj.AniCount > 0)
			UpdateAniTrans (obj);
		if (obj.ScaleCount > 0)
			UpdateAniScale (obj);
		if (obj.RotationCount > 0)
			UpdateAniRotation (obj);
		if (obj.BlendCount > 0)
			UpdateAniBlend (obj);

		// The callback fires on the first stepped tick after any delay, and clearing the bit first
		// makes it one-shot.
		if ((obj.activeMode & aniAlramFlag) == aniAlramFlag) {
			obj.activeMode &= (~aniAlramFlag);
			obj.target.SendMessage (obj.receiveEvent, obj.nID);
		}

		if ((obj.activeMode & aniEndAniSprOFF) == aniEndAniSprOFF && (obj.activeMode & (aniMoveFlag | aniScaleFlag | aniRotFlag | aniBlendFlag)) == 0) {
			if (obj.spr != null)
				obj.spr.enabled = false;
			obj.activeMode &= (~aniEndAniSprOFF);
		}
	}

	/// <summary>
	/// Graby takes priority over OneTurn and Loop; with none of these bits set, the move is a plain
	/// linear move.
	/// </summary>
	void UpdateAniTrans (stAniTickInfoMain obj) {
		if ((obj.activeMode & (aniEx_OneTurn | aniEx_Loop | aniEx_Graby)) != 0) {
			if ((obj.activeMode & aniEx_Graby) == aniEx_Graby) {
				UpdateAniTransGraby (obj);
			} else if ((obj.activeMode & (aniEx_OneTurn | aniEx_Loop)) != 0) {
				UpdateAniTransOneTurn (obj);
			}
		} else {
			UpdateAniTransNormal (obj);
		}
	}

	/// <summary>
	/// Moves linearly from the start position back to orgPos. For example, with orgPosX 8, start 0
	/// and 4 steps, stepX is 2 and the ticks give 2, 4, 6, then snap to 8.
	/// </summary>
	void UpdateAniTransNormal (stAniTickInfoMain obj) {
		obj.AniCount--;
		if (obj.AniCount <= 0) {
			obj.curPosX = obj.orgPosX;
			obj.curPosY = obj.orgPosY;
			obj.activeMode &= (~aniMoveFlag);
		} else {			
			obj.curPosX += obj.stepX;
			obj.curPosY += obj.stepY;
		}
		obj.tm.localPosition = new Vector3(obj.curPosX, obj.curPosY, obj.orgPosZ);
	}

	/// <summary>
	/// A move goes out from orgPos toward (x2, y2) and, on the first turn, reverses from x2 back
	/// toward orgPos. OneTurn ends on the second turn, while Loop keeps alternating. Move, scale
	/// and blend turn logic all share loopTransTurnCount and saveAniCount.
	/// </summary>
	void UpdateAniTransOneTurn (stAniTickInfoMain obj) {
		obj.AniCount--;
		if (obj.AniCount <= 0) {
			obj.loopTransTurnCount++;
			if ((obj.activeMode & aniEx_Loop) == aniEx_Loop) {
				obj.AniCount = obj.saveAniCount;
				// An odd turn count means the outward leg has just finished, so direction flips
				// and the position restarts at the far end.
				if ((obj.loopTransTurnCount & 0x0001) != 0) {
					obj.stepX = -obj.stepX;
					obj.stepY = -obj.stepY;
					obj.curPosX = obj.x2;
					obj.curPosY = obj.y2;
				} else {
					// An even turn restarts the outward leg from x1, which SetupAniMove set to
					// orgPos, recomputing the step instead of negating it again.
					obj.stepX = (obj.x2 - obj.orgPosX) / obj.saveAniCount;
					obj.stepY = (obj.y2 - obj.orgPosY) / obj.saveAniCount;
					obj.curPosX = obj.x1;
					obj.curPosY = obj.y1;
				}
			} else {
				if (obj.loopTransTurnCount == 1) {
					obj.AniCount = obj.saveAniCount;
					obj.stepX = -obj.stepX;
					obj.stepY = -obj.stepY;
					obj.curPosX = obj.x2;
					obj.curPosY = obj.y2;
				} else {
					// Second turn of a one-turn move: the object snaps home and both bits are
					// cleared, which lets auto-delete remove the entry.
					obj.curPosX = obj.orgPosX;
					obj.curPosY = obj.orgPosY;
					obj.activeMode &= (~aniMoveFlag);
					obj.activeMode &= (~aniEx_OneTurn);
				}
			}
		} else {
			obj.curPosX += obj.stepX;
			obj.curPosY += obj.stepY;
		}
		obj.tm.localPosition = new Vector3(obj.curPosX, obj.curPosY, obj.orgPosZ);
	}

	/// <summary>
	/// Eases toward orgPos along a squared curve: the offset from orgPos is (x2 * AniCount)
	/// squared, and its sign is chosen from x2. For example, orgPosX 10, target 0 and 5 steps give
	/// x2 0.4, a start offset of -4 (position 6), then -2.56 (position 7.44), and so on until the
	/// snap.
	/// </summary>
	void UpdateAniTransGraby (stAniTickInfoMain obj) {
		obj.AniCount--;
		if (obj.AniCount <= 0) {
			obj.curPosX = obj.orgPosX;
			obj.curPosY = obj.orgPosY;
			obj.activeMode &= (~aniMoveFlag);
			obj.activeMode &= (~aniEx_Graby);
		} else {
			float gX,gY;
			gX = obj.x2 * (obj.AniCount);
			gX *= gX;
			if (obj.x2 > 0)
				gX = -gX;
			gY = obj.y2 * (obj.AniCount);
			gY *= gY;
			if (obj.y2 > 0)
				gY = -gY;
			obj.curPosX = obj.orgPosX + gX;
			obj.curPosY = obj.orgPosY + gY;
		}
		obj.tm.localPosition = new Vector3(obj.curPosX, obj.curPosY, obj.orgPosZ);
	}

	/// <summary>
	/// Sprite entries scale by the sprite's width and height in whole units; other entries scale by
	/// transform.localScale.
	/// </summary>
	void UpdateAniScale (stAniTickInfoMain obj) {
		if ((obj.activeMode & (aniEx_OneTurn | aniEx_Loop)) != 0) {
			if (obj._bIsSprite) UpdateSpriteAniScaleTurn(obj);
			else UpdateAniScaleTurn(obj);
		} else {
			if (obj._bIsSprite) UpdateSpriteAniScaleNormal(obj);
			else UpdateAniScaleNormal(obj);
		}
	}

	/// <summary>
	/// Scales from sScale back to 1 times the original size. At the end the exact original scale is
	/// restored and the axis-disable bits are cleared.
	/// </summary>
	void UpdateAniScaleNormal (stAniTickInfoMain obj) {
		obj.ScaleCount--;
		if (obj.ScaleCount <= 0) {
			obj.curScale = 1;
			obj.tm.localScale = new Vector3(obj.orgScaleX, obj.orgScaleY, obj.orgScaleZ);
			obj.activeMode &= ~(aniScaleFlag | aniEx_DisX | aniEx_DisY);
		} else {
			obj.curScale += obj.stepScale;
			float crtScaleX = obj.orgScaleX, crtScaleY = obj.orgScaleY;

			if ((obj.activeMode & (aniEx_DisX)) == 0)
				crtScaleX = obj.orgScaleX * obj.curScale;
			if ((obj.activeMode & (aniEx_DisY)) == 0)
				crtScaleY = obj.orgScaleY * obj.curScale;

			obj.tm.localScale = new Vector3(crtScaleX, crtScaleY, obj.orgScaleZ);
		}
	}

	/// <summary>
	/// Same stepping as UpdateAniScaleNormal, but orgScaleX and orgScaleY are written to spr.width
	/// and spr.height, truncated to int.
	/// </summary>
	void UpdateSpriteAniScaleNormal (stAniTickInfoMain obj) {
		obj.ScaleCount--;
		if (obj.ScaleCount <= 0) {
			obj.curScale = 1;
			obj.spr.width = (int)obj.orgScaleX;
			obj.spr.height = (int)obj.orgScaleY;

			obj.activeMode &= ~(aniScaleFlag | aniEx_DisX | aniEx_DisY);
		} else {
			obj.curScale += obj.stepScale;
			float crtScaleX = obj.orgScaleX, crtScaleY = obj.orgScaleY;

			if ((obj.activeMode & (aniEx_DisX)) == 0)
				crtScaleX = obj.orgScaleX * obj.curScale;
			if ((obj.activeMode & (aniEx_DisY)) == 0)
				crtScaleY = obj.orgScaleY * obj.curScale;

			obj.spr.width = (int)crtScaleX;
			obj.spr.height = (int)crtScaleY;

		}
	}

	/// <summary>
	/// One-turn scale goes from 1 to x1 (sScale), then back to x2 (1), then restores the original.
	/// For example, sScale 2 over 4 steps gives 1.25, 1.5, 1.75, then 2 at the first turn, then
	/// 1.75, 1.5, 1.25, then the original.
	/// </summary>
	void UpdateAniScaleTurn (stAniTickInfoMain obj) {
		obj.ScaleCount--;
		if (obj.ScaleCount <= 0) {
			obj.loopTransTurnCount++;
			if ((obj.activeMode & aniEx_Loop) == aniEx_Loop) {
				obj.ScaleCount = obj.saveAniCount;
				// Loop legs alternate between a leg starting at x1 heading to 1 and a leg starting
				// at x2 heading to x1.
				if ((obj.loopTransTurnCount & 0x0001) != 0) {
					obj.curScale = obj.x1;
					obj.stepScale = (1 - obj.x1) / obj.saveAniCount;
				} else {
					obj.curScale = obj.x2;
					obj.stepScale = (obj.x1 - obj.x2) / obj.saveAniCount;
				}
			} else {
				if (obj.loopTransTurnCount == 1) {
					obj.ScaleCount = obj.saveAniCount;
					obj.curScale = obj.x1;
					obj.stepScale = (obj.x2 - obj.x1) / obj.saveAniCount;

					// At the turning point, a flip set through SetActionTurnFlipSprName swaps the
					// sprite image, provided a non-empty name and a sprite were given.
					if (obj.ActionTurnFlip == 1 && obj.sprName.Length > 0 && obj.spr != null) {
						obj.spr.spriteName = obj.sprName;
					}

				} else {
					// Returns early so the shared axis code below does not overwrite the restored
					// original scale.
					obj.curScale = 1;
					obj.tm.localScale = new Vector3(obj.orgScaleX, obj.orgScaleY, obj.orgScaleZ);
					obj.activeMode &= ~(aniScaleFlag | aniEx_DisX | aniEx_DisY);
					obj.activeMode &= (~aniEx_OneTurn);
					return;
				}
			}
		} else {
			obj.curScale += obj.stepScale;
		}
		// An axis whose Dis bit is set keeps its original size, so the scale applies only to the
		// other axis.
		float nowScaleX = obj.orgScaleX, nowScaleY = obj.orgScaleY;

		if ((obj.activeMode & (aniEx_DisX)) == 0)
			nowScaleX = obj.orgScaleX * obj.curScale;
		if ((obj.activeMode & (aniEx_DisY)) == 0)
			nowScaleY = obj.orgScaleY * obj.curScale;

		obj.tm.localScale = new Vector3(nowScaleX, nowScaleY, obj.orgScaleZ);
	}

	/// <summary>
	/// Sprite version of UpdateAniScaleTurn with the same turn logic, writing the size to spr.width
	/// and spr.height.
	/// </summary>
	void UpdateSpriteAniScaleTurn (stAniTickInfoMain obj) {
		obj.ScaleCount--;
		if (obj.ScaleCount <= 0) {
			obj.loopTransTurnCount++;
			if ((obj.activeMode & aniEx_Loop) == aniEx_Loop) {
				obj.ScaleCount = obj.saveAniCount;
				if ((obj.loopTransTurnCount & 0x0001) != 0) {
					obj.curScale = obj.x1;
					obj.stepScale = (1 - obj.x1) / obj.saveAniCount;
				} else {
					obj.curScale = obj.x2;
					obj.stepScale = (obj.x1 - obj.x2) / obj.saveAniCount;
				}
			} else {
				if (obj.loopTransTurnCount == 1) {
					obj.ScaleCount = obj.saveAniCount;
					obj.curScale = obj.x1;
					obj.stepScale = (obj.x2 - obj.x1) / obj.saveAniCount;

					if (obj.ActionTurnFlip == 1 && obj.sprName.Length > 0 && obj.spr != null) {
						obj.spr.spriteName = obj.sprName;
					}

				} else {
					obj.curScale = 1;
					
					obj.spr.width = (int)obj.orgScaleX;
					obj.spr.height = (int)obj.orgScaleY;
					
					obj.activeMode &= ~(aniScaleFlag | aniEx_DisX | aniEx_DisY);
					obj.activeMode &= (~aniEx_OneTurn);
					return;
				}
			}
		} else {
			obj.curScale += obj.stepScale;
		}

		float nowScaleX = obj.orgScaleX, nowScaleY = obj.orgScaleY;

		if ((obj.activeMode & (aniEx_DisX)) == 0)
			nowScaleX = obj.orgScaleX * obj.curScale;
		if ((obj.activeMode & (aniEx_DisY)) == 0)
			nowScaleY = obj.orgScaleY * obj.curScale;

		obj.spr.width = (int)nowScaleX;
		obj.spr.height = (int)nowScaleY;
	}

	/// <summary>
	/// Rotation is set up by turning the full angle at once; each step then turns back by stepRot,
	/// and the last step restores the stored Qx..Qw rotation exactly.
	/// </summary>
	void UpdateAniRotation (stAniTickInfoMain obj) {
		obj.RotationCount--;
		if (obj.RotationCount <= 0) {
			obj.curRot = 0;
			obj.tm.localRotation = new Quaternion (obj.Qx, obj.Qy, obj.Qz, obj.Qw);
			obj.activeMode &= (~aniRotFlag);
		} else {
			// Transform.Rotate defaults to local space, so this turns about the object's own Z
			// axis.
			obj.tm.Rotate(Vector3.forward * obj.stepRot);
		}
	}

	void UpdateAniBlend (stAniTickInfoMain obj) {
		if ((obj.activeMode & (aniEx_OneTurn | aniEx_Loop)) != 0) {
			UpdateAniBlendTurn(obj);
		} else {
			UpdateAniBlendNormal(obj);
		}
	}

	/// <summary>
	/// Steps alpha from sB toward tB, keeping the RGB captured at setup. The last step writes
	/// tBlend exactly, so float drift does not remain.
	/// </summary>
	void UpdateAniBlendNormal (stAniTickInfoMain obj) {
		obj.BlendCount--;
		if (obj.BlendCount <= 0) {
			obj.spr.color = new Color (obj.cR, obj.cG, obj.cB, obj.tBlend);
			obj.activeMode &= ~(aniBlendFlag);
		} else {
			obj.curBlend += obj.stepBlend;
			obj.spr.color = new Color (obj.cR, obj.cG, obj.cB, obj.curBlend);
		}
	}

	/// <summary>
	/// One-turn blend fades x1 to x2 and then x2 back to x1. The closing step writes alpha x2, so
	/// the sprite ends at the tB value.
	/// </summary>
	void UpdateAniBlendTurn (stAniTickInfoMain obj) {
		obj.BlendCount--;
		// When the last one-turn leg ends, the blend bit and the one-turn bit are cleared.
		if (obj.BlendCount <= 0) {
			obj.loopTransTurnCount++;
			if ((obj.activeMode & aniEx_Loop) == aniEx_Loop) {
				obj.BlendCount = obj.saveAniCount;
				// Odd turns run the x2-to-x1 leg and even turns run the x1-to-x2 leg.
				if ((obj.loopTransTurnCount & 0x0001) != 0) {
					obj.curBlend = obj.x2;
					obj.tBlend = obj.x1;
					obj.stepBlend = (obj.x1 - obj.x2) / obj.saveAniCount;
				} else {
					obj.curBlend = obj.x1;
					obj.tBlend = obj.x2;
					obj.stepBlend = (obj.x2 - obj.x1) / obj.saveAniCount;
				}
			} else {
				if (obj.loopTransTurnCount == 1) {
					obj.BlendCount = obj.saveAniCount;
					obj.curBlend = obj.x2;
					obj.tBlend = obj.x1;
					obj.stepBlend = (obj.x1 - obj.x2) / obj.saveAniCount;
				} else{
					obj.curBlend = obj.x2;
					obj.activeMode &= ~(aniBlendFlag);
					obj.activeMode &= (~aniEx_OneTurn);
				}
			}
		} else {
			obj.curBlend += obj.stepBlend;
		}
		obj.spr.color = new Color (obj.cR, obj.cG, obj.cB, obj.curBlend);
	}

	/// <summary>
	/// Returns the first entry for this GameObject. The UTIL helpers add a new entry per call, so
	/// one GameObject can have several entries.
	/// </summary>
	int FindObjectIndex (GameObject _obj) {
		lock (aniObjs) {
			int max = aniObjs.Count;
			for (int i = 0; i < max; i++) {
				stAniTickInfoMain obj = aniObjs [i];
				if (obj.obj == _obj) {
					return i;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Serials are unique because gSerial only increases, so this finds at most one entry.
	/// </summary>
	int FindObjectIndex (long serial) {
		lock (aniObjs) {
			int max = aniObjs.Count;
			for (int i = 0; i < max; i++) {
				stAniTickInfoMain obj = aniObjs [i];
				if (obj.nSerial == serial) {
					return i;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Like the GameObject lookup, this returns the serial of the first matching entry, or -1.
	/// </summary>
	long GetSerial (GameObject _obj) {
		lock (aniObjs) {
			int max = aniObjs.Count;
			for (int i = 0; i < max; i++) {
				stAniTickInfoMain obj = aniObjs [i];
				if (obj.obj == _obj) {
					return obj.nSerial;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// A new entry starts with render off, so it does nothing until EnableActiveMode or
	/// EnableActiveTimerMode turns it on.
	/// </summary>
	public long AddAniObject (GameObject _obj, bool bIsSprite = false) {
		stAniTickInfoMain obj = new stAniTickInfoMain(_obj, bIsSprite);

		gSerial++;
		obj.nSerial = gSerial;
		lock (aniObjs) {
			aniObjs.Add (obj);
		}
		objCheckCount++;

		return gSerial; 
	}

	public void DelAniObject (GameObject _obj) {
		int chk = FindObjectIndex (_obj);
		if (chk != -1)
			DelObject (chk);
	}

	public void DelAniObject (long serial) {
		int chk = FindObjectIndex (serial);
		if (chk != -1)
			DelObject (chk);
	}

	/// <summary>
	/// Ignores out-of-range indexes, and the count never goes below zero.
	/// </summary>
	void DelObject (int index) {
		lock (aniObjs) {
			if (index >= 0 && index < aniObjs.Count) {
				stAniTickInfoMain obj = aniObjs [index];
				if (objCheckCount > 0)
					objCheckCount--;
				aniObjs.Remove (obj);
			}
		}
	}

	public bool isThereAniList (GameObject _obj) {
		if (FindObjectIndex (_obj) == -1) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// fpsDelay is the number of seconds between animation steps, compared in UpdateAniObject
	/// against accumulated deltaTime.
	/// </summary>
	public void SetFPS (GameObject _obj, float fpsDelay) {
		int idx = FindObjectIndex (_obj);
		if (idx < 0)
			return;
		lock (aniObjs) {
			stAniTickInfoMain obj = aniObjs [idx];
			obj.framePerCheck = fpsDelay;
		}
	}

	public void SetFPS (long serial, float fpsDelay) {
		int idx = FindObjectIndex (serial);
		if (idx < 0)
			return;
		lock (aniObjs) {
			stAniTickInfoMain obj = aniObjs [idx];
			obj.framePerCheck = fpsDelay;
		}
	}

	public void SetActionTurnFlipSprName (GameObject obj, UISprite spr, string sprName) {
		SetupActionTurnFlipSprName (FindObjectIndex (obj), spr, sprName);
	}

	public void SetActionTurnFlipSprName (long serial, UISprite spr, string sprName) {
		SetupActionTurnFlipSprName (FindObjectIndex (serial), spr, sprName);
	}

	/// <summary>
	/// Stores the sprite and the name that the one-turn scale updaters swap in at the first turn.
	/// </summary>
	void SetupActionTurnFlipSprName (int index, UISprite spr, string sprName) {
		if (index < 0)
			return;
		lock (aniObjs) {
			stAniTickInfoMain obj = aniObjs [index];
			obj.spr = spr;
			obj.sprName = sprName;
			obj.ActionTurnFlip = 1;
		}
	}

	public void SetAniMove (GameObject _obj, int fCount, float sx, float sy, uint exAction) {
		SetupAniMove (FindObjectIndex (_obj), fCount, sx, sy, exAction);
	}

	public void SetAniMove (long serial, int fCount, float sx, float sy, uint exAction) {
		SetupAniMove (FindObjectIndex (serial), fCount, sx, sy, exAction);
	}

	/// <summary>
	/// Resets the shared turn counter and step counts, computes steps from orgPos and the given
	/// point, and places the object on its first frame right away. The mode bits are ORed in, so
	/// earlier bits on the entry stay set.
	/// </summary>
	void SetupAniMove (int index, int fCount, float sx,float sy, uint exAction) {
		if (index < 0)
			return;
		lock (aniObjs) {
			stAniTickInfoMain obj = aniObjs [index];
			obj.loopTransTurnCount = 0;
			obj.AniCount = fCount;
			obj.saveAniCount = fCount;

			// With no extra action, the object starts at (sx, sy) and moves back to orgPos.
			if (exAction == 0) {
				obj.stepX = (obj.orgPosX - sx) / obj.saveAniCount;
				obj.stepY = (obj.orgPosY - sy) / obj.saveAniCount;
				obj.curPosX = sx;
				obj.curPosY = sy;
			} else if ((exAction & (aniEx_OneTurn | aniEx_Loop)) != 0) {
				obj.x1 = obj.orgPosX;
				obj.y1 = obj.orgPosY;
				obj.x2 = sx;
				obj.y2 = sy;
				obj.stepX = (sx - obj.orgPosX) / obj.saveAniCount;
				obj.stepY = (sy - obj.orgPosY) / obj.saveAniCount;
				obj.curPosX = obj.x1;
				obj.curPosY = obj.y1;
			} else if ((exAction & aniEx_Graby) != 0) {
				obj.stepX = (obj.orgPosX - sx) / obj.saveAniCount;
				obj.stepY = (obj.orgPosY - sy) / obj.saveAniCount;
				obj.x2 = obj.stepX / obj.saveAniCount;
				obj.y2 = obj.stepY / obj.saveAniCount;

				float gX,gY;
				gX = obj.x2 * obj.saveAniCount;
				gX *= gX;
				if (obj.x2 > 0)
					gX = -gX;
				gY = obj.y2 * obj.saveAniCount;
				gY *= gY;
				if (obj.y2 > 0)
					gY = -gY;
				obj.curPosX = obj.orgPosX + gX;
				obj.curPosY = obj.orgPosY + gY;
			}

			obj.tm.localPosition = new Vector3(obj.curPosX, obj.curPosY, obj.orgPosZ);
			obj.frameTick = 0;
			obj.activeMode |= aniMoveFlag;
			obj.activeMode |= exAction;
		}
	}

	public void SetAniMoveSeek (GameObject _obj, int fCount, float seekX, float seekY, uint exAction) {
		SetupAniMoveSeek (FindObjectIndex (_obj), fCount, seekX, seekY, exAction);
	}

	public void SetAniMoveSeek (long serial, int fCount, float seekX, float seekY, uint exAction) {
		SetupAniMoveSeek (FindObjectIndex (serial), fCount, seekX, seekY, exAction);
	}

	/// <summary>
	/// Converts an offset from orgPos into an absolute target. Re-entering the lock in SetupAniMove
	/// is allowed because the lock is re-entrant.
	/// </summary>
	void SetupAniMoveSeek (int index, int fCount, float seekX,float seekY, uint exAction) {
		if (index < 0)
			return;
		lock (aniObjs) {
			stAniTickInfoMain obj = aniObjs [index];
			SetupAniMove (index, fCount, obj.orgPosX + seekX, obj.orgPosY + seekY, exAction);
		}
	}

	public void SetAniScale (GameObject _obj, int fCount, float sScale) {
		SetupAniScale (FindObjectIndex (_obj), fCount, sScale, 0);
	}

	public void SetAniScale (long serial, int fCount, float sScale) {
		SetupAniScale (FindObjectIndex (serial), fCount, sScale, 0);
	}

	public void SetAniScale (GameObject _obj, int fCount, float sScale, uint exAction) {
		SetupAniScale (FindObjectIndex (_obj), fCount, sScale, exAction);
	}

	public void SetAniScale (long serial, int fCount, float sScale, uint exAction) {
		SetupAniScale (FindObjectIndex (serial), fCount, sScale, exAction);
	}

	/// <summary>
	/// Without turn bits, the scale runs from sScale back to 1; with OneTurn or Loop, it runs from
	/// 1 toward sScale first.
	/// </summary>
	void SetupAniScale (int index, int fCount, float sScale, uint exAction) {
		if (index < 0)
			return;
		lock (aniObjs) {
			stAniTickInfoMain obj = aniObjs [index];
			obj.loopTransTurnCount = 0;
			obj.ScaleCount = fCount;
			obj.saveAniCount = fCount;
			if ((exAction & (aniEx_OneTurn | aniEx_Loop)) != 0) {
				obj.x1 = sScale;
				obj.x2 = 1.0f;
				obj.curScale = obj.x2;
				obj.stepScale = (obj.x1 - obj.x2) / obj.saveAniCount;
			} else {
				obj.curScale = sScale;
				obj.stepScale = (1 - sScale) / obj.saveAniCount;
			}

			// The first frame's size is applied immediately, using exAction rather than activeMode
			// to decide the disabled axes.
			float crtScaleX = obj.orgScaleX, crtScaleY = obj.orgScaleY;
			if ((exAction & (aniEx_DisX)) == 0)
				crtScaleX = obj.orgScaleX * obj.curScale;
			if ((exAction & (aniEx_DisY)) == 0)
				crtScaleY = obj.orgScaleY * obj.curScale;

			if (obj._bIsSprite) {
				obj.spr.width = (int)crtScaleX;
				obj.spr.height = (int)crtScaleY;
			} else {
				obj.tm.localScale = new Vector3(crtScaleX, crtScaleY, obj.orgScaleZ);
			}
			obj.frameTick = 0;
			obj.activeMode |= aniScaleFlag;
			obj.activeMode |= exAction;
		}
	}

	public void SetAniRotation (GameObject _obj, int fCount, float sRot) {
		SetupAniRotation (FindObjectIndex (_obj), fCount, sRot);
	}

	public void SetAniRotation (long serial, int fCount, float sRot) {
		SetupAniRotation (FindObjectIndex (serial), fCount, sRot);
	}

	/// <summary>
	/// For example, sRot 90 over 3 steps turns 90 now, then -30 on each of the first two steps, and
	/// the third step restores the stored rotation.
	/// </summary>
	void SetupAniRotation (int index, int fCount, float sRot) {
		if (index < 0)
			return;
		lock (aniObjs) {
			stAniTickInfoMain obj = aniObjs [index];
			obj.RotationCount = fCount;
			obj.curRot = sRot;
			obj.stepRot = sRot / fCount;
			obj.stepRot = -obj.stepRot;
			obj.tm.Rotate(Vector3.forward * obj.curRot);
			obj.frameTick = 0;
			obj.activeMode |= aniRotFlag;
		}
	}

	public void SetAniBlend (GameObject _obj, UISprite spr, int fCount, float sB, float tB) {
		SetupAniBlend (FindObjectIndex (_obj), spr, fCount, sB, tB, 0);
	}

	public void SetAniBlend (long serial, UISprite spr, int fCount, float sB, float tB) {
		SetupAniBlend (FindObjectIndex (serial), spr, fCount, sB, tB, 0);
	}

	public void SetAniBlend (GameObject _obj, UISprite spr, int fCount, float sB, float tB, uint exAction) {
		SetupAniBlend (FindObjectIndex (_obj), spr, fCount, sB, tB, exAction);
	}

	public void SetAniBlend (long serial, UISprite spr, int fCount, float sB, float tB, uint exAction) {
		SetupAniBlend (FindObjectIndex (serial), spr, fCount, sB, tB, exAction);
	}

	/// <summary>
	/// Keeps the sprite's current RGB and animates only alpha. If exAction has bits but neither
	/// OneTurn nor Loop, curBlend and stepBlend keep their previous values.
	/// </summary>
	void SetupAniBlend (int index, UISprite spr,int fCount, float sB, float tB, uint exAction) {
		if (index < 0)
			return;
		lock (aniObjs) {
			stAniTickInfoMain obj = aniObjs [index];
			obj.loopTransTurnCount = 0;
			obj.BlendCount = fCount;
			obj.saveAniCount = fCount;
			obj.spr = spr;
			obj.cR = obj.spr.color.r;
			obj.cG = obj.spr.color.g;
			obj.cB = obj.spr.color.b;
			if (exAction == 0) {
				obj.curBlend = sB;
				obj.tBlend = tB;
				obj.stepBlend = (tB - sB) / obj.saveAniCount;
				obj.spr.color = new Color (obj.cR, obj.cG, obj.cB, obj.curBlend);
			} else if ((exAction & (aniEx_OneTurn | aniEx_Loop)) != 0) {
				obj.x1 = sB;
				obj.x2 = tB;
				obj.curBlend = obj.x1;
				obj.tBlend = obj.x2;
				obj.stepBlend = (obj.x2 - obj.x1) / obj.saveAniCount;
				obj.spr.color = new Color (obj.cR, obj.cG, obj.cB, obj.curBlend);
			}
			obj.frameTick = 0;
			obj.activeMode |= aniBlendFlag;
			obj.activeMode |= exAction;
		}
	}

	public void SetAlram (GameObject _obj, GameObject target, string evtFunc, int nID) {
		SetupAlram (FindObjectIndex (_obj), target, evtFunc, nID);
	}

	public void SetAlram (long serial, GameObject target, string evtFunc, int nID) {
		SetupAlram (FindObjectIndex (serial), target, evtFunc, nID);
	}

	/// <summary>
	/// The callback is sent to target by method name with nID as its argument, on the first stepped
	/// tick after any start delay.
	/// </summary>
	void SetupAlram (int index, GameObject target, string evtFunc, int nID) {
		if (index < 0)
			return;
		lock (aniObjs) {
			stAniTickInfoMain obj = aniObjs [index];
			obj.target = target;
			obj.receiveEvent = evtFunc;
			obj.nID = nID;
			obj.activeMode |= aniAlramFlag;
		}
	}

	public void SetUISpriteTimerOn (GameObject _obj, UISprite spr) {
		SetupUISpriteTimerOn (FindObjectIndex (_obj), spr);
	}

	public void SetUISpriteTimerOn (long serial, UISprite spr) {
		SetupUISpriteTimerOn (FindObjectIndex (serial), spr);
	}

	/// <summary>
	/// The sprite is enabled when the start delay set by EnableActiveTimerMode ends. Without that
	/// timer bit, it is never enabled here.
	/// </summary>
	void SetupUISpriteTimerOn (int index, UISprite spr) {
		if (index < 0)
			return;
		lock (aniObjs) {
			stAniTickInfoMain obj = aniObjs [index];
			obj.spr = spr;
			obj.activeMode |= aniAlramSprON;
		}
	}

	public void EnableActiveMode (GameObject _obj, bool onOff, uint flagOR) {
		SetActiveMode (FindObjectIndex (_obj), onOff, flagOR);
	}

	public void EnableActiveMode (long serial, bool onOff, uint flagOR) {
		SetActiveMode (FindObjectIndex (serial), onOff, flagOR);
	}

	/// <summary>
	/// flagOR is ORed in whether onOff is true or false, so this call can add bits but never remove
	/// them except render.
	/// </summary>
	void SetActiveMode (int index, bool onOff, uint flagOR) {
		if (index < 0)
			return;
		lock (aniObjs) {
			stAniTickInfoMain obj = aniObjs [index];
			if (onOff) {
				obj.activeMode |= aniRender;
			} else {
				obj.activeMode &= (~aniRender);
			}
			obj.activeMode |= flagOR;
		}
	}

	public void EnableActiveTimerMode (GameObject _obj, bool onOff, uint flagOR, float delay) {
		SetActiveTimerMode (FindObjectIndex (_obj), onOff, flagOR, delay);
	}

	public void EnableActiveTimerMode (long serial, bool onOff, uint flagOR, float delay) {
		SetActiveTimerMode (FindObjectIndex (serial), onOff, flagOR, delay);
	}

	/// <summary>
	/// Turning on arms a delay in seconds and enables stepping; turning off clears both bits.
	/// flagOR is ORed in either way.
	/// </summary>
	void SetActiveTimerMode (int index, bool onOff, uint flagOR, float delay) {
		if (index < 0)
			return;
		lock (aniObjs) {
			stAniTickInfoMain obj = aniObjs [index];
			if (onOff) {
				obj.activeMode |= aniTimerStart;
				obj.activeMode |= aniRender;
				obj.timerStartTick = delay;
			} else {
				obj.activeMode &= (~aniRender);
				obj.activeMode &= (~aniTimerStart);
			}
			obj.activeMode |= flagOR;
		}
	}

	// 조작 편의용
	public void UTIL_Remove (GameObject obj) {
		// Repeats the removal because each pass deletes only the first entry matching obj.
		while (isThereAniList (obj)) {
			DelAniObject (obj);
		}
	}
	
	public void UTIL_Move (GameObject obj, int frame, float x, float y) {
		UTIL_Move (obj, frame, x, y, 0);
	}
	
	/// <summary>
	/// The entry is added, configured and enabled with auto-delete, so it removes itself once the
	/// move bits clear; with exAction 0 the object travels from (x, y) to its original position.
	/// </summary>
	public void UTIL_Move (GameObject obj, int frame, float x, float y, uint exAction) {
		long sr = AddAniObject (obj);
		SetAniMove (sr, frame, x, y, exAction);
		EnableActiveMode (sr, true, aniAutoDel);
	}
	
	public void UTIL_Scale (GameObject obj, int frame, float scale) {
		UTIL_Scale (obj, frame, scale, 0);
	}
	
	public void UTIL_ScaleOneTurn (GameObject obj, int frame, float scale) {
		UTIL_Scale (obj, frame, scale, aniEx_OneTurn);
	}
	
	public void UTIL_Scale (GameObject obj, int frame, float scale, uint exAction) {
		long sr = AddAniObject (obj);
		SetAniScale (sr, frame, scale, exAction);
		EnableActiveMode (sr, true, aniAutoDel);
	}
	
	public void UTIL_Blend (GameObject obj, UISprite spr, int frame, float sB, float tB) {
		UTIL_Blend (obj, spr, frame, sB, tB, 0);
	}
	
	public void UTIL_Blend (GameObject obj, UISprite spr, int frame, float sB, float tB, uint exAction) {
		long sr = AddAniObject (obj);
		SetAniBlend (sr, spr, frame, sB, tB, exAction);
		EnableActiveMode (sr, true, Instance.aniAutoDel);
	}
	
	/// <summary>
	/// With startReset, the sprite is hidden at once and then shown again after timer seconds; the
	/// entry then auto-deletes because no other bits remain.
	/// </summary>
	public void UTIL_SpriteTimerON (GameObject obj, UISprite spr, float timer, bool startReset) {
		long sr = AddAniObject (obj);
		if (startReset) {
			spr.enabled = false;
		}
		SetUISpriteTimerOn (sr, spr);
		EnableActiveTimerMode (sr, true, Instance.aniAutoDel, timer);
	}
	
	/// <summary>
	/// The one-turn scale waits delay seconds before its first step, because stepping only starts
	/// after the timer bit clears.
	/// </summary>
	public void UTIL_ScaleOneTurnTimer (GameObject obj, int frame, float scale, float delay) {
		long sr = AddAniObject (obj);
		SetAniScale (sr, frame, scale, aniEx_OneTurn);
		EnableActiveTimerMode (sr, true, aniAutoDel, delay);
	}
	
	/// <summary>
	/// ex is ORed with OneTurn, for example to add aniEx_DisX or aniEx_DisY, and the sprite name is
	/// swapped at the turning point.
	/// </summary>
	public void UTIL_ScaleOneTurnFlipEx (GameObject obj, int frame, float scale, UISprite spr, string sName, uint ex) {
		long sr = AddAniObject (obj);
		SetAniScale (sr, frame, scale, (aniEx_OneTurn | ex));
		SetActionTurnFlipSprName (sr, spr, sName);
		EnableActiveMode (sr, true, aniAutoDel);
	}
	
	/// <summary>
	/// Moves out by (x, y) from the original position and back after delay seconds.
	/// </summary>
	public void UTIL_MoveSeekOneTurnTimer (GameObject obj, int frame, float x, float y, float delay) {
		long sr = AddAniObject (obj);
		SetAniMoveSeek (sr, frame, x, y, aniEx_OneTurn);
		EnableActiveTimerMode (sr, true, aniAutoDel, delay);
	}

	// 시간 후에 콜백한다.
	public void UTIL_TimeCallBack (GameObject obj, string evtFunc, int nID, float delay) {
		// The entry has no animation bits, so once the alarm has fired only render and auto-delete
		// remain and Update removes it.
		long sr = AddAniObject (obj);
		SetAlram (sr, obj, evtFunc, nID);
		EnableActiveTimerMode (sr, true, aniAutoDel, delay);
	}

	// 애니매이션 끝내기
	public void FinishAniAllObj () {
		lock (aniObjs) {
			for (int i=0; i<aniObjs.Count; i++) {
				// Each pass puts a running move on its last step and runs that step, so moves snap
				// to their original positions.
				stAniTickInfoMain obj = aniObjs [i];
				if ((obj.activeMode & aniMoveFlag) == aniMoveFlag) {
					obj.AniCount = 1;
					// Setting the turn count to 1 makes the increment reach 2, which takes the
					// final one-turn branch and snaps to orgPos; loop moves instead restart their
					// next leg.
					if ((obj.activeMode & aniEx_OneTurn) == aniEx_OneTurn)
						obj.loopTransTurnCount = 1;
					UpdateAniTrans (obj);
				}
			}
		}
		// A regular tick afterwards lets auto-delete remove entries that now have no bits left,
		// and it also adds one frame to the FPS count.
		Update ();
	}

	public void SetUISpriteEndAniOff (GameObject _obj, UISprite spr) {
		SetupUISpriteEndAniOff (FindObjectIndex (_obj), spr);
	}

	public void SetUISpriteEndAniOff (long serial, UISprite spr) {
		SetupUISpriteEndAniOff (FindObjectIndex (serial), spr);
	}

	/// <summary>
	/// Disables spr once the move, scale, rotation and blend bits are all clear, checked on each
	/// stepped tick.
	/// </summary>
	void SetupUISpriteEndAniOff (int index, UISprite spr) {
		if (index < 0)
			return;
		lock (aniObjs) {
			stAniTickInfoMain obj = aniObjs [index];
			obj.spr = spr;
			obj.activeMode |= aniEndAniSprOFF;
		}
	}
}
