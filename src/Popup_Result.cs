/*
 * Builds and runs the end-of-stage result screen in Unity. Init(bool) takes the clear flag and
 * does the bookkeeping. It snapshots the player's level, exp, gold and cash, works out exp and
 * gold rewards from the score manager, caps juice counters, advances cleared-stage progress,
 * applies a level-up, then updates the stage record, achievements and daily missions. It passes a
 * GameResultData to ShowResultPopup, which sets up the visible panels and starts
 * RenewResultInCoroutine. That coroutine animates the counters, runs the level-up popup and cube
 * openings, then unlocks the buttons. Button handlers check OnAnimPopupResult and
 * BackButtonManager.Block before acting, and FixedUpdate lets a touch speed up global time until
 * the coroutine finishes.
 */
using UnityEngine;
using System.Collections;
using System;

public class Popup_Result : MonoBehaviour
{    
	public 	GameObject				GO_LevelUp;
	public 	GameObject				GO_ResultDefault;
	
	public	GameObject[]			GO_Btns;		
	
	public	GameObject				Btn_Share;
	public  GameObject				Go_ShareObj;
	public  GameObject				Go_ShareReward;

	public	Transform				Tf_SATI;
	
	public	PetController[]			pet;
	
	public  SpriteText              Lbl_CoinSlot;
	public 	SpriteText				Lbl_Cash;
	public 	SpriteText				Lbl_Coin;
	
	public	SkeletonAnimation		animLevelUp;
	public	SkeletonAnimation		animBling;
	public	SkeletonAnimation		animHighScore;
	public	SkeletonAnimation		animHiddenMission;
	
	public	GameObject				GO_Lights;
	public 	PackedSprite[]			PS_Lights;
	
	public	ProgressRenderer		Prg_Userlevel;
	public	SpriteText				Lbl_UserLevel;
	public	SpriteText				Lbl_WalletCoin;
	public	SpriteText				Lbl_WalletGold;
	public	SpriteText				Lbl_WalletCash;
	public	GameObject				Btn_GoToNextStage;
	
	public	SpriteText[]			Lbl_StageInfo;
	public	SpriteText[]			Lbl_Score;
	public	SpriteText[]			Lbl_Exp;
	public	SpriteText[]			Lbl_Gold;		
	public	SpriteText[]			Lbl_BonusGold;		
	
	public	GameObject				GO_ResultClear;
	public	SkeletonAnimation		skeletonClear;
	
	public 	GameObject				GO_ResultFail;
	public 	SkeletonAnimation		skeletonFail;
	
	public 	GameObject				GO_ResultSurvival;
	public 	GameObject				GO_ResultPetParty;
	
	public	GameObject				GO_Rank;
	
	/// <summary>
	/// Set true in Init only when this play cleared the furthest-progress stage for the first time;
	/// GoToMain and GoToNextStage read it to pick MainSceneState 3 instead of 1.
	/// </summary>
	public	bool					IsNewRoundClear;
	
	public	AudioSource				AS_BGM;
	public	AudioSource				AS_LevelUp;
	
	public 	Transform				Tf_BestScoreMissionClear;
	public 	Transform				Tf_BestScoreSurvival;
	
	public 	UIScrollList			ScList_Rank;
	
	public  GameObject				FacebookItems;
	public  GameObject				Go_FacebookReward;
    public	PackedSprite			PS_Alarm;

	public  GameObject				UI_Reward3Capsule;
	public  RandomCapsule			Item0In3Capsule;
	public  RandomCapsule			Item1In3Capsule;
	
	/// <summary>
	/// Guard read by most click handlers, which return early while it is true. Start sets it true,
	/// and it is set false only when a cleared result finishes animating, so after a failed result
	/// it stays true.
	/// </summary>
	public  bool					OnAnimPopupResult;
	
	/// <summary>
	/// Counts Spine events raised by skeletonClear so Event can play the next star sound; it is
	/// never reset in the shown code.
	/// </summary>
	int								TmpEventCount;
	
	/// <summary>
	/// Defaults to false, so a touch can speed things up from the start; the coroutine sets it true
	/// at the end to turn the touch boost off.
	/// </summary>
	bool							OnStopTouchBoost;
	bool							OnSpeedBoost;
	
	/// <summary>
	/// Adds two AudioSources to this object: a looping result track, started at once only when
	/// Setting.isBGM is on, and a one-shot level-up track that only ShowLevelUpPopup plays.
	/// panLevel 0 makes both play as 2D sounds.
	/// </summary>
	void InitAudio()
	{
		AS_BGM = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		AS_BGM.clip = (AudioClip)Resources.Load("Sounds/40_Play/BGM/BGM_result",typeof(AudioClip));
		AS_BGM.panLevel = 0;
		AS_BGM.loop = true;		
		AS_BGM.volume = 0.5f;
		AS_BGM.playOnAwake = false;
		if(Setting.isBGM==true)
		{
			AS_BGM.Play();		
		}
		
		AS_LevelUp = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		AS_LevelUp.clip = (AudioClip)Resources.Load("Sounds/40_Play/UI/LevelUpBGM",typeof(AudioClip));
		AS_LevelUp.panLevel = 0;
		AS_LevelUp.loop = false;		
		AS_LevelUp.volume = 0.5f;
		AS_LevelUp.playOnAwake = false;		
	}
	
	/// <summary>
	/// Stops the wave manager's music, when one exists in the scene, and the weather sound, so that
	/// only the result track plays. Mng_Effect.instance is used without a null check.
	/// </summary>
	void ClearDefault()
	{
		Mng_Wave TmpWave = FindObjectOfType(typeof(Mng_Wave)) as Mng_Wave;
		if(TmpWave != null)
		{
			TmpWave.StopBGM();
		}
		
		Mng_Effect.instance.AS_Weather.Stop();
	}
	
	/// <summary>
	/// Runs once when the component starts. It hooks the star animation events, registers the
	/// wallet label with the fatigue manager, and sets up the Facebook reward badge.
	/// </summary>
	void Start () 
	{		
		OnAnimPopupResult = true;		
				
		ClearDefault();
		InitAudio();
		
		// Every Spine event fired by the clear animation calls Event, which plays the matching
		// star sound.
		skeletonClear.state.Event += Event;

        if (Mng_Fatigability.Instance != null)
        {
		    Mng_Fatigability.Instance.AddUICount(Lbl_WalletCoin);
        }
		
		// The Facebook reward badge is shown only while the user has not yet received that reward.
		if(GameData.userinfo.IsGetFBReward() == true)
			Go_FacebookReward.SetActive(false);
		else
			Go_FacebookReward.SetActive(true);
		
		// activeInHierarchy also depends on the parents, so if a parent is inactive the badge text
		// is left as it was.
		if(Go_FacebookReward.activeInHierarchy==true)
		{
			SpriteText TmpSpriteText = Go_FacebookReward.GetComponentInChildren<SpriteText>();
			if(TmpSpriteText != null)
				TmpSpriteText.Text = string.Format("+{0}",UserInfo.FacebookRewardCash);
		}
	}
	
	//
	//	Bool TmpIsClear
	//
	public void Init ( Boolean TmpIsClear )
	{			
		// Main entry point. The "IsClear" preference written here is read back later by
		// SceneChange to decide whether a cartoon scene should load.
		if(TmpIsClear == true)
		{
			PlayerPrefs.SetInt("IsClear",1);
		}
		else
		{
			PlayerPrefs.SetInt("IsClear",0);
		}
		
		GameData.SetStageClearState = TmpIsClear;
		
		Go_ShareObj.SetActive(false);
		// The share reward badge follows GameData.IsValidGetShareReward; the share panel itself
		// always starts closed.
		Go_ShareReward.SetActive(GameData.IsValidGetShareReward);
		
		if(TmpIsClear == true)
		{
			Btn_Share.SetActive(true);
		
			// When Everyplay recording is off, the share button is pointed at Click_Share;
			// otherwise its configured target is kept. Convert.ToString on a string returns the
			// same text.
			if(Setting.IsRecordingToEveryPlay == false)
			{
				UIButton TmpUIButton = Btn_Share.GetComponent<UIButton>();
				if(TmpUIButton != null)
				{
					TmpUIButton.methodToInvoke = Convert.ToString("Click_Share");
				}
			}
		}
		else
		{
			Btn_Share.SetActive(false);
		}

		// Records the wallet and level values before any reward is applied, so the coroutine can
		// animate from the old values up to the new ones.
		GameResultData TmpGameResultData = new GameResultData();
		TmpGameResultData.DefaultLevel 		= GameData.userinfo.Level.get();
		TmpGameResultData.DefaultExp   		= GameData.userinfo.Exp.get();
		TmpGameResultData.DefaultGold  		= GameData.userinfo.Gold.get();		
		TmpGameResultData.DefaultCash  		= GameData.userinfo.Cash.get();		
		
		// Level is stored zero-based, so the label shows it plus one.
		Lbl_UserLevel.Text = (GameData.userinfo.Level.get()+1).ToString();
		Lbl_WalletGold.Text = GameData.userinfo.Gold.get().ToString("N0");
		Lbl_WalletCash.Text = GameData.userinfo.Cash.get().ToString("N0");
		
		Prg_Userlevel.SetValue( GameData.GetExpPercent(TmpGameResultData.DefaultLevel,TmpGameResultData.DefaultExp) );
		
		int missionLevel  = GameManager.MissionLevel.get();
		int episodeIndex  = GameManager.EpisodeIndex.get();
		int  stageIndex   = GameManager.StageIndex.get();
		// The exp needed for the current level is read now, before any level-up changes Level, and
		// is used by the level-up check further down.
		int MaxExp = GameData.GetLevelUpExp(GameData.userinfo.Level.get());
		
		TmpGameResultData.IsClear 			= TmpIsClear;
		
		
		// Hidden by default. In normal modes it is shown when the played stage is behind the
		// furthest cleared point. For example, with MaxEpisode 1 and MaxRound 5, episode 0 at any
		// stage or episode 1 stage 3 shows it, while episode 1 stage 5 does not, unless the
		// progress block below clears it.
		Btn_GoToNextStage.SetActive(false);
		
		if(Mng_Wave.playType != PlayType.Survival &&
			Mng_Wave.playType != PlayType.PetParty)
		{
			
			int MaxEpisode = 0;
			int MaxRound = 0;
			
			
			// Setting.MissionLevel above 0 selects the hard-mode progress counters; otherwise the
			// normal counters are used.
			if(Setting.MissionLevel > 0)
			{
				MaxEpisode = GameData.userinfo.ClearHardEpisode.get();
				MaxRound = GameData.userinfo.ClearHardRound.get();
			}
			else
			{
				MaxEpisode = GameData.userinfo.ClearEpisode.get();
				MaxRound = GameData.userinfo.ClearRound.get();
			}		
			
			if(episodeIndex < MaxEpisode)
		    {
		    	Btn_GoToNextStage.SetActive(true);
		    }
		    else if(episodeIndex == MaxEpisode
		    	 && stageIndex < MaxRound)
		    {
		    	Btn_GoToNextStage.SetActive(true);
		    }			
		}
		
		
		TmpGameResultData.TotalScore = (int) Mng_Score.instance.GetTotalScore();
		
		// Base exp comes from a table keyed by mode, episode and stage, and a failed run is scaled
		// down by CVGoldExp.FailRate.
		float rewardedExp = CVGoldExp.GetRewardExp(missionLevel,episodeIndex,stageIndex);
		if(!TmpIsClear)
			rewardedExp *= CVGoldExp.FailRate;
		
		// Bonus rates add together, starting from 1.0. For example, with a base of 100, a
		// score-level bonus of 0.2, a shield bonus of 0.3 at half health (0.15) and a best combo
		// of 10 at 0.01 each (0.1), the rate is 1.45 and the reward is 145.
		float expBonusRate = 1.0f;
		if(TmpIsClear)
		{
			int scoreLvIndex = Mng_Score.instance.ScoreLevel.get();
			// The index is checked against the table bounds, so an out-of-range score level adds
			// no bonus.
			if(scoreLvIndex >= 0 && scoreLvIndex < CVGoldExp.ExpBonus_ScoreLevel.Length)
				expBonusRate += CVGoldExp.ExpBonus_ScoreLevel[scoreLvIndex];			
			
			float ShieldHealthRate = Mng_Earth.instance.CurrentHealth/Mng_Earth.instance.MaxHealth;
			
			expBonusRate += CVGoldExp.ExpBonus_Shield * ShieldHealthRate;
		}
		
		// The combo bonus applies on both clear and fail.
		expBonusRate += Mng_Score.instance.BestCombo.get() * CVGoldExp.ExpBonus_BestCombo;
		
		// The int cast truncates, so a reward of 144.9 becomes 144.
		TmpGameResultData.GetTotalExp = (int) (rewardedExp * expBonusRate);
		
		// GetGold is the seeds collected plus the bonus seeds; GetBonusGold collects the extras
		// that are paid on top.
		TmpGameResultData.GetGold = (int)Mng_Score.instance.GettingSeed + (int)Mng_Score.instance.GettingBonusSeed;				
		TmpGameResultData.GetBonusGold = 0;
		TmpGameResultData.GetBonusGoldForText = 0;

		if (Mng_Score.instance.GoldBonusRateEndGame > 0)
		{
			int TotalGold = TmpGameResultData.GetGold;
			
			// The end-game rate is paid into the wallet and also shown in the bonus text. For
			// example, 200 gold at a rate of 0.1 adds 20.
			TmpGameResultData.GetBonusGold += (int)((float)TotalGold * Mng_Score.instance.GoldBonusRateEndGame);
			TmpGameResultData.GetBonusGoldForText += TmpGameResultData.GetBonusGold;
		}
		
		// 수확 보너스가 있으면
		if (Spawner_Enemies.instance.BonusGoldRateByAbilities > 0)
		{		
			int TotalGold = TmpGameResultData.GetGold;
			
			// bonus seed는 별도로 표시하므로 실제 수확한 시드 몫에서만 보너스를 계산한다.
			if (Mng_Score.instance.GoalBonusSeed.get() > 0)
				TotalGold -= Mng_Score.instance.GoalBonusSeed.get();
			
           	// The ability bonus only affects the displayed bonus, never GetBonusGold. The formula
           	// r/(1+r) takes the share of the total that a (1+r) multiplier would have added; for
           	// example, 220 gold with r = 0.1 gives 20.
           	int BonusGold = (int)((float)TotalGold * Spawner_Enemies.instance.BonusGoldRateByAbilities / (1f + Spawner_Enemies.instance.BonusGoldRateByAbilities));				
			TmpGameResultData.GetBonusGoldForText += BonusGold;
		}

        // The goal bonus seed is added to the displayed bonus only, since it is already part of
        // GetGold through GettingBonusSeed's sibling fields.
        if (Mng_Score.instance.GoalBonusSeed.get() > 0)
            TmpGameResultData.GetBonusGoldForText += Mng_Score.instance.GoalBonusSeed.get();
		
		
		// These three fixed stages, in mission 0 and episode 0, pay no gold. Exp is also withheld
		// there, but only once the player's level index is above 3.
		if( (missionLevel == 0 && episodeIndex == 0 && stageIndex == 0) || 
			(missionLevel == 0 && episodeIndex == 0 && stageIndex == 2) || 
			(missionLevel == 0 && episodeIndex == 0 && stageIndex == 4)    )
		{
			TmpGameResultData.GetGold = 0;
			TmpGameResultData.GetBonusGold = 0;
			
			if(GameData.userinfo.Level.get() > 3)
			{
				TmpGameResultData.GetTotalExp = 0;
			}			
		}
		
		// Exp is added before the level-up check below, so the check sees the new total.
		GameData.userinfo.Exp.Add( TmpGameResultData.GetTotalExp );		
		
		if(Mng_Wallet.Instance != null)
		{			
			// The wallet and analytics both receive the paid gold, which is GetGold plus
			// GetBonusGold.
			Mng_Wallet.Instance.GetGold(TmpGameResultData.GetGold+TmpGameResultData.GetBonusGold,0,true);
			AnalyticsManager.Event_GetGold("Game Result", TmpGameResultData.GetGold+TmpGameResultData.GetBonusGold);
		}

		// 쥬스 획득 처리
		if (GameData.userinfo.KillAppleCount.get() + Mng_Score.instance.Apple_JuiceCount > CV.GetJuiceMaxCountForLevel(JuiceType.Apple, GameData.userinfo.BottleLevel_Apple.get()))
		{
			// Each fruit counter rises by this game's juice count but is capped at the maximum for
			// its bottle level. For example, with a cap of 50, a stored 45 and a gain of 10, the
			// sum 55 is over 50, so the counter is set to 50. The same pattern repeats for every
			// fruit below.
			GameData.userinfo.KillAppleCount.set(CV.GetJuiceMaxCountForLevel(JuiceType.Apple, GameData.userinfo.BottleLevel_Apple.get()));
		}
		else
		{
			GameData.userinfo.KillAppleCount.Add(Mng_Score.instance.Apple_JuiceCount);
		}

		if (GameData.userinfo.KillBigAppleCount.get() + Mng_Score.instance.AppleHard_JuiceCount > CV.GetJuiceMaxCountForLevel(JuiceType.BigApple, GameData.userinfo.BottleLevel_BigApple.get()))
		{
			GameData.userinfo.KillBigAppleCount.set(CV.GetJuiceMaxCountForLevel(JuiceType.BigApple, GameData.userinfo.BottleLevel_BigApple.get()));
		}
		else
		{
			GameData.userinfo.KillBigAppleCount.Add(Mng_Score.instance.AppleHard_JuiceCount);
		}

		if (GameData.userinfo.KillOrangeCount.get() + Mng_Score.instance.Orange_JuiceCount > CV.GetJuiceMaxCountForLevel(JuiceType.Orange, GameData.userinfo.BottleLevel_Orange.get()))
		{
			GameData.userinfo.KillOrangeCount.set(CV.GetJuiceMaxCountForLevel(JuiceType.Orange, GameData.userinfo.BottleLevel_Orange.get()));
		}
		else
		{
			GameData.userinfo.KillOrangeCount.Add(Mng_Score.instance.Orange_JuiceCount);
		}

		if (GameData.userinfo.KillPineappleCount.get() + Mng_Score.instance.Pineapple_JuiceCount > CV.GetJuiceMaxCountForLevel(JuiceType.Pineapple, GameData.userinfo.BottleLevel_Pineapple.get()))
		{
			GameData.userinfo.KillPineappleCount.set(CV.GetJuiceMaxCountForLevel(JuiceType.Pineapple, GameData.userinfo.BottleLevel_Pineapple.get()));
		}
		else
		{
			GameData.userinfo.KillPineappleCount.Add(Mng_Score.instance.Pineapple_JuiceCount);
		}

		if (GameData.userinfo.KillStrawberryCount.get() + Mng_Score.instance.Strawberry_JuiceCount > CV.GetJuiceMaxCountForLevel(JuiceType.Strawberry, GameData.userinfo.BottleLevel_Strawberry.get()))
		{
			GameData.userinfo.KillStrawberryCount.set(CV.GetJuiceMaxCountForLevel(JuiceType.Strawberry, GameData.userinfo.BottleLevel_Strawberry.get()));
		}
		else
		{
			GameData.userinfo.KillStrawberryCount.Add(Mng_Score.instance.Strawberry_JuiceCount);
		}

		if (GameData.userinfo.KillWatermelonCount.get() + Mng_Score.instance.Watermelon_JuiceCount > CV.GetJuiceMaxCountForLevel(JuiceType.Watermelon, GameData.userinfo.BottleLevel_Watermelon.get()))
		{
			GameData.userinfo.KillWatermelonCount.set(CV.GetJuiceMaxCountForLevel(JuiceType.Watermelon, GameData.userinfo.BottleLevel_Watermelon.get()));
		}
		else
		{
			GameData.userinfo.KillWatermelonCount.Add(Mng_Score.instance.Watermelon_JuiceCount);
		}

		if (GameData.userinfo.KillPearCount.get() + Mng_Score.instance.Pear_JuiceCount > CV.GetJuiceMaxCountForLevel(JuiceType.Pear, GameData.userinfo.BottleLevel_Pear.get()))
		{
			GameData.userinfo.KillPearCount.set(CV.GetJuiceMaxCountForLevel(JuiceType.Pear, GameData.userinfo.BottleLevel_Pear.get()));
		}
		else
		{
			GameData.userinfo.KillPearCount.Add(Mng_Score.instance.Pear_JuiceCount);
		}
		
		if (GameData.userinfo.KillBananaCount.get() + Mng_Score.instance.Banana_JuiceCount > CV.GetJuiceMaxCountForLevel(JuiceType.Banana, GameData.userinfo.BottleLevel_Banana.get()))
		{
			GameData.userinfo.KillBananaCount.set(CV.GetJuiceMaxCountForLevel(JuiceType.Banana, GameData.userinfo.BottleLevel_Banana.get()));
		}
		else
		{
			GameData.userinfo.KillBananaCount.Add(Mng_Score.instance.Banana_JuiceCount);
		}

		if (GameData.userinfo.KillDragonFruitCount.get() + Mng_Score.instance.DragonFruit_JuiceCount > CV.GetJuiceMaxCountForLevel(JuiceType.DragonFruit, GameData.userinfo.BottleLevel_DragonFruit.get()))
		{
			GameData.userinfo.KillDragonFruitCount.set(CV.GetJuiceMaxCountForLevel(JuiceType.DragonFruit, GameData.userinfo.BottleLevel_DragonFruit.get()));
		}
		else
		{
			GameData.userinfo.KillDragonFruitCount.Add(Mng_Score.instance.DragonFruit_JuiceCount);
		}

		if (GameData.userinfo.KillGrapeCount.get() + Mng_Score.instance.Grape_JuiceCount > CV.GetJuiceMaxCountForLevel(JuiceType.Grape, GameData.userinfo.BottleLevel_Grape.get()))
		{
			GameData.userinfo.KillGrapeCount.set(CV.GetJuiceMaxCountForLevel(JuiceType.Grape, GameData.userinfo.BottleLevel_Grape.get()));
		}
		else
		{
			GameData.userinfo.KillGrapeCount.Add(Mng_Score.instance.Grape_JuiceCount);
		}
		
		// Progress advances only for a cleared stage in modes other than Survival and PetParty.
		if(TmpGameResultData.IsClear == true
		 	&& Mng_Wave.playType != PlayType.Survival
		 	&& Mng_Wave.playType != PlayType.PetParty)
		{
			int MaxEpisode = 0;
			int MaxRound = 0;
		
			if(Setting.MissionLevel > 0)
			{
				MaxEpisode = GameData.userinfo.ClearHardEpisode.get();
				MaxRound = GameData.userinfo.ClearHardRound.get();
			}
			else
			{
				MaxEpisode = GameData.userinfo.ClearEpisode.get();
				MaxRound = GameData.userinfo.ClearRound.get();
			}		
			
			// True only when the played stage is exactly the next uncleared one, that is, a first
			// clear.
			if(stageIndex == MaxRound  && episodeIndex == MaxEpisode )
		    {
		    	if(Mng_GCAchievement.Instance != null)
		    	{
		    		Mng_GCAchievement.Instance.CheckClearEpisode();
		    	}
		    	
		        // Clearing the furthest stage makes the next one available, so the button is
		        // turned on even though it was hidden above.
		        Btn_GoToNextStage.SetActive(true);      
         
		        if(Setting.MissionLevel > 0)
		        {
		        	GameData.userinfo.ClearHardRound.Add(1);
		        }
		        else
		        {
		        	GameData.userinfo.ClearRound.Add(1);		        	
		        }

		        // The local copy is bumped to match the stored counter so that the episode check
		        // below sees the new round count.
		        MaxRound++;
		        IsNewRoundClear = true;
		        
		        bool chk = false;
		        // When the round count reaches StageCountOfEpisode and MaxEpisode is at most 3,
		        // the episode advances and the round resets to 0. For example, if
		        // StageCountOfEpisode is 30 and episode 2 round 29 is cleared, progress becomes
		        // episode 3 round 0.
		        if(MaxRound == CVEnemiesLevel.StageCountOfEpisode && MaxEpisode <= 3)
		        	chk = true;		        
		        if(chk == true)
		        {
		        	if(Setting.MissionLevel > 0)
		        	{
		        		GameData.userinfo.ClearHardEpisode.Add(1);
			            GameData.userinfo.ClearHardRound.set(0);  
		        	}
		        	else
		        	{
		        		GameData.userinfo.ClearEpisode.Add(1);
			            GameData.userinfo.ClearRound.set(0);
		        	}
		        }

                // Progress is saved right away through the server manager when one exists.
                if (Mng_Server.Instance != null)
                {
                    Mng_Server.Instance.SaveData(false, false);
                }
		    }
		}
		
		// Allows at most one level per result: MaxExp is subtracted once, so if more exp than that
		// is earned, the surplus stays in Exp.
		if(GameData.userinfo.Exp.get() >= MaxExp) 
		{
			GameData.userinfo.Exp.set(GameData.userinfo.Exp.get() - MaxExp);
			
			if( GameData.userinfo.Exp.get() <= 0 )
			{
				GameData.userinfo.Exp.set(0);
			}			
			
			int PrevLevel = GameData.userinfo.Level.get();
			
			// Below level index 29 the level goes up and rewards are looked up by the previous
			// level. At the cap, Exp is held at MaxExp - 1, so the bar stays just short of full.
			if(GameData.userinfo.Level.get() < 29)
			{
				GameData.userinfo.Level.Add(1);
				
				TmpGameResultData.LevelUpCoinSlot = (int) CVLevel.LevelUpCoinSlotD;
                TmpGameResultData.LevelUpGold = FrequencyFunction.GetValueInArray(PrevLevel, CVGoldExp.ExpUserLevelUpRewardGold);
                TmpGameResultData.LevelUpCash = FrequencyFunction.GetValueInArray(PrevLevel, CVGoldExp.ExpUserLevelUpRewardCash);

                if (Mng_Wallet.Instance != null)
                {
                    Mng_Wallet.Instance.GetGold(TmpGameResultData.LevelUpGold, 0, true);
                    Mng_Wallet.Instance.GetCash(TmpGameResultData.LevelUpCash, true);

                    // Refreshes the wallet labels so they show the level-up gold and cash.
                    PurchaseRefresh();
                }

                if (Mng_Fatigability.Instance != null)
                {
                    Mng_Fatigability.Instance.FullChargedFatigability();
                }

				TmpGameResultData.IsLevelUp	 = true;
			}		
			else				
			{
				GameData.userinfo.Exp.set(MaxExp - 1);
			}
		}
		
		                			
		// The best score, score level and hidden mission state are read before AddPlayResult, so
		// HighScore is the previous best; the coroutine compares the new score against it.
		StageRecord SR = StageManager.GetStageRecord (missionLevel,episodeIndex,stageIndex);
		
		TmpGameResultData.HighScore   = SR.GetBestScore();
		TmpGameResultData.DefaultScoreLevel = SR.ScoreLevel;
		TmpGameResultData.DefaultClearHiddenMission = SR.ClearHiddenMission;
		TmpGameResultData.stageInfo = StageManager.GetStageInfo(missionLevel,episodeIndex,stageIndex);
		
		SR.AddPlayResult(
			TmpGameResultData.IsClear,
			TmpGameResultData.TotalScore,
			TmpGameResultData.GetGold+TmpGameResultData.GetBonusGold,
			TmpGameResultData.stageInfo
		);		
		
		// The updated record is written back only after AddPlayResult has changed it.
		StageManager.SetStageRecord(SR);
		
		// 기록 저장		
		Mng_Score.instance.records.BestScore = TmpGameResultData.TotalScore;
		Mng_Score.instance.records.BestCombo = Mng_Score.instance.BestCombo.get();
		// Accumulated danger score is divided by the per-unit CVLevel.DangerScore, and the int
		// cast drops any fraction.
		Mng_Score.instance.records.BestDanger = (int)(Mng_Score.instance.DangerScore / CVLevel.DangerScore);
		Mng_Score.instance.records.BestGetGold = TmpGameResultData.GetGold+TmpGameResultData.GetBonusGold;
		// Play time is measured in seconds of Time.time since the timer's start.
		Mng_Score.instance.records.AvgPlayTime = Time.time - Mng_Timer.StartTime;
		Mng_Score.instance.records.CountGetGold = (uint) (TmpGameResultData.GetGold+TmpGameResultData.GetBonusGold);
		
		// 구글 업적 적용
		PlayerRecord Rec = RecordManager.GetRecord();
        // Records, achievements, daily missions and the game-data save all run only when a server
        // manager exists.
        if (Mng_Server.Instance != null)
        {
            Rec.ApplyGameResult(Mng_Score.instance.records);
            RecordManager.SetRecord(Rec);

            if (Mng_GCAchievement.Instance != null)
            {
                Mng_GCAchievement.Instance.IncreaseValue(AchievementType.CountIceEnemies,      Mng_Score.instance.CountIceEnemies.get());
                Mng_GCAchievement.Instance.IncreaseValue(AchievementType.CountShaker,          Mng_Score.instance.CountShaker.get());
                // Max combo is kept as a running maximum, while the other achievement values add
                // up across games.
                Mng_GCAchievement.Instance.RenewMaxValue(AchievementType.MaxCombo,             Mng_Score.instance.BestCombo.get());

                Mng_GCAchievement.Instance.IncreaseValue(AchievementType.CountKillStarFruit,   Mng_Score.instance.CountKillStarFruit.get());
                Mng_GCAchievement.Instance.IncreaseValue(AchievementType.CountKillBoss,        Mng_Score.instance.CountKillBoss.get());
                Mng_GCAchievement.Instance.IncreaseValue(AchievementType.CountKillEnemies,     Mng_Score.instance.CountKillEnemies.get());
                Mng_GCAchievement.Instance.IncreaseValue(AchievementType.CountFever,           Mng_Score.instance.CountFever.get());

                Mng_GCAchievement.Instance.SaveAchievement();
            }

            if (Mng_DailyMission.Instance != null)
            {
                // Daily mission counters receive this game's kill counts per enemy kind; the combo
                // missions below use CompleteValue with the best values instead.
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_Apple, Mng_Score.instance.records.KillCount_Apple);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_BigApple, Mng_Score.instance.records.KillCount_AppleHard);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_Pear, Mng_Score.instance.records.KillCount_Pear);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_Orange, Mng_Score.instance.records.KillCount_Orange);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_Strawberry, Mng_Score.instance.records.KillCount_Strawberry);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_Pineapple, Mng_Score.instance.records.KillCount_Pineapple);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_Watermelon, Mng_Score.instance.records.KillCount_Watermelon);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_Banana, Mng_Score.instance.records.KillCount_Banana);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_AppleShip, Mng_Score.instance.records.KillCount_DropShip_Apple);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_OrangeShip, Mng_Score.instance.records.KillCount_DropShip_Orange);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_StrawberryShip, Mng_Score.instance.records.KillCount_DropShip_Strawberry);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_PineappleShip, Mng_Score.instance.records.KillCount_DropShip_Pineapple);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_WatermelonShip, Mng_Score.instance.records.KillCount_DropShip_Watermelon);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_AppleBoss, Mng_Score.instance.records.KillCount_Boss_Apple);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_OrangeBoss, Mng_Score.instance.records.KillCount_Boss_Orange);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_StrawberryBoss, Mng_Score.instance.records.KillCount_Boss_Strawberry);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_PineappleBoss, Mng_Score.instance.records.KillCount_Boss_Pineapple);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_WatermelonBoss, Mng_Score.instance.records.KillCount_Boss_Watermelon);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_BigAppleBoss, Mng_Score.instance.records.KillCount_Boss_AppleHard);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_PearBoss, Mng_Score.instance.records.KillCount_Boss_Pear);



                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_StarFruits, Mng_Score.instance.records.KillCount_StarFruit);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_DragonFruitBoss, Mng_Score.instance.records.KillCount_Boss_DragonFruit);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_GrapeBoss, Mng_Score.instance.records.KillCount_Boss_Grape);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_DragonFruit, Mng_Score.instance.records.KillCount_DragonFruit);
                Mng_DailyMission.Instance.AddValue(MissionKind.A_1_EnemiesKill_Grape, Mng_Score.instance.records.KillCount_Grape);

                Mng_DailyMission.Instance.CompleteValue(MissionKind.A_2_OneGameCombo, Mng_Score.instance.BestCombo.get());
                Mng_DailyMission.Instance.CompleteValue(MissionKind.A_2_OneShotCombo, Mng_Score.instance.BestComboInOneShot.get());
            }

            GameData.SaveGameData();
        }
	
		
		ShowResultPopup(TmpGameResultData);
	}
	
	/// <summary>
	/// Public, so it can also be called with GameResultData prepared elsewhere. It builds the
	/// display for resultData, and its last step starts the animation coroutine.
	/// </summary>
	public void ShowResultPopup(GameResultData resultData) 
	{
		GO_LevelUp.SetActive(false);
		GO_ResultDefault.SetActive(true);
		
		int TmpSelectSATI			= (int)Mng_Controller.SelectedSATIType;
				
		// Loads the prefab for the selected SATI type by a path that ends in its number. It is
		// parented under Tf_SATI at z -2 and given this popup's layer, so it is drawn together
		// with the popup.
		SkeletonSATI TmpSkeletonSATI 	= (SkeletonSATI)Instantiate(Resources.Load(Mng_Text.CombineString(new string[]{"Prefabs/40_Play/SATIs/SATI",TmpSelectSATI.ToString()}),typeof(SkeletonSATI)), Tf_SATI.position, Quaternion.identity);
		TmpSkeletonSATI.transform.parent = Tf_SATI;
		TmpSkeletonSATI.transform.localPosition = new Vector3(0,0,-2);
		TmpSkeletonSATI.transform.localScale = Vector3.one;
		TmpSkeletonSATI.Idle();
		TmpSkeletonSATI.gameObject.layer = this.gameObject.layer;
				
		// For each pet slot i, every aiPet whose SlotIndex equals i creates its pet type there; a
		// negative SlotIndex never matches.
		AIPet[] aiPets = SATIController.instance.aiPets;
		if(aiPets != null && aiPets.Length > 0)
		{
			for (int i = 0; i < pet.Length; i++)
			{
				for (int j = 0; j < aiPets.Length; j++)
				{
					int SlotIndex = aiPets[j].SlotIndex;
					if (SlotIndex >= 0 && i == SlotIndex)
					{						
						Pet P = aiPets[j].pet;
						
						pet[i].CreatePet(SlotIndex, P.Type.get(), -1);
					}
				}
			}
		}
		
		// All four result panels are turned off first, so that only the one chosen below ends up
		// active.
		GO_ResultClear.SetActive(false);
		GO_ResultFail.SetActive(false);
		GO_ResultSurvival.SetActive(false);
		GO_ResultPetParty.SetActive(false);
		
		string TmpStageName = string.Empty;
		if(Mng_Wave.playType == PlayType.Survival)
		{
			
			// Survival and PetParty are always treated as cleared here. This makes the coroutine
			// count the score and end on the cleared path.
			resultData.IsClear = true;
			TmpStageName = Localization.instance.Get(Mng_Text.CombineString(new string[]{"Result_SurvivalTitle",GameManager.EpisodeIndex.get().ToString()}));
			GO_ResultSurvival.SetActive(true);
			
			// The high-score animation is moved under the anchor for the active panel type and its
			// position and scale are reset.
			animHighScore.transform.parent = Tf_BestScoreSurvival;
			animHighScore.transform.localPosition = Vector3.zero;
			animHighScore.transform.localScale = Vector3.one;
		}
		else if(Mng_Wave.playType == PlayType.PetParty)
		{
			resultData.IsClear = true;
			
			TmpStageName = string.Format(Localization.instance.Get("Format_StagePetParty"),(GameManager.EpisodeIndex.get()+1).ToString());
			GO_ResultPetParty.SetActive(true);
			
			animHighScore.transform.parent = Tf_BestScoreSurvival;
			animHighScore.transform.localPosition = Vector3.zero;
			animHighScore.transform.localScale = Vector3.one;		
		}
		else
		{
			animHighScore.transform.parent = Tf_BestScoreMissionClear;
			animHighScore.transform.localPosition = Vector3.zero;
			animHighScore.transform.localScale = Vector3.one;
			
			// Episode and stage are shown as numbers starting at 1.
			TmpStageName = string.Format(Localization.instance.Get("Format_StageNormal"),(GameManager.EpisodeIndex.get()+1).ToString(),(GameManager.StageIndex.get()+1).ToString());
			
			if( resultData.IsClear == true )
			{
				// The congratulation prefab is placed at 60 percent of the screen height.
				Instantiate(Resources.Load("Prefabs/40_Play/UI/Congratulate"), new Vector3(0,Screen.height*0.6f,0), Quaternion.identity);
				
				GO_ResultClear.SetActive(true);
				
				string level = string.Empty;

				// Score levels 0 to 3 map to the star animations; the Spine events in those
				// animations drive Event's sounds.
				switch(Mng_Score.instance.ScoreLevel.get())
				{
				case 0:
					level = "star_00";
					break;
				case 1:
					level = "star_01";
					break;
				case 2:
					level = "star_02";
					break;
				case 3:
					level = "star_03";
					break;
				}
				
				skeletonClear.state.ClearTracks();
				skeletonClear.state.SetAnimation(0, level, false); // 별 등급
			}
			else
			{
				GO_ResultFail.SetActive(true);
				
				// The fail animation plays its start clip once and then loops the idle clip.
				skeletonFail.state.ClearTracks();
				skeletonFail.state.SetAnimation(0,"stage_failed_start",false);
				skeletonFail.state.AddAnimation(0,"stage_failed_idle",true,0);
			}
		}
		
		for(int i = 0 ; i < Lbl_StageInfo.Length ; i++)
		{
			Lbl_StageInfo[i].Text = TmpStageName;
		}
				
		// The rank section is shown when the chosen panel is active in the hierarchy; the Facebook
		// items are hidden in that case.
		if(GO_ResultClear.activeInHierarchy == true
			|| GO_ResultFail.activeInHierarchy == true
			|| GO_ResultSurvival.activeInHierarchy == true
			|| GO_ResultPetParty.activeInHierarchy == true)
		{				
			GO_Rank.SetActive(true);
			int missionLevel  = GameManager.MissionLevel.get();
			int episodeIndex  = GameManager.EpisodeIndex.get();
			int  stageIndex   = GameManager.StageIndex.get();
				
			FacebookItems.SetActive(false);
				
			StageRecord tmpSR  = StageManager.GetStageRecord (missionLevel,episodeIndex,stageIndex);
				
			// Each entry of the stage's local rank list is passed with its index to the ranking
			// manager, which fills ScList_Rank.
			System.Collections.Generic.List<RankerInfo> tmpRankList = tmpSR.GetLocalRankList(true);
				
			if (Mng_Ranking.Instance != null)
			{
				for (int k = 0; k < tmpRankList.Count; k++)
				{
				    Mng_Ranking.Instance.RankBotInfo(k, tmpRankList[k].Name, tmpRankList[k].Score, ScList_Rank, false);
				}
			}
		}
		else
		{
			GO_Rank.SetActive(false);
		}
		
		StartCoroutine(RenewResultInCoroutine(resultData));
	}
	
	/// <summary>
	/// Handles the clear animation's events: the first three play rising star sounds, and any later
	/// event only bumps the counter.
	/// </summary>
	public void Event (Spine.AnimationState state, int trackIndex, Spine.Event e)
	{
		switch(TmpEventCount)
		{
		case 0:
			Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/ScoreLevel0",false);
			break;
		case 1:
			Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/ScoreLevel1",false);
			break;
		case 2:
			Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/ScoreLevel2",false);
			break;
		}
		
		TmpEventCount++;
	}

	/// <summary>
	/// Animates the result step by step: score (clear only), gold, exp with the optional level-up
	/// popup, cube openings, then the final unlock and analytics. The back button stays blocked
	/// between the steps that need input.
	/// </summary>
	IEnumerator RenewResultInCoroutine(GameResultData resultData)
	{
		float TmpScore 		= 0;
		float TmpExp 		= 0;
		float TmpGold 		= 0;
		
		animHighScore.gameObject.SetActive(false);
		
		for(int i = 0 ; i < Lbl_Score.Length ; i++)
		{
			Lbl_Score[i].Text = "0";
		}
		for(int i = 0 ; i < Lbl_Exp.Length ; i++)
		{
			Lbl_Exp[i].Text = "0";
		}
		for(int i = 0 ; i < Lbl_Gold.Length ; i++)
		{
			Lbl_Gold[i].Text = "0";
		}
		
		// Every counter's speed is twice its target per second, so each count takes about 0.5 s of
		// scaled time whatever its size. For example, a score of 1000 counts at 2000 per second. A
		// touch boost to a time scale of 1.7 shortens this.
		float SpeedScore = resultData.TotalScore / 1.0f * 2;
		float SpeedExp = resultData.GetTotalExp / 1.0f * 2;
        float SpeedGold = resultData.GetGold / 1.0f * 2;
		
		if(BackButtonManager.Instance != null)
		{
			BackButtonManager.Instance.SetBlockState(true);
		}
		
		if(resultData.IsClear)
		{
			if(SpeedScore > 0)
			{
				float AudioTimeDelta = 0;
				while(true)
				{
					TmpScore += SpeedScore * Time.deltaTime;
					
					if(TmpScore >= resultData.TotalScore)
					{
						// Clamping to the exact target is what lets the equality check below end
						// the loop.
						TmpScore = resultData.TotalScore; 
					}
		
					for(int i = 0 ; i < Lbl_Score.Length ; i++)
					{
						Lbl_Score[i].Text = TmpScore.ToString("N0");
					}
				
					if(TmpScore == resultData.TotalScore) break;
					
					// The tick sound plays about every 0.05 s of scaled time, since the
					// accumulator gains 20 per second and resets at 1.
					AudioTimeDelta += Time.deltaTime * 20;
					if(AudioTimeDelta >= 1)
					{
						AudioTimeDelta = 0;
						
						Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/ScoreUp",true);
					}
					
					yield return new WaitForFixedUpdate();
				}
				
				Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/ScoreEnd",false);	
				yield return new WaitForSeconds(0.5f);
			}
			
			// HighScore was read before this play was recorded, so this is true only for a new
			// best score.
			if(resultData.TotalScore > resultData.HighScore)
			{
				Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/HighScore",false);
				animHighScore.gameObject.SetActive(true);
				animHighScore.state.ClearTracks();
				animHighScore.state.SetAnimation(0, "high_score", false);
			}
		}
		
		// The gold step also runs on failure whenever gold was earned. Only GetGold is counted up;
		// the bonus is added to the label afterwards.
		if(SpeedGold > 0)
		{
			float AudioTimeDelta = 0;
			while(true)
			{
				TmpGold += SpeedGold * Time.deltaTime;
			
				if(TmpGold >= resultData.GetGold)
				{
					TmpGold = resultData.GetGold;
				}
			
				for(int i = 0 ; i < Lbl_Gold.Length ; i++)
				{
					Lbl_Gold[i].Text = TmpGold.ToString("N0");
				}
				
				// The wallet label counts up from the gold held before the game.
				Lbl_WalletGold.Text = (resultData.DefaultGold + TmpGold).ToString("N0");
				
				if(TmpGold == resultData.GetGold) break;
				
				AudioTimeDelta += Time.deltaTime * 20;
				if(AudioTimeDelta >= 1)
				{
					AudioTimeDelta = 0;
					
					Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/GoldUp",true);
				}
				
				yield return new WaitForFixedUpdate();
			}
			
			// Snaps the wallet label to the stored gold, which already includes every reward
			// granted in Init.
			Lbl_WalletGold.Text = GameData.userinfo.Gold.get().ToString("N0");
			
			yield return new WaitForSeconds(0.2f);
			
			for(int i = 0 ; i < Lbl_Gold.Length ; i++)
			{
				Lbl_Gold[i].Text = (resultData.GetGold + resultData.GetBonusGold).ToString("N0");
			}
			
			// 보너스 골드 표시
			for(int i = 0 ; i < Lbl_BonusGold.Length ; i++)
			{
				// Bonus labels appear only when there is a displayed bonus, which may include
				// amounts not paid into the wallet.
				if (resultData.GetBonusGoldForText > 0)
				{
					Lbl_BonusGold[i].gameObject.SetActive (true);
					Lbl_BonusGold[i].Text = "(+" + resultData.GetBonusGoldForText.ToString("N0") + ")";
				}
				else
				{
					Lbl_BonusGold[i].gameObject.SetActive (false);
				}
			}
			
			
			Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/GoldEnd",false);	
			yield return new WaitForSeconds(0.5f);
		}
		
		if(SpeedExp > 0)
		{
			float AudioTimeDelta = 0;
			while(true)
			{
				TmpExp += SpeedExp * Time.deltaTime;
			
				if(TmpExp >= resultData.GetTotalExp)
				{
					TmpExp = resultData.GetTotalExp;
				}
		
				for(int i = 0 ; i < Lbl_Exp.Length ; i++)
				{
					Lbl_Exp[i].Text = TmpExp.ToString("N0");
				}
				
				// The bar is computed against the old level, from DefaultExp plus the exp counted
				// so far.
				Prg_Userlevel.SetValue( GameData.GetExpPercent(resultData.DefaultLevel,resultData.DefaultExp + (int)TmpExp) );
				
				if(TmpExp == resultData.GetTotalExp) break;
				
				AudioTimeDelta += Time.deltaTime * 20;
				if(AudioTimeDelta >= 1)
				{
					AudioTimeDelta = 0;
					
					Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/ExpUp",true);
				}
				
				yield return new WaitForFixedUpdate();
			}
			
			Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/ExpEnd",false);	
			yield return new WaitForSeconds(0.5f);
			
			// The back button is unblocked so the player can close the level-up popup, and the
			// level label and bar then switch to the stored new values.
			if(resultData.IsLevelUp)
			{
				if(BackButtonManager.Instance != null)
				{
					BackButtonManager.Instance.SetBlockState(false);
				}
				
				ShowLevelUpPopup(resultData);			
				
				Lbl_UserLevel.Text = (GameData.userinfo.Level.get()+1).ToString();
				Prg_Userlevel.SetValue( GameData.GetExpPercent(GameData.userinfo.Level.get(),GameData.userinfo.Exp.get()) );
			}
			
			// Waits until ConfirmHideLevelUpPopup deactivates GO_LevelUp. Without a level-up it is
			// already inactive from ShowResultPopup, so the loop exits at once.
			while(true)
			{
				if(GO_LevelUp.activeSelf == false) break;
				yield return new WaitForFixedUpdate();
			}
			
			if(BackButtonManager.Instance != null)
			{
				BackButtonManager.Instance.SetBlockState(true);
			}
		}	
		
		
		if(resultData.IsClear)
		{			
            StageRecord stage = StageManager.GetStageRecord(GameManager.MissionLevel.get(), GameManager.EpisodeIndex.get(), GameManager.StageIndex.get());

            if (Mng_DailyMission.Instance != null)
            {
                // The stored record's score level (Gold or Perfect) feeds the matching daily clear
                // mission.
                if (stage.ScoreLevel == (int)(CVLevel.ScoreLevel.Gold))
                {
                    Mng_DailyMission.Instance.AddValue(MissionKind.A_1_GameClear_Star2, 1);
                }
                else if (stage.ScoreLevel == (int)(CVLevel.ScoreLevel.Perfect))
                {
                    Mng_DailyMission.Instance.AddValue(MissionKind.A_1_GameClear_Star3, 1);
                }
            }
			
			if(Mng_Cube.Instance!=null)
			{
				if(BackButtonManager.Instance != null)
				{
					BackButtonManager.Instance.SetBlockState(false);
				}
				
				// Polls each fixed update. Whenever cube opening is available, it creates one cube
				// for the first queued cube with Order Second, removes that entry and tries again
				// on the next update. It exits only when opening is available and no Second entry
				// remains.
				while(true)
				{
					if(Mng_Cube.Instance.IsAvailableOpenCube())
					{
						bool OpenComplete = true;
						for( int i = 0; i< Mng_Score.instance.listCube.Count; i++)
						{
							if(Mng_Score.instance.listCube[i].Order == CubeOpenOrder.Second)
							{
								CV.CUBE cubeClass = CV.CUBE.BRONZE;
								
								// Class values 0, 1 and 2 map to bronze, silver and gold; any
								// other value stays bronze.
								switch(Mng_Score.instance.listCube[i].Class)
								{
									case 0:
										cubeClass = CV.CUBE.BRONZE;
									break;
									case 1:
										cubeClass = CV.CUBE.SILVER;
									break;
									case 2:
										cubeClass = CV.CUBE.GOLD;
									break;
								}
								
								Mng_Cube.Instance.Create( cubeClass );
								AnalyticsManager.Event_GetCube("Boss Drop", cubeClass.ToString());
								Mng_Score.instance.listCube.RemoveAt( i );
								OpenComplete = false;
								break;
							}
						}
				
						if(OpenComplete == true)
							break;
					}
					yield return new WaitForFixedUpdate();
				}
				
				if(BackButtonManager.Instance != null)
				{
					BackButtonManager.Instance.SetBlockState(true);
				}
			}
		}
		
		
		// The advert counter goes up after every result, clear or fail.
		Setting.GoAdvertiseCount++;
		
		if(resultData.IsClear)
		{
			if(Mng_Advertise.Instance != null)
				Mng_Advertise.Instance.ShowInterstitial();
			
			if(BackButtonManager.Instance != null)
			{
				BackButtonManager.Instance.AddStack(new BackState(this.gameObject,"GoToNextStage"));
			}
			
			// Only the cleared path releases the button guard.
			OnAnimPopupResult = false;
			Setting.IsFailedBossStage = false;
			Setting.IsStageFailed = false;
		}
		else
		{
			// The boss-failure flag depends on the play type of the failed stage.
			if(resultData.stageInfo.playType == PlayType.Boss)
				Setting.IsFailedBossStage = true;
			else 
				Setting.IsFailedBossStage = false;
			
			Setting.IsStageFailed = true;
			
			// After a failure the guard stays set, and leaving goes through the GoToMain
			// back-stack entry pushed below.
			OnAnimPopupResult = true;
			
			if(BackButtonManager.Instance != null)
			{
				BackButtonManager.Instance.AddStack(new BackState(this.gameObject,"GoToMain"));
			}
			
			//"배터리가 부족합니다" 팝업창이 무조건 나오도록 수정
			if (Mng_MessageBox.instance != null)
                Mng_MessageBox.instance.CreateMessageBox_PowerPlaying(new Vector3(0, 0, -85), Mng_Wave.playType);
		}
		
		// Time.timeScale is global, so the touch boost is switched off and the scale restored to 1
		// before the scene moves on.
		OnStopTouchBoost = true;
		OnSpeedBoost = false;
		Time.timeScale = 1;
		
		if(BackButtonManager.Instance != null)
		{
			BackButtonManager.Instance.SetBlockState(false);
		}
		
		//로컬 분석 -- 스테이지 클리어 여부 체크
		int missionLevel = GameManager.MissionLevel.get();
		int episodeIndex = GameManager.EpisodeIndex.get();
		int stageIndex = GameManager.StageIndex.get();
		// The play time is sent as a formatted "N0" string, while the other values are sent as
		// numbers.
		AnalyticsManager.Event_CompleteStage(missionLevel,
		                                     episodeIndex,
		                                     stageIndex,
		                                     resultData.IsClear, 
		                                     Mng_Score.instance.ScoreLevel.get(), 
		                                     resultData.TotalScore,
		                                     Mng_Timer.PlayTime.ToString ("N0"), //플레이시간,
		                                     Mng_Controller.instance.CountFirePowerShot,
		                                     Mng_Controller.instance.ItemUsingCount_Bomb.get(),
		                                     Mng_Controller.instance.ItemUsingCount_Revival.get(),
		                                     Mng_Controller.instance.ItemUsingCount_Starting.get());
	}
	
	/// <summary>
	/// Swaps to the level-up panel and pushes a back-stack entry so the back button can close it.
	/// It fills the reward labels, plays the level-up track when music is on, and starts the intro
	/// animation.
	/// </summary>
	public void ShowLevelUpPopup(GameResultData resultData)
	{
		GO_LevelUp.SetActive(true);
		GO_ResultDefault.SetActive(false);
		
		if(BackButtonManager.Instance != null)
		{
			BackButtonManager.Instance.AddStack(new BackState(this.gameObject,"ConfirmHideLevelUpPopup"));
		}
		
		Lbl_CoinSlot.Text 		= Mng_Text.CombineString(new string[]{"+",resultData.LevelUpCoinSlot.ToString("N0")});
		Lbl_Cash.Text 			= Mng_Text.CombineString(new string[]{"+",resultData.LevelUpCash.ToString("N0")});
		// The coin line always shows the fixed text "Max" rather than an amount.
		Lbl_Coin.Text 			= "Max";
		
		AnalyticsManager.Event_UserLevelup();
		
		//bgm
		if(Setting.isBGM==true && AS_LevelUp != null)
		{
			AS_LevelUp.Play();
		}
		
		StartCoroutine(ShowLevelUpPopupInCoroutine());
	}
	
	/// <summary>
	/// Blocks the back button while the level-up animation plays and unblocks it once the lights
	/// appear.
	/// </summary>
	IEnumerator ShowLevelUpPopupInCoroutine()
	{
		if(BackButtonManager.Instance != null)
		{
			BackButtonManager.Instance.SetBlockState(true);
		}
				
		animBling.gameObject.SetActive(false);
		GO_Lights.SetActive(false);
		
		
		animLevelUp.state.ClearTracks();
		string animName = string.Empty;
		// The animation name is the new level as shown, padded to two digits. For example, a
		// stored index of 4 gives "05", and 9 gives "10".
		int Level = GameData.userinfo.Level.get() + 1;
		if(Level < 10)
			animName = "0";
		animName +=Level;
		animLevelUp.state.SetAnimation(0,animName,false);
		yield return new WaitForSeconds(0.5f);
		Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/LevelUpEffect",false);
		
		// The two waits add up to the current clip's EndTime, so the sparkle and lights start as
		// the clip ends.
		yield return new WaitForSeconds(animLevelUp.state.GetCurrent(0).EndTime-0.5f);
		animBling.gameObject.SetActive(true);
		animBling.state.ClearTracks();
		animBling.state.SetAnimation(0,"twinkle",true);
		GO_Lights.SetActive(true);
		
		for( int i = 0; i< PS_Lights.Length; i++)
		{
			// Each light starts fully transparent and then fades in over 0.5 s.
			PS_Lights[i].SetColor(new Color(255, 255, 255, 0.0f));
			RenderingEffect.instance.FadeIn(PS_Lights[i], 0.5f, 1);
		}
		
		if(BackButtonManager.Instance != null)
		{
			BackButtonManager.Instance.SetBlockState(false);
		}
	}
	
	
	
	/// <summary>
	/// Rotates the lights about 20 degrees per scaled second while they are shown.
	/// </summary>
	void FixedUpdate()
	{
		if(GO_Lights.activeSelf==true)
		{
			GO_Lights.transform.Rotate( Vector3.forward * 20 * Time.deltaTime, Space.Self);
		}
		
		if(OnStopTouchBoost)
			return;
		
		// The first touch while the boost is allowed raises the time scale to 1.7 once. It stays
		// there until the result coroutine resets it.
		if(OnSpeedBoost == false)
		{
			bool IsTouch = false;
			
			if(Input.touchCount > 0)
			{
				IsTouch = true;			
			}				
			
			if(IsTouch == true)
			{
				OnSpeedBoost = true;
				
				Time.timeScale = 1.7f;
			}
		}
	}
	
	/// <summary>
	/// Ignored while the result animation is running; otherwise it opens the battery purchase box.
	/// </summary>
	void GoBattery()
	{		
		if(OnAnimPopupResult == true)
			return;
		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		
		if (Mng_MessageBox.instance != null)
			Mng_MessageBox.instance.CreateMessageBox_BuyBattery(new Vector3(0, 0, -85));
	}

	/// <summary>
	/// Public hook that refreshes the wallet's battery label through the fatigue manager.
	/// </summary>
	public void BatteryCountRefresh()
	{
		if (Mng_Fatigability.Instance != null)
			Mng_Fatigability.Instance.CountRefresh(Lbl_WalletCoin);
	}
	
	/// <summary>
	/// Plays one sound per score level above 0, timed from when it starts: the first after 2.1 s,
	/// then 0.25 s apart. For example, ScoreLevel 2 plays two sounds, at 2.1 s and 2.35 s.
	/// </summary>
	IEnumerator ScoreLevelAudioInCoroutine()
	{
		int ScoreLevel = Mng_Score.instance.ScoreLevel.get();
		if(ScoreLevel > 0)
		{
			yield return new WaitForSeconds(2.1f);
			Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/ScoreLevel0",false);
		}
		
		if(ScoreLevel > 1)
		{
			yield return new WaitForSeconds(0.25f);
			Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/ScoreLevel1",false);
		}
		
		if(ScoreLevel > 2)
		{
			yield return new WaitForSeconds(0.25f);
			Mng_Audios.instance.OneShotAudio("Sounds/40_Play/UI/ScoreLevel2",false);
		}
	}
	
	/// <summary>
	/// Does nothing while the back button is blocked. When the manager reports this object's
	/// ConfirmHideLevelUpPopup entry, the close is handed to Click_BtnBack; otherwise the popup is
	/// hidden directly.
	/// </summary>
	void HideLevelUpPopup()
	{
		if(BackButtonManager.Instance != null
			&& BackButtonManager.Instance.Block == true)
			return;
		
		if(BackButtonManager.Instance != null
		 && BackButtonManager.Instance.IsMyStack(this.gameObject,"ConfirmHideLevelUpPopup"))
		{
			BackButtonManager.Instance.Click_BtnBack();
		}
		else
		{
			ConfirmHideLevelUpPopup();
		}
	}
	
	/// <summary>
	/// Deactivating GO_LevelUp is what releases the wait loop in RenewResultInCoroutine.
	/// </summary>
	void ConfirmHideLevelUpPopup()
	{
		GO_LevelUp.SetActive(false);
		GO_ResultDefault.SetActive(true);
	}
	
	/// <summary>
	/// Same pattern as HideLevelUpPopup, for the GoToMain entry, behind the animation and block
	/// guards.
	/// </summary>
	void Click_GoToMain()
	{
		if(OnAnimPopupResult == true)
			return;
		
		if(BackButtonManager.Instance != null
			&& BackButtonManager.Instance.Block == true)
			return;
		
		if(BackButtonManager.Instance != null
		 && BackButtonManager.Instance.IsMyStack(this.gameObject,"GoToMain"))
		{
			BackButtonManager.Instance.Click_BtnBack();
		}
		else
		{
			GoToMain();
		}
	}
	
	/// <summary>
	/// MainSceneState is 3 after a first-time clear and 1 otherwise; the scene load itself happens
	/// in SceneChange.
	/// </summary>
	void GoToMain()
	{		
		Mng_Audios.instance.OneShotAudio("Sounds/UI/button_click",false);
		
		if(IsNewRoundClear)
		{
			Setting.MainSceneState = 3;
		}
		else
		{
			Setting.MainSceneState = 1;
		}
		
		StartCoroutine(SceneChange());
	}

    /// <summary>
    /// Behind both guards, it plays the click sound and reopens the ready box for the same stage.
    /// </summary>
    void Click_ReGame()
    {
        if (OnAnimPopupResult == true)
            return;
			
		if(BackButtonManager.Instance != null
			&& BackButtonManager.Instance.Block == true)
			return;
        
        Mng_Audios.instance.OneShotAudio("Sounds/UI/button_click", false);

        CallBackReGame();
    }
	
	/// <summary>
	/// Public so other code can reopen the ready box for the current mission, episode and stage
	/// without the guards.
	/// </summary>
	public void CallBackReGame()
	{
		int missionLevel = GameManager.MissionLevel.get();
        int episodeIndex = GameManager.EpisodeIndex.get();
        int stageIndex = GameManager.StageIndex.get();

        if (Mng_MessageBox.instance != null)
            Mng_MessageBox.instance.CreateMessageBox_Ready(new Vector3(0, 0, -60), missionLevel, episodeIndex, stageIndex, Vector3.zero);
	}
	
	/// <summary>
	/// Same pattern as Click_GoToMain, for the GoToNextStage entry pushed after a clear.
	/// </summary>
	void Click_GoToNextStage()
	{
		if(OnAnimPopupResult == true)
			return;
		
		if(BackButtonManager.Instance != null
			&& BackButtonManager.Instance.Block == true)
			return;
		
		if(BackButtonManager.Instance != null
		 && BackButtonManager.Instance.IsMyStack(this.gameObject,"GoToNextStage"))
		{
			BackButtonManager.Instance.Click_BtnBack();
		}
		else
		{
			GoToNextStage();
		}
	}
	
	/// <summary>
	/// Sets the same MainSceneState values and starts the same scene change as GoToMain.
	/// </summary>
	void GoToNextStage()
	{				
		Mng_Audios.instance.OneShotAudio("Sounds/UI/button_click",false);				
		
		if(IsNewRoundClear)
		{
			Setting.MainSceneState = 3;
			StartCoroutine(SceneChange());
		}
		else
		{
			Setting.MainSceneState = 1;
			StartCoroutine(SceneChange());				
		}
	}
	
	/// <summary>
	/// Both seed buttons only pass a different selector (2 or 3) to SelectPopUp.
	/// </summary>
	void GoSeed()
	{	
		if(OnAnimPopupResult == true)
			return;
		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		SelectPopUp(2);
	}
	void GoGemSeed()
	{	
		if(OnAnimPopupResult == true)
			return;
		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		SelectPopUp(3);
	}
	
	/// <summary>
	/// Checks the guard again, so a direct call is also blocked during the animation.
	/// </summary>
	void SelectPopUp(int selectpopup)
	{
		if(OnAnimPopupResult == true)
			return;
		
		if (Mng_MessageBox.instance != null)
			Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, -95),selectpopup,null);
	}
	
	/// <summary>
	/// Blocks the back button and loads the next scene asynchronously, using the "IsClear"
	/// preference saved in Init.
	/// </summary>
	IEnumerator SceneChange()
	{
		if(BackButtonManager.Instance != null)
		{
			BackButtonManager.Instance.SetBlockState(true);
		}
		Setting.isCartoonFirst = false;
		Setting.NextSceneFlag = 1;
		if(PlayerPrefs.GetInt("IsClear",0) == 1)
		{
			bool IsShowCartoon = false;
			// Clearing stage index 29 sets an episode-specific "Cartoon" value for episodes 0 to 3
			// and loads scene 5. Other episodes at index 29 still load scene 5 with "Cartoon"
			// unchanged.
			if(GameManager.StageIndex.get() == 29)
			{
				IsShowCartoon = true;
				if(GameManager.EpisodeIndex.get()==0)
				{PlayerPrefs.SetInt("Cartoon", 3);}
				if(GameManager.EpisodeIndex.get()==1)
				{PlayerPrefs.SetInt("Cartoon", 5);}
				if(GameManager.EpisodeIndex.get()==2)
				{PlayerPrefs.SetInt("Cartoon", 7);}
				if(GameManager.EpisodeIndex.get()==3)
				{PlayerPrefs.SetInt("Cartoon", 10);}
				GameData.SaveGameData();
			}else if(GameManager.StageIndex.get() == 0 && GameManager.EpisodeIndex.get() == 0 && PlayerPrefs.GetInt("FirstForceGameStart",0) == 1)
			{
				PlayerPrefs.SetInt("FirstForceGameStart",2);
			}
			
			if(IsShowCartoon == true)
			{
				yield return Application.LoadLevelAsync(5);
			}
			else
			{
				yield return Application.LoadLevelAsync(4);
			}
		}
		else
		{
			// A failed result always loads scene 4.
			yield return Application.LoadLevelAsync(4);
		}
	}
	
	/// <summary>
	/// Toggles the share panel open or closed.
	/// </summary>
	void OpenShare()
	{
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		
		bool IsOpendTmp = Go_ShareObj.activeInHierarchy;
		
		Go_ShareObj.SetActive(!IsOpendTmp);
	}
	
	void Click_Share()
	{
		if(OnAnimPopupResult == true)
			return;
		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
		
		int missionLevel  	= GameManager.MissionLevel.get();
		int episodeIndex  	= GameManager.EpisodeIndex.get();
		int stageIndex  	= GameManager.StageIndex.get();
		
		// Stage index is split into groups of ten, and all parts are shown starting at 1. For
		// example, index 23 in episode index 1 is shown as episode 2, world 3, stage 4.
		int world   		= stageIndex/10;
		int stage   		= stageIndex%10;
		
		string difficulty 	= string.Empty;
		switch(missionLevel)
		{
		case 0:
			difficulty = Localization.instance.Get("ResultNormalMode");
			break;
		case 1:
			difficulty = Localization.instance.Get("ResultHardMode");
			break;
		}
		
		episodeIndex++; // index + 1 = number
		stage++; // index + 1 = number
		world++; // index + 1 = number
		
		int totalScore = (int)Mng_Score.instance.GetTotalScore();
		
		string shareMsg = string.Format(Localization.instance.Get("FacebookScoreShareMsg"),difficulty,episodeIndex.ToString(),world.ToString(),stage.ToString(),totalScore.ToString());
		
		// The share sheet is given temp.png from the persistent data folder together with the
		// message and the store link.
		string imagePath = System.IO.Path.Combine(Application.persistentDataPath, "temp.png");
		
		string shareMsgAndAppStoreLink = Mng_Text.CombineString(new string[]{shareMsg,PluginIDManager.Instance.GetAppStoreLink()});
		
		if (NotificationManager.Instance != null)
			NotificationManager.Instance.OpenActionSheetWithImagePath(imagePath,shareMsgAndAppStoreLink);
		
		AnalyticsManager.Event_ShareStage();
		
		// The share reward is requested after the sheet call, whether or not a notification
		// manager exists.
		GameData.GetShareReward(Go_ShareReward);
	}
	
	void FacebookLogin()
	{
		
		if(OnAnimPopupResult == true)
			return;
		
		if ( Android_Facebook.Instance != null)
			Android_Facebook.Instance.FB_LogIn();
	}
	
	/// <summary>
	/// Grants the Facebook reward if it has not been received, hides the Facebook items, and asks
	/// the server for the stage ranking to fill ScList_Rank.
	/// </summary>
	public void RenewFacebookUI()
	{									
		if(GameData.userinfo.IsGetFBReward() == false)
			GameData.userinfo.GetFBReward();
		
		FacebookItems.SetActive(false);
		
		// 서버전송
		Mng_Server.Instance.GetRankAndScore(GameManager.MissionLevel.get(),
		                                    GameManager.EpisodeIndex.get(),
		                                    GameManager.StageIndex.get(),
		                                    ScList_Rank,
		                                    false,
		                                    false);
	}
	
	/// <summary>
	/// Shows the stored gold and cash on the wallet labels.
	/// </summary>
	public void PurchaseRefresh()
	{
		Lbl_WalletGold.Text = GameData.userinfo.Gold.get().ToString("N0");
		Lbl_WalletCash.Text = GameData.userinfo.Cash.get().ToString("N0");
	}
}
