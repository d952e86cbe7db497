using UnityEngine;

/// <summary>
/// One slot of the fusion lab: empty with its prompt, or the picked pet's class, property, level,
/// name and model.
/// </summary>
public class MB_FusionLab_Setting : MessageBoxParent
{
	public PackedSprite Ps_Class;
	public PackedSprite Ps_Property;
	public SpriteText Fnt_Level;
	public SpriteText Fnt_Name;
	public GameObject Spine_MiniSATI;

	/// <summary>
	/// Empties the slot: the pet's class, property, level and model are hidden.
	/// </summary>
	public void Init()
	{
		Ps_Class.gameObject.SetActive(false);
		Ps_Property.gameObject.SetActive(false);
		Fnt_Level.gameObject.SetActive(false);
		Spine_MiniSATI.SetActive(false);
	}

	/// <summary>
	/// The slot's label goes back to the empty slot's prompt.
	/// </summary>
	public void FontRestore()
	{
		Fnt_Name.Text = Localization.instance.Get("UIFusionSelectPet");
	}

	/// <summary>
	/// Shows the pet at petIndex: grade picks the class frame, properties the property frame; the
	/// level is stored from 0 and shown from 1.
	/// </summary>
	public void Setting(int properties, int grade, int level, int petIndex)
	{
		Ps_Class.gameObject.SetActive(true);
		Ps_Property.gameObject.SetActive(true);
		Fnt_Level.gameObject.SetActive(true);
		Spine_MiniSATI.SetActive(true);

		Ps_Class.PlayAnim(grade);
		Ps_Property.PlayAnim(properties);
		Fnt_Level.Text = string.Format(Localization.instance.Get("ShowLevel_space"), level + 1);

		int type = GameData.pets[petIndex].Type.get();
		Fnt_Name.Text = GameData.SetMiniSATIName(type);

		if (Mng_CharacterSetting.Instance != null) Mng_CharacterSetting.Instance.View_MiniSATIForType(type, Spine_MiniSATI);
	}
}
