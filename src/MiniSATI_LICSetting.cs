/*
 * Fills a MiniSATI list entry. Evolve stage 0 plays the base sprite and hides the evolved one,
 * stage 1 does the reverse, and any other stage leaves both sprites as they were. The level and
 * name labels are set in every case.
 */
using UnityEngine;

public class MiniSATI_LICSetting : MonoBehaviour
{
	public PackedSprite Ps_MiniSATI;
	public PackedSprite Ps_Evolve1MiniSATI;
	public SpriteText Fnt_Title;
	public SpriteText Fnt_Level;

	public void Setting(int mNumber, int mLevel, int mEvolve)
	{
		if (mEvolve == 0)
		{
			Ps_MiniSATI.PlayAnim(mNumber);
			Ps_Evolve1MiniSATI.gameObject.SetActive(false);
		}
		else if (mEvolve == 1)
		{
			Ps_MiniSATI.gameObject.SetActive(false);
			Ps_Evolve1MiniSATI.PlayAnim(mNumber);
		}

		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		sb.AppendFormat(Localization.instance.Get("ShowLevel_space"), mLevel);
		Fnt_Level.Text = sb.ToString();
		Fnt_Title.Text = GameData.SetMiniSATIName(mNumber);
	}
}
