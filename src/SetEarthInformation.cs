/*
 * Fills the earth shield upgrade panel. Refresh clears the labels and reads the user's earth
 * level. It then shows the shield HP at that level, the gain to the next level or a max-level
 * note, the level counted from 1, and a progress bar of level over the maximum.
 */
using UnityEngine;

public class SetEarthInformation : MonoBehaviour {
	
	public SpriteText Fnt_Level;
	public SpriteText Fnt_CurrentHP;
	public SpriteText Fnt_IncreaseHP;
	public UIProgressBar PgBar_HP;
	public GameObject Go_PgBar;
	
	#region Private - Functions
	
	void Init () {
		Fnt_Level.Text = string.Empty;
		Fnt_CurrentHP.Text = string.Empty;
		Fnt_IncreaseHP.Text = string.Empty;
		PgBar_HP.Value = 0f;
	}
	
	#endregion
	
	#region Public - Functions
	
	public void Refresh () {
		Init();
		
		int level = GameData.userinfo.EarthLevel.get();
		float currPHP = CVEarthShield.GetHP(level);
		float nextPHP = CVEarthShield.GetHP(level + 1);
		
		Fnt_CurrentHP.Text = FixUISetting(currPHP).ToString("N0");
		
		string increaseHp = string.Empty;
		if(level < Mng_Upgrade.EarthMaxLevel) {
			increaseHp = string.Format("+{0}", FixUISetting(nextPHP - currPHP));
		}
		else {
			increaseHp = string.Format("({0})", Localization.instance.Get("maxLevel"));
		}
		Fnt_IncreaseHP.Text = increaseHp;
		
		int resultLevel = level + 1;
		Fnt_Level.Text = string.Format(Localization.instance.Get("ShowLevel"), resultLevel);
		
		PgBar_HP.Value = GameData.userinfo.EarthLevel.get() / (float)Mng_Upgrade.EarthMaxLevel;
	}
	
	/// <summary>
	/// Scales HP by 100 and rounds it for display, so an HP of 1.234 shows as 123.
	/// </summary>
	private int FixUISetting (float value) {
		return Mathf.RoundToInt(value * 100f);
	}
	
	#endregion
}
