/*
 * Shows the ready popup for one stage, identified by mission level, episode and stage index. Init
 * stores these three indexes in SInt fields, then fills the popup: the difficulty gauge, the
 * title, the play-type sprite, one item for each fruit that appears, and the gold and battery
 * labels. It then shows the box with an animation that starts from the given screen position. The
 * popup has two pages, _Ready and _Start; ReadyState and GameState switch between them and rewrite
 * Btn_Exit.methodToInvoke, so the same exit button either closes the box or steps back a page.
 * Later clicks, rank refreshes and DieListener read the stored indexes, so Init must run before
 * any of them.
 */
using UnityEngine;
using System.Collections.Generic;

// 비행 준비 팝업 메시지 프리팹 스크립트.

public class MessageBox_Ready : MessageBoxParent
{   
	/// <summary>
	/// Cached instance for the lazy lookup below; it stays null until the first scene search finds
	/// a MessageBox_Ready.
	/// </summary>
	static MessageBox_Ready s_Instance =null;
	public static MessageBox_Ready instance {
		get {
			// While nothing is cached, every access searches the scene again, and it returns null
			// if no popup exists.
			if (s_Instance == null) 
				s_Instance =  FindObjectOfType(typeof(MessageBox_Ready)) as MessageBox_Ready;
			return s_Instance;
		}
	}

	/// <summary>
	/// The two pages of the popup; ReadyState and GameState keep exactly one of them active.
	/// </summary>
	public GameObject _Ready;
	public GameObject _Start;
	
	public UIButton Btn_Exit;
	public SpriteText fnt_Title;
	public SpriteText fnt_Gold;
	public SpriteText fnt_ElecCount;
	
	public UIScrollList ScList_Rank;	// 페이스북, 구글 스코어 스크롤 리스트
	public GameObject FacebookItems;	// 페북 아이템 메시지 창 리스트
	public GameObject Go_FacebookReward;

	public GameObject Go_Block;
    public SpriteText fnt_Difficulty;
    public UIProgressBar PgBar_Difficulty;
    public GameObject Go_HardTalkBalloon;
    public SpriteText fnt_TalkBoxMent;

	public UIScrollList ScList_Fruits;			// 과일 정보 스크롤 리스트

	public PackedSprite Ps_PlayType;

	/// <summary>
	/// Screen position passed to Init; the show animation starts here and DieListener shrinks the
	/// box back toward it.
	/// </summary>
	Vector3 AnimPos;

	/// <summary>
	/// Set from outside this class; while true, DieListener ends the tutorial finger and clears the
	/// flag.
	/// </summary>
	[HideInInspector] 
	public bool ShowFingerFlag = false;

    /// <summary>
    /// Raised by OnUpgradeFlag and reset by each Init; when DieListener sees it set, it asks
    /// Mng_Stage to recompute the difficulty level.
    /// </summary>
    bool IsUpgrade_SATI_Pet = false;

	/// <summary>
	/// Indexes of the stage being shown; FruitInfo, RefreshDifficultyLevel, the click handlers and
	/// the rank refresh all read these rather than taking parameters.
	/// </summary>
	SInt CurrentMissionLevel = new SInt();
	SInt CurrentEpisode = new SInt();
	SInt CurrentStage = new SInt();

	void Start() 
	{
        // The balloon starts hidden; RefreshDifficultyLevel turns it on only when it is asked to
        // show the talk box.
        Go_HardTalkBalloon.SetActive(false);
    }

	public void Init(int myMissionLevel, int myEpisode, int myStage,Vector3 animPos) 
	{
        // Clears any upgrade flag left over from an earlier opening of this popup.
        IsUpgrade_SATI_Pet = false;
		
        //난이도 튜토리얼 시에는 시작버튼만 남기고 나머지는 블럭킹 처리!!
        if (GameData.userinfo.ClearEpisode.get() == 0 && GameData.userinfo.ClearRound.get() < 2)        
            if (myStage >= GameData.userinfo.ClearRound.get()) {

            // Passing true also returns inactive buttons, so a button on the hidden start page can
            // still be found; the first button whose methodToInvoke is "GameState" is excluded
            // from the tutorial block and the loop stops there. Example: with ClearRound 1 and no
            // cleared episode, stage 1 or later qualifies and stage 0 does not.
            UIButton[] uibuttons = GetComponentsInChildren<UIButton>(true);
            for(int i = 0; i < uibuttons.Length; i++) 
            {
                if ( uibuttons[i].methodToInvoke == "GameState" ) 
                {
				    
                    if (Mng_CreateTutorialItem.Instance != null)
                    {
                        Mng_CreateTutorialItem.Instance.NotBlockCreateFinger(uibuttons[i].gameObject, true);
                    }

				    break;
                }
			}
		}

		AnimPos = animPos;
		
		// These must be stored before RefreshDifficultyLevel and FruitInfo run, because both read
		// the fields instead of the arguments.
		CurrentMissionLevel.set(myMissionLevel);
		CurrentEpisode.set(myEpisode);
		CurrentStage.set(myStage);

        // False keeps the talk balloon hidden when the popup first opens.
        RefreshDifficultyLevel(false);

		StageInfo myStageInfo = StageManager.GetStageInfo(myMissionLevel, myEpisode, myStage);
		// Episode and stage are zero-based, so episode 0, stage 4 is shown as 1 and 5 in the
		// localized format.
		fnt_Title.Text = string.Format(Localization.instance.Get("Format_StageNormal"), myEpisode + 1, myStage + 1);
		
		// Always opens on the ready page, with the exit button set to close the box.
		ReadyState();

		// The ready page component is found by searching the whole scene, not only under this
		// popup.
		MB_Ready_Ready ready = FindObjectOfType(typeof(MB_Ready_Ready)) as MB_Ready_Ready;
		if (ready != null) ready.Init(CurrentMissionLevel.get(), CurrentEpisode.get(), CurrentStage.get());

		// The survival stage's ready page adds its best score and the episode's subtitle.
		MB_Ready_SurvivalReady survival = _Ready.GetComponentInChildren<MB_Ready_SurvivalReady>(true);
		if (survival != null)
		{
			// The survival page is shown only for the _PETPARTY stage, and its Init runs only when
			// it is active.
			survival.gameObject.SetActive(myStage == (int)CV.STAGE._PETPARTY);
			if (survival.gameObject.activeSelf) survival.Init(myMissionLevel, myEpisode, myStage);
		}

		SetPlayType(myStageInfo.playType);

		// 과일 정보 갱신		
		if (ScList_Fruits.Count > 0) 
			ScList_Fruits.ClearList(false);
		
		// Destroys the fruit items made by an earlier Init so that opening the popup again does
		// not stack old items.
		if (Fruits.Count > 0) 
		{
			for (int i = 0; i < Fruits.Count; i++) {
				if (Fruits[i] != null)
					Destroy(Fruits[i]);
			}
			Fruits.Clear();
		}
		
		// Indexes 0 to 24 match the cases in FruitInfo; each call appends at most one item to
		// Fruits, in index order.
		for (int i = 0; i < 25; i++) FruitInfo(i, myStageInfo);
		FruitInfoInsertScrollList();

		// 각 창 나타내기 ---------------
		RenewGoldAndCash();
		
        // Registers the battery label with the fatigue manager, which keeps its count up to date.
        if(Mng_Fatigability.Instance != null)
			Mng_Fatigability.Instance.AddUICount(fnt_ElecCount);
		
		// BoxSize.Long selects the tall version of the message box frame from the base class.
		Show(this, BoxSize.Long);

		// -------- m_Anim
		Anim_Show(new Vector3(AnimPos.x, AnimPos.y, -70));
	}
	
	/// <summary>
	/// The sprite animation index is the enum value cast to int, except for Shield, which is forced
	/// to 8. The label text comes from a localization key for each play type; a type with no case
	/// gets an empty string. The text is set only if the sprite has a SpriteText child.
	/// </summary>
	void SetPlayType(PlayType playType)
	{
		int playAni = (int)playType;
		if(playType == PlayType.Shield)
		{
			playAni = 8;
		}

		Ps_PlayType.PlayAnim(playAni);

		SpriteText mytext = Ps_PlayType.GetComponentInChildren<SpriteText>();
		
		string myText = string.Empty;
		switch(playType){
			case PlayType.Normal :				myText =Localization.instance.Get("PlayTypeNormalTitle");				break;
			case PlayType.OceanHero :			myText =Localization.instance.Get("PlayTypeOceanHeroTitle");			break;
			case PlayType.SafeReturn :			myText =Localization.instance.Get("PlayTypeSafeReturnTitle");			break;
			case PlayType.RockTheRock :			myText =Localization.instance.Get("PlayTypeRockTheRockTitle");			break;
			case PlayType.LimitedChance :		myText =Localization.instance.Get("PlayTypeLimitedChanceTitle");		break;
			case PlayType.RunAndRun :			myText =Localization.instance.Get("PlayTypeRunAndRunTitle");			break;
			case PlayType.Boss :				myText =Localization.instance.Get("PlayTypeBossTitle");					break;
			case PlayType.Survival :			myText =Localization.instance.Get("PlayTypeSurvivalTitle");				break;
			case PlayType.Shield :				myText =Localization.instance.Get("PlayTypeShieldTitle");				break;
		}

		if(mytext != null)
		{
			mytext.Text = myText;
		}
	}
	
	#region FruitInfo

	/// <summary>
	/// Fruit list items created by the current Init; they are parented to the list by
	/// FruitInfoInsertScrollList and destroyed at the next Init.
	/// </summary>
	List<GameObject> Fruits = new List<GameObject>();

	/// <summary>
	/// Works out the display level of one fruit type for the current stage and creates a list item
	/// only when that level is 0 or higher, so -1 means the fruit is skipped.
	/// </summary>
	void FruitInfo(int index, StageInfo stageInfo) 
	{
		int fruitsLevel = -1;
		
		// 첫 스테이지는 1, 2, 3만 등장하니까
		if (CurrentMissionLevel.get() == 0 && CurrentEpisode.get() == 0)
		{
			// In mission 0, episode 0, stages 0, 2 and 4 use fixed sets: stage 0 shows indexes 0
			// to 2, stage 2 shows only index 2, and stage 4 shows only index 1, each at level 0.
			if( (CurrentStage.get() == 0) || (CurrentStage.get() == 2) || (CurrentStage.get() == 4) )
			{
				switch (CurrentStage.get())
				{
					case 0:
						if (index == 0 || index == 1 || index == 2) 
						fruitsLevel = 0;
						else 
							fruitsLevel = -1;
						break;
					case 2:
						if (index == 2) 
							fruitsLevel = 0;
						else 
							fruitsLevel = -1;
						break;
					case 4:
						if (index == 1) 
							fruitsLevel = 0;
						else 
							fruitsLevel = -1;
						break;
				}

			}
			else
			{
				EnemiesType enemiesType = EnemiesType.Apple;

				// Index 0 sets only the type, so its raw level stays -1 before conversion; every
				// other index reads the matching level field of StageInfo.
				switch(index)
				{
					case 0:
						enemiesType = EnemiesType.Apple;
						break;
					case 1:						
						fruitsLevel = stageInfo.Level_Apple;
						enemiesType = EnemiesType.Apple;
						break;
					case 2:
						fruitsLevel = stageInfo.Level_AppleHard;
						enemiesType = EnemiesType.AppleHard;
						break;
					case 3:
						fruitsLevel = stageInfo.Level_Pear;
						enemiesType = EnemiesType.Pear;
						break;
					case 4:
						fruitsLevel = stageInfo.Level_Orange;
						enemiesType = EnemiesType.Orange;
						break;
					case 5:
						fruitsLevel = stageInfo.Level_Strawberry;
						enemiesType = EnemiesType.Strawberry;
						break;
					case 6:
						fruitsLevel = stageInfo.Level_Pineapple;
						enemiesType = EnemiesType.Pineapple;
						break;
					case 7:
						fruitsLevel = stageInfo.Level_Watermelon;
						enemiesType = EnemiesType.Watermelon;
						break;
					case 8:
						fruitsLevel = stageInfo.Level_Banana;
						enemiesType = EnemiesType.Banana;
						break;
					case 9:
						fruitsLevel = stageInfo.Level_DragonFruit;
						enemiesType = EnemiesType.DragonFruit;
						break;
					case 10:
						fruitsLevel = stageInfo.Level_Grape;
						enemiesType = EnemiesType.Grape;
						break;
					case 11:
						fruitsLevel = stageInfo.Level_DropShipApple;
						enemiesType = EnemiesType.DropShipApple;
						break;
					case 12:						
						fruitsLevel = stageInfo.Level_DropShipOrange;
						enemiesType = EnemiesType.DropShipOrange;
						break;
					case 13:						
						fruitsLevel = stageInfo.Level_DropShipStrawberry;
						enemiesType = EnemiesType.DropShipStrawberry;
						break;
					case 14:						
						fruitsLevel = stageInfo.Level_DropShipPineapple;
						enemiesType = EnemiesType.DropShipPineapple;
						break;
					case 15:						
						fruitsLevel = stageInfo.Level_DropShipWatermelon;
						enemiesType = EnemiesType.DropShipWatermelon;
						break;
					case 16:
						fruitsLevel = stageInfo.Level_BossApple;
						enemiesType = EnemiesType.BossApple;
						break;
					case 17:
						fruitsLevel = stageInfo.Level_BossPear;
						enemiesType = EnemiesType.BossPear;
						break;
					case 18:
						fruitsLevel = stageInfo.Level_BossAppleHard;
						enemiesType = EnemiesType.BossAppleHard;
						break;
					case 19:
						fruitsLevel = stageInfo.Level_BossOrange;
						enemiesType = EnemiesType.BossOrange;
						break;
					case 20:
						fruitsLevel = stageInfo.Level_BossStrawberry;
						enemiesType = EnemiesType.BossStrawberry;
						break;
					case 21:
						fruitsLevel = stageInfo.Level_BossPineapple;
						enemiesType = EnemiesType.BossPineapple;
						break;
					case 22:
						fruitsLevel = stageInfo.Level_BossWatermelon;
						enemiesType = EnemiesType.BossWatermelon;
						break;
					case 23:
						fruitsLevel = stageInfo.Level_BossDragonFruit;
						enemiesType = EnemiesType.BossDragonFruit;
						break;
					case 24:
						fruitsLevel = stageInfo.Level_BossGrape;
						enemiesType = EnemiesType.BossGrape;
						break;					
				}




				// Converts the raw stage level into a UI level for that enemy type; a negative
				// result leaves the fruit out.
				fruitsLevel = CVEnemiesLevel.ConvertToUILevel(enemiesType, fruitsLevel);

				// If grape converts to a negative level, the same Level_Grape value is tried again
				// as GrapeEgg, so the grape entry can still appear.
				if(index == 10 && fruitsLevel < 0)
				{
					fruitsLevel = stageInfo.Level_Grape;
					fruitsLevel = CVEnemiesLevel.ConvertToUILevel(EnemiesType.GrapeEgg, fruitsLevel);
				}
			}
		}
		else
		{
			// Every other stage uses the same per-index mapping and grape fallback as above.
			EnemiesType enemiesType = EnemiesType.Apple;

			switch(index)
			{
				case 0:
					enemiesType = EnemiesType.Apple;
					break;
				case 1:						
					fruitsLevel = stageInfo.Level_Apple;
					enemiesType = EnemiesType.Apple;
					break;
				case 2:
					fruitsLevel = stageInfo.Level_AppleHard;
					enemiesType = EnemiesType.AppleHard;
					break;
				case 3:
					fruitsLevel = stageInfo.Level_Pear;
					enemiesType = EnemiesType.Pear;
					break;
				case 4:
					fruitsLevel = stageInfo.Level_Orange;
					enemiesType = EnemiesType.Orange;
					break;
				case 5:
					fruitsLevel = stageInfo.Level_Strawberry;
					enemiesType = EnemiesType.Strawberry;
					break;
				case 6:
					fruitsLevel = stageInfo.Level_Pineapple;
					enemiesType = EnemiesType.Pineapple;
					break;
				case 7:
					fruitsLevel = stageInfo.Level_Watermelon;
					enemiesType = EnemiesType.Watermelon;
					break;
				case 8:
					fruitsLevel = stageInfo.Level_Banana;
					enemiesType = EnemiesType.Banana;
					break;
				case 9:
					fruitsLevel = stageInfo.Level_DragonFruit;
					enemiesType = EnemiesType.DragonFruit;
					break;
				case 10:
					fruitsLevel = stageInfo.Level_Grape;
					enemiesType = EnemiesType.Grape;
					break;
				case 11:
					fruitsLevel = stageInfo.Level_DropShipApple;
					enemiesType = EnemiesType.DropShipApple;
					break;
				case 12:						
					fruitsLevel = stageInfo.Level_DropShipOrange;
					enemiesType = EnemiesType.DropShipOrange;
					break;
				case 13:						
					fruitsLevel = stageInfo.Level_DropShipStrawberry;
					enemiesType = EnemiesType.DropShipStrawberry;
					break;
				case 14:						
					fruitsLevel = stageInfo.Level_DropShipPineapple;
					enemiesType = EnemiesType.DropShipPineapple;
					break;
				case 15:						
					fruitsLevel = stageInfo.Level_DropShipWatermelon;
					enemiesType = EnemiesType.DropShipWatermelon;
					break;
				case 16:
					fruitsLevel = stageInfo.Level_BossApple;
					enemiesType = EnemiesType.BossApple;
					break;
				case 17:
					fruitsLevel = stageInfo.Level_BossPear;
					enemiesType = EnemiesType.BossPear;
					break;
				case 18:
					fruitsLevel = stageInfo.Level_BossAppleHard;
					enemiesType = EnemiesType.BossAppleHard;
					break;
				case 19:
					fruitsLevel = stageInfo.Level_BossOrange;
					enemiesType = EnemiesType.BossOrange;
					break;
				case 20:
					fruitsLevel = stageInfo.Level_BossStrawberry;
					enemiesType = EnemiesType.BossStrawberry;
					break;
				case 21:
					fruitsLevel = stageInfo.Level_BossPineapple;
					enemiesType = EnemiesType.BossPineapple;
					break;
				case 22:
					fruitsLevel = stageInfo.Level_BossWatermelon;
					enemiesType = EnemiesType.BossWatermelon;
					break;
				case 23:
					fruitsLevel = stageInfo.Level_BossDragonFruit;
					enemiesType = EnemiesType.BossDragonFruit;
					break;
				case 24:
					fruitsLevel = stageInfo.Level_BossGrape;
					enemiesType = EnemiesType.BossGrape;
					break;					
			}

			fruitsLevel = CVEnemiesLevel.ConvertToUILevel(enemiesType, fruitsLevel);
			
			if(index == 10 && fruitsLevel < 0)
			{
				fruitsLevel = stageInfo.Level_Grape;
				fruitsLevel = CVEnemiesLevel.ConvertToUILevel(EnemiesType.GrapeEgg, fruitsLevel);
			}
		}

		// The item receives the UI level plus one, so UI level 0 reaches the list item as 1.
		if (fruitsLevel >= 0)
		{
			fruitsLevel ++; // 처음엔 0에서 1의 속도로 증가.
			// Each item is a new instance of a prefab loaded from Resources; a fruitInfo component
			// is filled only if the prefab has one.
			GameObject go = Instantiate(Resources.Load("Prefabs/ListItem/LIC_Fruits")) as GameObject;
			LIC_FruitInfo fruitInfo = go.GetComponent<LIC_FruitInfo>();
			if (fruitInfo != null) 
			{
				fruitInfo.Information(CurrentMissionLevel.get(), index, fruitsLevel);
			}
			Fruits.Add(go);
		}
	}

	/// <summary>
	/// Four or fewer items are placed by hand and scrolling is turned off. They are parented
	/// directly to the list, 100 units apart and centred on x 0; for example, three items sit at
	/// -100, 0 and 100. Five or more items are added through AddItem with scrolling enabled. An
	/// empty list leaves the scroll list untouched.
	/// </summary>
	void FruitInfoInsertScrollList() 
	{
		if (Fruits.Count > 0) 
		{
			if (Fruits.Count < 5) 
			{
				ScList_Fruits.controlIsEnabled = false;
				
				for (int i = 0; i < Fruits.Count; i++) {
					Fruits[i].transform.parent = ScList_Fruits.transform;
				}
				
				if (Fruits != null) {
					switch (Fruits.Count) {
						case 1:	// 0
							Fruits[0].transform.localPosition = new Vector3(0, -13, -4);
							break;
						case 2:	// -50 ~ 50
							Fruits[0].transform.localPosition = new Vector3(-50, -13, -4);
							Fruits[1].transform.localPosition = new Vector3(50, -13, -4);
							break;
						case 3:	// -100 ~ 100
							Fruits[0].transform.localPosition = new Vector3(-100, -13, -4);
							Fruits[1].transform.localPosition = new Vector3(0, -13, -4);
							Fruits[2].transform.localPosition = new Vector3(100, -13, -4);
							break;
						case 4:	// -150 ~ 150
							Fruits[0].transform.localPosition = new Vector3(-150, -13, -4);
							Fruits[1].transform.localPosition = new Vector3(-50, -13, -4);
							Fruits[2].transform.localPosition = new Vector3(50, -13, -4);
							Fruits[3].transform.localPosition = new Vector3(150, -13, -4);
							break;
					}
				}
			}
			else // 스크롤
			{
				ScList_Fruits.controlIsEnabled = true;
				
				for (int i = 0; i < Fruits.Count; i++) {
					ScList_Fruits.AddItem(Fruits[i]);
					Fruits[i].transform.localScale = Vector3.one;
				}
			}

			// 위치는 맞았는데 사이즈가 Prefab과 다르게 매겨진다.  이유는......
			for(int i = 0; i < Fruits.Count; i++ ) Fruits[i].transform.localScale = Vector3.one;
		}
	} 

    /// <summary>
    /// Shows the difficulty of the current stage as text, colour and gauge fill. The fill is (level
    /// + 1) / (DifficultySection.Length + 1); with four section entries, level 2 gives 3/5 = 0.6.
    /// Levels 0 to 4 each have a colour, and any other level stays white. The text uses the key
    /// UIDifficultyLevel followed by the level number.
    /// </summary>
    public void RefreshDifficultyLevel(bool IsShowTalkBox)
    {
        int DifficultyLevel = GameData.GetDifficultyLevel(CurrentMissionLevel.get(), CurrentEpisode.get(), CurrentStage.get());
        FADebug.Log(DifficultyLevel);
		
		// 5단계로 표기. 
		// 0단계(초록)-> 1단계(노랑) -> 2단계(주홍) -> 3단계(빨강) -> 4단계(보라)
        float DifficultPercent = (DifficultyLevel + 1) * ( 1f / (CV.DifficultySection.Length + 1));
        Color DifficultColor = Color.white;
        string DifficultString = string.Format("UIDifficultyLevel{0}", DifficultyLevel);
        switch (DifficultyLevel)
        {
            case 0:
                DifficultColor = new Color(67f / 255f, 252f / 255f, 0f / 255f);
                break;
            case 1:
                DifficultColor = new Color(249f / 255f, 249f / 255f, 0 / 255f);
                break;
            case 2:
                DifficultColor = new Color(250f / 255f, 130f / 255f, 13f / 255f);
                break;
            case 3:
                DifficultColor = new Color(251f / 255f, 41f / 255f, 83f / 255f);
                break;
            case 4:
                DifficultColor = new Color(222f / 255f, 79f / 255f, 253f / 255f);
                break;
        }

        fnt_Difficulty.Text = Localization.instance.Get(DifficultString);
        fnt_Difficulty.Color = DifficultColor;
        PgBar_Difficulty.Color = DifficultColor;
        PgBar_Difficulty.Value = DifficultPercent;

        // The balloon is switched on first, so ShowTalkBox_Active works on an active object; every
        // other branch switches it off again.
        Go_HardTalkBalloon.SetActive(true);
        // Level 2 and above get the upgrade hint, and the balloon is shown only when the caller
        // asks for it.
        if (DifficultyLevel >= 2)
        {
            fnt_TalkBoxMent.Text = Localization.instance.Get("UIPlzUpgrade");
            if (IsShowTalkBox)
                ShowTalkBox_Active();
            else            
                Go_HardTalkBalloon.SetActive(false);
        }
        else
        {
            fnt_TalkBoxMent.Text = Localization.instance.Get("UIDifficultyMent");
            Go_HardTalkBalloon.SetActive(false);
        }

    }

    /// <summary>
    /// Plays the click sound even when the balloon is already visible in the hierarchy; in that
    /// case it returns without restarting the scale-up animation.
    /// </summary>
    void ShowTalkBox()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
        if (Go_HardTalkBalloon.activeInHierarchy) return;
        ShowTalkBox_Active();
    }

    /// <summary>
    /// Uses Mng_UIMoving's half-second scale-up when that manager exists, and otherwise just sets
    /// the balloon to full scale.
    /// </summary>
    void ShowTalkBox_Active()
    {
        if (Mng_UIMoving.Instance != null)
            Mng_UIMoving.Instance.UIMove_ScaleUp(Go_HardTalkBalloon, 0.5f, true);
        else
            Go_HardTalkBalloon.transform.localScale = Vector3.one;
    }

    void HideTalkBox()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");
        Go_HardTalkBalloon.SetActive(false);
    }

    #endregion
	
	#region Click
	
	/// <summary>
	/// Opens the note box for this stage, passing the play type as an int and placing it at z -90
	/// in front of this popup.
	/// </summary>
	void TypeMessageBox()
	{
		StageInfo stageInfo = StageManager.GetStageInfo(CurrentMissionLevel.get(), CurrentEpisode.get(), CurrentStage.get());
		
		FrequencyFunction.OneShotAudio("Sounds/UI/button_click");

		if (Mng_MessageBox.instance != null)
			Mng_MessageBox.instance.CreateMessageBox_TypeNote(new Vector3(0, 0, -90), (int)stageInfo.playType);			
	}

	// 비행준비하기
	void GameState() 
	{
		try
		{
            // Pushes a back state that names ReadyState, so the back button returns to the ready
            // page. It then rewires the exit button to go through the back stack, swaps to the
            // start page, and initialises it with this stage's info. Any exception thrown in these
            // steps is caught and ignored.
            FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
        
		
			if (BackButtonManager.Instance != null) 
				BackButtonManager.Instance.AddStack(new BackState(this.gameObject, "ReadyState"));
            
			Btn_Exit.methodToInvoke = "Click_BtnReadyState";
            
			if (_Ready != null) _Ready.SetActive(false);
			if (_Start != null) _Start.SetActive(true);
		
			StageInfo stageInfo = StageManager.GetStageInfo(CurrentMissionLevel.get(), CurrentEpisode.get(), CurrentStage.get());

			MB_Ready_Start start = FindObjectOfType(typeof(MB_Ready_Start)) as MB_Ready_Start;
			if (start != null) start.Init(stageInfo, CurrentMissionLevel.get(), CurrentEpisode.get(), CurrentStage.get());

			if (Mng_Server.Instance != null) Mng_Server.Instance.BlockEnd();
		}
		catch {}
	}

	/// <summary>
	/// Goes back through BackButtonManager instead of calling ReadyState directly, so the state
	/// pushed by GameState is popped from the stack.
	/// </summary>
	void Click_BtnReadyState() 
	{
        FrequencyFunction.OneShotAudio("Sounds/UI/button_quit");

        if (BackButtonManager.Instance != null) BackButtonManager.Instance.Click_BtnBack();
		
	}

	/// <summary>
	/// Points the exit button at Die, so on the ready page it closes the whole box, and shows the
	/// ready page.
	/// </summary>
	void ReadyState() 
	{
		try {
		
			Btn_Exit.methodToInvoke = "Die";
			
			if(_Ready != null)_Ready.SetActive(true);
			if(_Start != null)_Start.SetActive(false);
		}
		catch {}
	}

    /// <summary>
    /// Works as a one-way latch: once set, it stays true until the next Init.
    /// </summary>
    public void OnUpgradeFlag()
    {
        if (IsUpgrade_SATI_Pet) return;
        IsUpgrade_SATI_Pet = true;
    }

	/// <summary>
	/// Runs when the box closes. In order, it ends the tutorial finger if flagged, updates the
	/// stage difficulty if an upgrade happened, and clears the rank list. It then restores the main
	/// view, shrinks the box toward AnimPos while keeping its current depth, and releases the
	/// server block.
	/// </summary>
	public override void DieListener() 
	{
        if (ShowFingerFlag)
        {
            ShowFingerFlag = false;
            if (Mng_CreateTutorialItem.Instance != null)
                Mng_CreateTutorialItem.Instance.NotBlockEndFinger();
        }

        if (IsUpgrade_SATI_Pet)
            if (Mng_Stage.Instance != null)
                Mng_Stage.Instance.UpdateDifficultyLevel();


        ClearList();

		if (Mng_Main.Instance != null) Mng_Main.Instance.ViewSetting();
		
		if (Mng_UIMoving.Instance != null) Mng_UIMoving.Instance.UIMove_ScaleDown(gameObject, new Vector3(AnimPos.x, AnimPos.y, gameObject.transform.position.z), Go_BackgroundImage);

        if (Mng_Server.Instance != null) Mng_Server.Instance.BlockEnd();		
	}

	#endregion
	
	#region MessageBox
	
	/// <summary>
	/// Updates the gold label immediately; no cash label is passed.
	/// </summary>
	void RenewGoldAndCash() 
	{
		if (Mng_Wallet.Instance != null) 
			Mng_Wallet.Instance.RenewImmediately(fnt_Gold, null);			
	}

	/// <summary>
	/// After a purchase, refreshes gold through RenewGoldCash. When the loaded scene index is 3, it
	/// also passes the refresh to any Popup_Result in the scene.
	/// </summary>
	public void PurchaseRefresh() 	// 구입
	{
		if (Mng_Wallet.Instance != null) Mng_Wallet.Instance.RenewGoldCash(fnt_Gold, null);

		// 결과창 때문에 넣었습니다....

		if(Application.loadedLevel == 3)
		{
			Popup_Result result = FindObjectOfType(typeof(Popup_Result)) as Popup_Result;
			if (result != null) result.PurchaseRefresh();
		}
	}
	
	/// <summary>
	/// Does the same as RenewGoldAndCash; it is public so it can be called from outside.
	/// </summary>
	public void PurchaseRefreshImm() 	// 구입
	{		
		if (Mng_Wallet.Instance != null)
			Mng_Wallet.Instance.RenewImmediately(fnt_Gold, null);
	}
	
	/// <summary>
	/// Asks the fatigue manager to rewrite the battery count label.
	/// </summary>
	public void BatteryCountRefresh()
	{		
		if(Mng_Fatigability.Instance != null)
			Mng_Fatigability.Instance.CountRefresh(fnt_ElecCount);		
	}
	
	/// <summary>
	/// Opens a select box in front of this popup with this object as owner; the gold and cash
	/// versions differ only in the numeric type they pass.
	/// </summary>
	void OpenGoldChargingPage() 
	{
		if (Mng_MessageBox.instance != null) 
			Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, -85), 2, this.gameObject);
	}

	void OpenCashChargingPage() 
	{
		if (Mng_MessageBox.instance != null) 
			Mng_MessageBox.instance.CreateMessageBox_Select(new Vector3(0, 0, -85), 3, this.gameObject);
	}
	
	#endregion

	#region Rank 

	/// <summary>
	/// Shows the blocking overlay and starts animation 0 on its first sprite child, if it has one.
	/// </summary>
	public void BlockOn() 
	{
		Go_Block.SetActive(true);

		PackedSprite ps_block = Go_Block.GetComponentInChildren<PackedSprite>();

		if (ps_block != null) ps_block.PlayAnim(0);
	}

	public void BlockOff() 
	{
		Go_Block.SetActive(false);
	}

	/// <summary>
	/// Clears the rank list only when it exists and is active in the hierarchy.
	/// </summary>
	public void ClearList() 
	{
		if (ScList_Rank != null) 
			if (ScList_Rank.gameObject.activeInHierarchy) 
				ScList_Rank.ClearList(true);
	}

	void FacebookLogin() 
	{
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");		

		if (Android_Facebook.Instance != null) Android_Facebook.Instance.FB_LogIn();
	}

	/// <summary>
	/// Hides the Facebook items, shows the block while the stage record is read, and reads local
	/// data when the loaded scene index is 3. RenewRank switches the block off again straight away.
	/// </summary>
	public void RenewFacebookUI() 
	{
		FacebookItems.SetActive(false);
		BlockOn();

		StageRecord stageRecord = StageManager.GetStageRecord(CurrentMissionLevel.get(), CurrentEpisode.get(), CurrentStage.get());

		bool IsUsedLocalData = false;
		
        if (Application.loadedLevel == 3) IsUsedLocalData = true;

        RenewRank(CurrentMissionLevel.get(), CurrentEpisode.get(), CurrentStage.get(), IsUsedLocalData, stageRecord);	// 랭크 갱신
	}

	/// <summary>
	/// Clears the rank list and hides the overlays, then asks Mng_Server to fill ScList_Rank for
	/// the given stage.
	/// </summary>
	public void RenewRank(int curM, int curE, int curS, bool IsUsedLocalData, StageRecord sr)
	{
		BlockOff();
			
		ClearList();
		
		FacebookItems.SetActive(false);
		Go_Block.SetActive(false);
		
		if (Mng_Server.Instance != null){
			Mng_Server.Instance.RenewBot(curM,curE,curS,ScList_Rank, true);
		}
	}

	/// <summary>
	/// The reward label is written only when the reward object is active in the hierarchy, which
	/// requires its parents to be active as well; it shows the amount with a leading plus sign.
	/// </summary>
	public void SetFacebookReward(bool state) 
	{
		Go_FacebookReward.SetActive(state);

		if (Go_FacebookReward.activeInHierarchy) 
		{
			SpriteText fnt_PaidCash = Go_FacebookReward.GetComponentInChildren<SpriteText>();
			if (fnt_PaidCash != null) 
			{
				fnt_PaidCash.Text = string.Format("+{0}", UserInfo.FacebookRewardCash);
			}
		}
	}

	#endregion
}
