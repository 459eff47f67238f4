using UnityEngine;

/// <summary>
/// Menu sound player. There is no audio output: each sound played or stopped is written to the
/// log; nothing plays while muted.
/// </summary>
public class MAIN_SOUND : MonoBehaviour
{
	public static MAIN_SOUND Instance;

	private bool bMute;
	private float fVolume;

	void Awake()
	{
		Instance = this;
		fVolume = Config.getInt(CONFIGIDX.OPTION_VOLUME) / 1000.0f;
	}

	public void mute(bool b)
	{
		bMute = b;
	}

	public void volume(float v)
	{
		fVolume = v;
	}

	public void play(MAIN_SOUNDIDX i, float fDelay, bool bLoop)
	{
		if (bMute) return;
		Debug.Log("MAIN_SOUND play " + i + " delay " + fDelay + (bLoop ? " loop" : string.Empty) + " volume " + fVolume);
	}

	public void stop(int i)
	{
		Debug.Log("MAIN_SOUND stop " + (MAIN_SOUNDIDX)i);
	}
}
