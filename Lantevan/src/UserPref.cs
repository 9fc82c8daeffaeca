using UnityEngine;

/// <summary>
/// PlayerPrefs scoped to the signed-in player: every key is prefixed with the user id, so two
/// accounts on one device keep separate values.
/// </summary>
public class UserPref
{
	private static string Key(string key)
	{
		return UserProfile.userId + "_" + key;
	}

	public static int GetInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(Key(key), defaultValue);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(Key(key), value);
	}
}
