/*
 * Shows one SATI entry. Init clears the previous state, then the panel shows damage at curLevel,
 * skill icons and names keyed by type, and a black silhouette if the entry has not been found. It
 * also updates the parent's title and note and starts a child UI_SonicEffect, which
 * MiniBox_Dictionary removes on close.
 */
using UnityEngine;

public class MiniDictionary_SATI : MonoBehaviour
{
	public PackedSprite Ps_SATI;
	public SpriteText Fnt_Power;
	public PackedSprite Ps_SpecialSkill;
	public SpriteText Fnt_SpecialSkillName;
	public PackedSprite Ps_SonicSkill;
	public SpriteText Fnt_SonicSkillName;
	public GameObject Go_WaveBack;
	GameObject sonic;

	void Init()
	{
		Ps_SpecialSkill.PlayAnim(0);
		Ps_SonicSkill.PlayAnim(0);
		Fnt_Power.Text = string.Empty;
	}

	public void DictionaryInfo(int type, bool isFind, int curLevel)
	{
		Init();

		float damage = CVSATI.GetDefaultDamageSATI(type, curLevel);

		// Truncating to int after multiplying by 100.05 keeps a value such as 0.29, held slightly
		// below in float, at 29 rather than 28; 0.3 gives 30.015, shown as 30.
		Fnt_Power.Text = ((int)(damage * 100.05f)).ToString();
		Ps_SpecialSkill.PlayAnim(type);
		Ps_SonicSkill.PlayAnim(type);
		Fnt_SpecialSkillName.Text = SpecialSkillName(type);
		Fnt_SonicSkillName.Text = SonicSkillName(type);

		Ps_SATI.PlayAnim(type);
		if (isFind == true)
		{
			Ps_SATI.Color = Color.white;
		}
		else
		{
			Ps_SATI.Color = Color.black;
		}

		// 부모 팝업의 Title
		MiniBox_Dictionary mbdPopUp = transform.parent.GetComponent<MiniBox_Dictionary>();
		if (mbdPopUp != null)
		{
			mbdPopUp.SetTitle(CV.Dictionary.SATI, type);
			mbdPopUp.SetNote(CV.Dictionary.SATI, type);
		}

		UI_SonicEffect soundWave = GetComponentInChildren<UI_SonicEffect>();
		if (soundWave != null)
		{
			soundWave.Create(type, 0, true);
		}
	}

	string SpecialSkillName(int type)
	{
		string key = string.Format("UISATI{0}SpecialName", type);
		return Localization.instance.Get(key);
	}

	string SonicSkillName(int type)
	{
		string key = string.Format("UISATI{0}SonicName", type);
		return Localization.instance.Get(key);
	}
}
