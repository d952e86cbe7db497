/*
 * Shows one MiniSATI entry. It shows the 1-based number, and GameData's grade and property pick
 * the icon frames and the type label key. It fills the two power labels for curLevel, silhouettes
 * the sprite if the entry has not been found, and updates the parent's title and note.
 */
using UnityEngine;
using System.Text;

public class MiniDictionary_MiniSATI : MonoBehaviour
{
	public PackedSprite Ps_Pets;
	public SpriteText Fnt_Number;
	public PackedSprite Ps_Grade;
	public PackedSprite Ps_Type;
	public SpriteText Fnt_Type;
	public SpriteText Fnt_80perPower;
	public SpriteText Fnt_100perPower;

	void Init()
	{
		Fnt_Type.Text = string.Empty;
		Fnt_80perPower.Text = string.Empty;
		Fnt_100perPower.Text = string.Empty;
	}

	public void DictionaryInfo(int type, bool isFind, int curLevel)
	{
		StringBuilder sb = new StringBuilder();
		// Display numbers start at 1, so type 0 shows as 1.
		sb.AppendFormat(Localization.instance.Get("ShowNumber"), type + 1);
		Fnt_Number.Text = sb.ToString();
		sb.Remove(0, sb.Length);

		int grade = GameData.GetClassForType(type);
		int property = GameData.GetPropertiesForType(type);

		// 타입
		string text_type = string.Format("miniSATIType0{0}", property);
		Fnt_Type.Text = Localization.instance.Get(text_type);

		// 그레이트
		Ps_Grade.PlayAnim(grade);

		// 프로퍼티
		Ps_Type.PlayAnim(property);

		// 힘
		string[] power = GameData.GetPetDamageForDictionary(grade, curLevel);
		// The first two entries of the array fill the 80% and 100% power labels.
		Fnt_80perPower.Text = power[0];
		Fnt_100perPower.Text = power[1];

		// 번호
		Ps_Pets.PlayAnim(type);
		if (isFind == true)
		{
			Ps_Pets.Color = Color.white;
		}
		else
		{
			Ps_Pets.Color = Color.black;
		}

		// 부모 팝업의 Title
		MiniBox_Dictionary mbdPopUp = transform.parent.GetComponent<MiniBox_Dictionary>();
		if (mbdPopUp != null)
		{
			mbdPopUp.SetTitle(CV.Dictionary.MINISATI, type);
			mbdPopUp.SetNote(CV.Dictionary.MINISATI, type);
		}
	}
}
