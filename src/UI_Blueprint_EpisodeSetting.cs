/*
 * Shows which episode and acts a SATI type belongs to. Refresh reads row type - 1 of
 * CV.SATI_GetEpisode, taking column 0 as the episode index and columns 1 and 2 as the first and
 * last act. It only writes labels when this object has a PackedSprite.
 */
using UnityEngine;

/// <summary>
/// 해당 도안의 에피소드, 어떠한 타입에 어떠한 SATI들이 있는지 출력..
/// </summary>
public class UI_Blueprint_EpisodeSetting : MonoBehaviour {
	
	public SpriteText Fnt_Episode;
	public SpriteText Fnt_Act;
	
	public void Refresh (int type) {
		int episodeIndex = GetSATITypeOfEpisode(type);
		PackedSprite ps = base.GetComponent<PackedSprite>();
		if(null != ps) {
			Fnt_Episode.Text = string.Format(Localization.instance.Get("TextGoal_Episode"), episodeIndex + 1);
			ps.PlayAnim(episodeIndex);
			
			int[] actRange = GetSATITypeOfAct(type);
			if(actRange.Length > 0 && null != actRange) {
				// Equal ends show a single act; otherwise a range is shown, so row values 2 and 4
				// display as acts 3 to 5.
				if(actRange[0] == actRange[1]) {
					Fnt_Act.Text = string.Format(Localization.instance.Get("UIAct0"), actRange[0] + 1);
				}
				else {
					//Act0 ~ Act1
					Fnt_Act.Text = string.Format(Localization.instance.Get("UIAct0_Act1"), actRange[0] + 1, actRange[1] + 1);
				}
			}
		}
	}
	
	private int GetSATITypeOfEpisode (int type) {
		int typeOfEpisode = CV.SATI_GetEpisode[type - 1, 0];
		return typeOfEpisode;
	}
	
	private int[] GetSATITypeOfAct (int type) {
		int[] typesOfAct = new int[2];
		typesOfAct[0] = CV.SATI_GetEpisode[type - 1, 1];
		typesOfAct[1] = CV.SATI_GetEpisode[type - 1, 2];
		
		return typesOfAct;
	}
}
