/*
 * Shows a leaderboard popup with per-stage best scores or star counts in a scroll list, plus the
 * cleared-stage count and a total. Batches of list items are created per episode. The episode is
 * derived from how many items already exist, switching to a second stage type after MaxEpisode.
 * Update appends the next batch when the list is scrolled past 90%, with a one-second debounce.
 * The Score/Star radio buttons only refresh the existing items.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageBox_GCRanking : MessageBoxParent
{
	public UIScrollList ScList_Rank;
	public SpriteText Fnt_ScoreTitle;
	public SpriteText Fnt_ClearedStage;
	public SpriteText Fnt_TotalScoreTitle;
	public SpriteText Fnt_TotalScore;

	public PackedSprite Ps_GCIcon;
	public SpriteText Fnt_BtnTitle;
	public SpriteText Fnt_Ment;

	LeaderboardType CurLType;

	bool IsCreated = false;

	bool PreventDuplicated = false;
	float PreventSaveTime;

	/// <summary>
	/// Dictionary keys run from 0 upward in creation order, so CreateList can refresh items by
	/// position.
	/// </summary>
	int RankItemKey = 0;
	UIListItemContainer RankItemPath;
	Dictionary<int, LIC_GCRank> RankItems = new Dictionary<int, LIC_GCRank>();

	int MaxEpisode = 3; // 옛날 버전 스테이지 수 : (3+1) * 30

	/// <summary>
	/// Item count in batches of 30: 60 items gives episode 2.
	/// </summary>
	int Episode
	{
		get
		{
			return RankItems.Count / 30;
		}
	}

	/// <summary>
	/// Episode within type 1 once the first four episodes are filled: up to 120 items gives 0, 150
	/// gives 150/30 - 4 = 1.
	/// </summary>
	int HEpisode
	{
		get
		{
			if(RankItems.Count <= (MaxEpisode + 1) * 30)
			{
				return 0;
			}
			else
			{
				return RankItems.Count / 30 - (MaxEpisode + 1);
			}
		}
	}

	public void Init(LeaderboardType lType)
	{
		CurLType = lType;

		if(RankItemPath == null)
		{
			RankItemPath = (UIListItemContainer)Resources.Load("Prefabs/ListItem/LIC_GCRank", typeof(UIListItemContainer));
		}

		Fnt_BtnTitle.Text = Localization.instance.Get ("UIOpenGameCenter");
		Fnt_Ment.Text = Localization.instance.Get ("UIGameCenterNote");

		// Both branches overwrite the texts set above: non-Amazon gets the Android texts and icon
		// animation 1, Amazon gets animation 2.
		if(Mng_Server.Instance.osType != OSType.Amazon)
		{
			Fnt_BtnTitle.Text = Localization.instance.Get ("UIOpenGameCenter_Android");
			Fnt_Ment.Text = Localization.instance.Get ("UIGameCenterNote_Android");

			Ps_GCIcon.PlayAnim(1);
		}
		else
		{
			Fnt_BtnTitle.Text = Localization.instance.Get ("UIOpenGameCenter_Amazon");
			Fnt_Ment.Text = Localization.instance.Get ("UIGameCenterNote_Amazon");

			Ps_GCIcon.PlayAnim(2);
		}

		Refresh();
		Show(this, BoxSize.Long);
		Anim_Show();
	}

	public override void DieListener()
	{
		if(Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown (gameObject, false, Go_BackgroundImage);
	}

	void Update()
	{
		// Stops adding batches once HEpisode exceeds 3, which happens at 240 items (8 - 4 = 4),
		// equal to the 30 * 8 total shown.
		if(HEpisode > MaxEpisode) return;

		// 스크롤이 90% 이상 내려가면 새로운 리스트 추가
		if(ScList_Rank.ScrollPosition > 0.9f)
		{
			// A second trigger within one second of the last batch is ignored.
			if(PreventDuplicated)
			{
				if(Time.time > PreventSaveTime + 1.0f)
				{
					PreventDuplicated = false;
				}

				return;
			}

			PreventDuplicated = true;
			PreventSaveTime = Time.time;

			// Cleared so CreateList appends a new batch instead of refreshing the existing items.
			IsCreated = false;

			CreateList();
		}

		// 잘못 들어간 Duplicated 체크 해제
		if(PreventDuplicated)
		{
			if(Time.time > PreventSaveTime + 1.0f)
			{
				PreventDuplicated = false;
			}
		}
	}

	void Refresh()
	{
		// 스크롤 리스트 갱신
		CreateList();

		// 클리어 한 스테이지 갯수 (각 질병 클리어 상관 없이 클리어 한 최대 스테이지 갯수)
		int cleardStageCount = StageManager.ClearedStageCount;
		int totalStageCount = (30 * 8);

		Fnt_ClearedStage.Text = string.Format("{0}/{1}", cleardStageCount, totalStageCount);

		// 타이틀
		string title01 = string.Empty;
		string title02 = string.Empty;

		switch(CurLType)
		{
		case LeaderboardType.Score:
			title01 = Localization.instance.Get ("UIStageScore");
			title02 = Localization.instance.Get ("UITotalScoreTitle");
			Fnt_TotalScore.Text = StageManager.AllStageRecord.ToString("N0");
			break;

		case LeaderboardType.Star:
			title01 = Localization.instance.Get ("UIStarScore");
			title02 = Localization.instance.Get ("UITotalStarTitle");
			Fnt_TotalScore.Text = StageManager.AllStageStarRecord.ToString("N0");
			break;
		}

		Fnt_ScoreTitle.Text = title01;
		Fnt_TotalScoreTitle.Text = title02;

		// 버튼 갱신
		UIRadioBtn[] btns =  GetComponentsInChildren<UIRadioBtn>(true);

		for(int i=0; i<btns.Length; i++)
		{
			// The radio button whose label matches the current title is selected (state 0) and
			// brought forward to z -0.5; the others are state 1 at -0.1.
			if(btns[i].GetComponentInChildren<SpriteText>().Text.Equals(title01))
			{
				btns[i].transform.localPosition = new Vector3(btns[i].transform.localPosition.x, btns[i].transform.localPosition.y, -0.5f);
				btns[i].SetState(0);
			}
			else
			{
				btns[i].transform.localPosition = new Vector3(btns[i].transform.localPosition.x, btns[i].transform.localPosition.y, -0.1f);
				btns[i].SetState(1);
			}
		}
	}

	void CreateList()
	{
		// Already built: re-render every item for the current leaderboard type.
		if(IsCreated)
		{
			for(int i=0; i<RankItems.Count; i++) 
			{
				RankItems[i].Refresh(CurLType);
			}
		}
		else
		{
			IsCreated = true;

			int episode = Episode;
			int type = 0;

			// From 120 items on, Episode is 4 or more, so records are read as type 1 starting at
			// HEpisode 0.
			if(Episode > MaxEpisode)
			{
				episode = HEpisode;
				type = 1;
			}

			// 최대 30개씩만 만들어줌
			for(int i=0; i<CVEnemiesLevel.StageCountOfEpisode; i++)
			{
				StageRecord record = StageManager.GetStageRecord(type, episode, i);

				int bestScore = record.GetBestScore();
				int starCount = record.ScoreLevel;

				UIListItemContainer rankItem = Instantiate(RankItemPath) as UIListItemContainer;
				LIC_GCRank script = rankItem.GetComponent<LIC_GCRank>();

				if(script != null)
				{
					script.Init(CurLType, type, episode, i, bestScore, starCount);	
				}

				ScList_Rank.AddItem(rankItem);

				RankItems.Add(RankItemKey, script);

				RankItemKey ++;
			}
		}
	}

	// 버튼 관련
	void RBtn_Star()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		// Reselecting the current type plays the click sound but skips the refresh.
		if(CurLType == LeaderboardType.Star) return;

		CurLType = LeaderboardType.Star;
		Refresh();
	}

	void RBtn_Stage()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		if(CurLType == LeaderboardType.Score) return;

		CurLType = LeaderboardType.Score;
		Refresh();
	}

	void GoGameCenter()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		GameCenterManager.OpenLeaderboard(CurLType);
	}
}
