using UnityEngine;

/// <summary>
/// In-game sound player. There is no audio output: each sound played is written to the log with
/// its delay and volume. Nothing plays while the SOUND option is off, and voice lines (the sex
/// form) not while VOICE is off.
/// </summary>
public class SOUND : MonoBehaviour
{
	public static SOUND Instance;

	void Awake()
	{
		Instance = this;
	}

	public void play(SOUNDIDX i, float fDelay = 0f, bool bLoop = false)
	{
		if (Config.getInt(CONFIGIDX.SOUND) == 0) return;
		Debug.Log("SOUND play " + i + " delay " + fDelay + (bLoop ? " loop" : string.Empty) + " volume " + Config.getInt(CONFIGIDX.OPTION_VOLUME) / 1000.0f);
	}

	/// <summary>
	/// Voice line: each VS_ sound is followed by its woman's form (_F), taken when nSex is not 0 (man).
	/// </summary>
	public void play(SOUNDIDX i, float fDelay, int nSex)
	{
		if (Config.getInt(CONFIGIDX.VOICE) == 0) return;
		play(nSex == 0 ? i : i + 1, fDelay, false);
	}
}
