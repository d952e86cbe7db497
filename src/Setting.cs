using UnityEngine;

/// <summary>
/// The player's settings that the scripts read and write; the ones kept across starts are read back from
/// PlayerPrefs under the keys that the option box saves them with (1 there records "off").
/// </summary>
public static class Setting
{
	public static bool isSound = PlayerPrefs.GetInt("IsSound", 0) == 0;
	public static bool isBGM = PlayerPrefs.GetInt("IsBGM", 0) == 0;
	public static bool isCartoonFirst;
	public static int NextSceneFlag;
	public static int MainSceneState;
}
