using UnityEngine;

/// <summary>
/// One enemy of the stage in the ready box's fruit list: its icon, its level and a mark for the
/// hard stages.
/// </summary>
public class LIC_FruitInfo : MonoBehaviour
{
	public PackedSprite Ps_Fruit;
	public SpriteText Fnt_Level;
	public GameObject Go_Hard;

	/// <summary>
	/// slot is the ready box's enemy slot (0 to 24), which is also the icon's animation index;
	/// level is already one-based.
	/// </summary>
	public void Information(int missionLevel, int slot, int level)
	{
		Ps_Fruit.PlayAnim(slot);
		Fnt_Level.Text = string.Format(Localization.instance.Get("ShowLevel"), level);
		Go_Hard.SetActive(missionLevel > 0);
	}
}
