using UnityEngine;

/// <summary>
/// The screen's size against the 640 x 960 the play was laid out for. World units are pixels of
/// that layout times ScreenRate, with the screen's centre at 0, 0.
/// </summary>
public static class Mng_Resolution
{
	public const float BaseWidth = 640f;
	
	public static float ScreenRate		= Screen.width / BaseWidth;		// 게임 화면 비율 
	public static float UIScreenRate	= Screen.width / BaseWidth;		// UI 비율 
	
	/// <summary>
	/// Whether x is out past the screen's side, the half width being scaled by Rate (1.25 is a
	/// quarter beyond the edge).
	/// </summary>
	public static bool CheckOut(float x, float Rate)
	{
		return Mathf.Abs(x) > Screen.width * 0.5f * Rate;
	}
}
