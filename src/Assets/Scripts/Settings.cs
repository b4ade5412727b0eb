/*
 * Stores the remembered login name and password hash in PlayerPrefs; either value reads back empty
 * when none was saved.
 */
using UnityEngine;

public static class Settings
{
	public static void GetUserLogin(out string name, out string pwHash)
	{
		name = PlayerPrefs.GetString("userName", string.Empty);
		pwHash = PlayerPrefs.GetString("userPwHash", string.Empty);
	}

	public static void SetUserLogin(string name, string pwHash)
	{
		PlayerPrefs.SetString("userName", name);
		PlayerPrefs.SetString("userPwHash", pwHash);
	}
}
