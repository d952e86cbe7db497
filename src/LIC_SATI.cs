using UnityEngine;

/// <summary>
/// One SATI in a SATI list: its picture, name and level. In the SATI choice box and on the
/// character screen's SATI tab a tap picks it through the box's SelectSATI&lt;type&gt; handler.
/// </summary>
public class LIC_SATI : MonoBehaviour
{
	public PackedSprite Ps_SATI;
	public SpriteText Fnt_Name;
	public SpriteText Fnt_Level;
	public GameObject Go_Selected;
	public GameObject Go_Lock;
	public UIButton Btn_Select;

	/// <summary>
	/// Fills the item for SATI type in the choice box. A locked item shows its lock and cannot be
	/// picked.
	/// </summary>
	public void MiniBoxRefresh(MiniBox_SATI box, int type, bool isLock)
	{
		Show(type);
		Go_Lock.SetActive(isLock);

		Btn_Select.scriptWithMethodToInvoke = box;
		Btn_Select.methodToInvoke = isLock ? string.Empty : Mng_Text.CombineString("SelectSATI", type.ToString());
	}

	/// <summary>
	/// Fills the item for SATI type on the character screen's SATI tab: the first fill (isRefresh
	/// false) points its button at the tab; a SATI not owned yet shows its lock and can still be
	/// picked to see its blueprints.
	/// </summary>
	public void InfoBoxRefresh(MB_Select_SATI box, int type, bool isRefresh)
	{
		if (!isRefresh)
		{
			Btn_Select.scriptWithMethodToInvoke = box;
			Btn_Select.methodToInvoke = Mng_Text.CombineString("SelectSATI", type.ToString());
		}

		Go_Lock.SetActive(!Show(type));
	}

	/// <summary>
	/// The SATI's picture, name, level (none when not owned) and selected mark; answers whether it
	/// is owned.
	/// </summary>
	bool Show(int type)
	{
		Ps_SATI.PlayAnim(type);
		Fnt_Name.Text = GameData.SetSATIName(type);

		bool isOwned = false;
		Fnt_Level.Text = string.Empty;
		for (int i = 0; i < GameData.satis.Count; i++)
		{
			if (GameData.satis[i].Type.get() == type)
			{
				isOwned = true;
				Fnt_Level.Text = string.Format(Localization.instance.Get("ShowLevel"), GameData.satis[i].Level.get() + 1);
				break;
			}
		}

		Go_Selected.SetActive(type == GameData.GetSelectedSATIType);
		return isOwned;
	}
}
