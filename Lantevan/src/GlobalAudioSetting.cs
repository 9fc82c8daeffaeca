using UnityEngine;

/// <summary>
/// Device-wide music and sound switches, kept in PlayerPrefs; both are on until turned off.
/// </summary>
public class GlobalAudioSetting
{
	private const string MusicKey = "GlobalAudioMusicOn";
	private const string SoundKey = "GlobalAudioSoundOn";

	public static bool isMusicOn
	{
		get { return PlayerPrefs.GetInt(MusicKey, 1) == 1; }
		set { PlayerPrefs.SetInt(MusicKey, value ? 1 : 0); }
	}

	public static bool isSoundOn
	{
		get { return PlayerPrefs.GetInt(SoundKey, 1) == 1; }
		set { PlayerPrefs.SetInt(SoundKey, value ? 1 : 0); }
	}
}
