/*
 * Fills the passive and shake skill panels for one SATI type. Sprites play the animation numbered
 * by that type, and the names and notes come from localization keys built from it. For example,
 * type 2 reads the key UISATI2SonicName.
 */
using UnityEngine;

public class UI_SATISkill : MonoBehaviour {
	public PackedSprite Ps_Passive;
	public PackedSprite Ps_Shake;
	public SpriteText Fnt_Name;
	public SpriteText Fnt_Level;
	public SpriteText Fnt_NamePassive;
	public SpriteText Fnt_NameShake;
	public SpriteText Fnt_NotePassive;
	public SpriteText Fnt_NoteShake;

	public void Refresh(int type){
		Ps_Passive.PlayAnim(type);
		Ps_Shake.PlayAnim(type);
		// Fnt_Level and Fnt_Name are optional, while the other text fields are used without
		// checks.
		if(Fnt_Level != null){
			// The first SATI whose type matches sets the level, shown one above its stored value.
			// If none matches, the text keeps its old value.
			for(int i=0; i<GameData.satis.Count; i++){
				if(GameData.satis[i].Type.get() == type){
					Fnt_Level.Text = string.Format(Localization.instance.Get("ShowLevel"), (GameData.satis[i].Level.get()+1));
					break;
				}
			}
		}
		if(Fnt_Name != null){
			Fnt_Name.Text = GameData.SetSATIName(type);
		}
		Fnt_NamePassive.Text = PassiveName(type);
		Fnt_NotePassive.Text = PassiveNote(type);
		
		Fnt_NameShake.Text = ShakeName(type);
		Fnt_NoteShake.Text = ShakeNote(type);
	}
	string PassiveName(int type){
		string key = string.Format("UISATI{0}SonicName", type);
		return Localization.instance.Get(key);
	}
	string PassiveNote(int type){
		string key = string.Format("UISATI{0}SonicNote", type);
		return Localization.instance.Get(key);
	}
	string ShakeName(int type){
		string key = string.Format("UISATI{0}SpecialName", type);
		return Localization.instance.Get(key);
	}
	string ShakeNote(int type){
		string key = string.Format("UISATI{0}SpecialNote", type);
		return Localization.instance.Get(key);
	}
}
