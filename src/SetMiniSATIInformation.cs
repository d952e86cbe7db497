/*
 * Shows one pet's name, number, level, grade sprite and damage. Refresh clears every assigned
 * field, then finds the pet whose Code equals the given code and fills the fields from it; with no
 * match the fields stay blank.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// 이름, 넘버, 레벨, 그레이드, 데미지...등정보 프리팹..
/// </summary>
public class SetMiniSATIInformation : MonoBehaviour {
	
	public SpriteText Fnt_Name;
	public SpriteText Fnt_Number;
	public SpriteText Fnt_Level;
	public PackedSprite Ps_Grade;
	public SpriteText Fnt_CurrentDamage;
	
	private void Init () {
		if(null != Fnt_Name)
			Fnt_Name.Text = string.Empty;
		
		if(null != Fnt_Number)
			Fnt_Number.Text = string.Empty;
		
		if(null != Fnt_Level)
			Fnt_Level.Text = string.Empty;
		
		if(null != Ps_Grade)
			Ps_Grade.PlayAnim(0);
		
		if(null != Fnt_CurrentDamage)
			Fnt_CurrentDamage.Text = string.Empty;
	}
	
	public void Refresh (string code) {
		Init();
		
		if(GameData.pets.Count > 0) {
			for(int i=0;i<GameData.pets.Count;i++) {
				Pet pet = GameData.pets[i];
				
				// code is the receiver here, so a null code throws; the break makes the first
				// matching pet win.
				if(code.Equals(pet.Code)) {
					int grade = GameData.pets[i].GetClass();
					Ps_Grade.PlayAnim(grade);
					
					// Damage is shown times 100 and rounded, so 0.456 becomes 46.
					int _damage = Mathf.RoundToInt(GameData.pets[i].GetDamage() * 100f);
					Fnt_CurrentDamage.Text = _damage.ToString();
					
					StringBuilder sb = new StringBuilder();
					Fnt_Name.Text = GameData.SetMiniSATIName(pet.Type.get());
					
					// Emptying the builder before each AppendFormat keeps earlier text out of the
					// next label.
					sb.Remove(0, sb.Length);
					sb.AppendFormat(Localization.instance.Get("ShowNumber"), pet.Type.get() + 1);
					Fnt_Number.Text = sb.ToString();
					
					sb.Remove(0, sb.Length);
					sb.AppendFormat(Localization.instance.Get("ShowLevel"), pet.Level.get() + 1);
					Fnt_Level.Text = sb.ToString();
					
					break;
				}
			}
		}
	}
}
