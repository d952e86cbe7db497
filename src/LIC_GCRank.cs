using UnityEngine;

/// <summary>
/// One stage's row in the ranking box: the stage's name and, by the box's tab, either its best
/// score or its star grade.
/// </summary>
public class LIC_GCRank : MonoBehaviour
{
	public SpriteText Fnt_Stage;
	public SpriteText Fnt_Score;
	public PackedSprite Ps_Star;

	int BestScore;
	int StarCount;

	/// <summary>
	/// missionLevel 0 is the normal stages and 1 the hard ones; episode and stage are zero-based.
	/// </summary>
	public void Init(LeaderboardType lType, int missionLevel, int episode, int stage, int bestScore, int starCount)
	{
		BestScore = bestScore;
		StarCount = starCount;

		string format = missionLevel == 0 ? "Format_StageNormal" : "Format_StageHard";
		Fnt_Stage.Text = string.Format(Localization.instance.Get(format), (episode + 1).ToString(), (stage + 1).ToString());

		Refresh(lType);
	}

	/// <summary>
	/// Shows the score on the score tab and the star grade on the star tab.
	/// </summary>
	public void Refresh(LeaderboardType lType)
	{
		switch (lType)
		{
		case LeaderboardType.Score:
			Ps_Star.gameObject.SetActive(false);
			Fnt_Score.gameObject.SetActive(true);
			Fnt_Score.Text = BestScore.ToString("N0");
			break;

		case LeaderboardType.Star:
			Fnt_Score.gameObject.SetActive(false);
			Ps_Star.gameObject.SetActive(true);
			Ps_Star.PlayAnim(StarCount);
			break;
		}
	}
}
