/*
 * Builds a list of dialogue pages for the stage being entered, then shows them one by one in a
 * popup before play begins. IsThereDialogue compares the stage with the player's cleared progress
 * for the chosen difficulty. Only a stage not yet passed gets pages: a line for its boss, then
 * scripted lines keyed by episode and stage. DialogueInCoroutine feeds each page to the single
 * cached popup from GetPopupDialogue and waits for it to finish. It then destroys the popup and
 * calls GameStart, which asks GameManager to start play and destroys this manager's object. An
 * empty list skips straight to GameStart.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Mng_Dialogue : MonoBehaviour {

	/// <summary>
	/// Single popup reused for every page. GetPopupDialogue creates it on first use, and
	/// DialogueInCoroutine destroys it once the last page is done.
	/// </summary>
	private Popup_Dialogue popup;

	//일단 스테이지 처음들어올때, 나올 수 있는 것들 대사 다 나온다.
	public void IsThereDialogue(StageInfo stageInfo, int MissionLevel, int EpisodeIndex, int StageIndex) {
		// Pages play in the order they are added: the boss line first, then the episode and stage
		// lines.
		List <PlayDialouge> ListDialogue = new List<PlayDialouge>();		

		bool playLevelCheck = false;
		int episode = 0;
		int round = 0;
		// MissionLevel 0 reads normal-mode progress and 1 reads hard-mode progress. Any other
		// value leaves episode and round at 0, so no stage counts as passed and dialogue always
		// plays.
		switch(MissionLevel) {
		case 0:
			episode = GameData.userinfo.ClearEpisode.Value;
			round = GameData.userinfo.ClearRound.Value;
			break;
		case 1:
			episode = GameData.userinfo.ClearHardEpisode.Value;
			round = GameData.userinfo.ClearHardRound.Value;
			break;
		}
		
		// The stage counts as passed only when it lies before the cleared position. Example:
		// cleared episode 1, round 5. Entering episode 1 stage 3 sets the flag and skips all
		// dialogue. Episode 1 stage 5, or episode 2 stage 0, leaves it false and dialogue plays.
		if(EpisodeIndex < episode) {
			playLevelCheck = true;
		}else if(EpisodeIndex == episode){
			if(StageIndex < round) {
				playLevelCheck = true;
			}
		}
		
		// For a passed stage the list stays empty, and the coroutine started below goes straight
		// to GameStart.
		if(!playLevelCheck) {
			// Apple is the fallback when every boss level field is negative. It is not one of the
			// Boss_ cases below, so no boss line is added in that case.
			DictionaryEnemyType BossEnemytype = DictionaryEnemyType.Apple;
			// The first boss field that is 0 or more wins, checked in this fixed order. A stage
			// with several bosses gets the line for the first one found only. BookManager turns
			// the boss kind plus the episode and stage into a specific variant.
			if(stageInfo.Level_BossApple >= 0) {
				BossEnemytype = BookManager.GetDictionaryEnemyType(EnemiesType.BossApple, EpisodeIndex, StageIndex);
				}else if(stageInfo.Level_BossOrange >= 0){
					BossEnemytype = BookManager.GetDictionaryEnemyType(EnemiesType.BossOrange, EpisodeIndex, StageIndex);
				}else if(stageInfo.Level_BossStrawberry >= 0){
					BossEnemytype = BookManager.GetDictionaryEnemyType(EnemiesType.BossStrawberry, EpisodeIndex, StageIndex);
				}else if(stageInfo.Level_BossPineapple >= 0){
					BossEnemytype = BookManager.GetDictionaryEnemyType(EnemiesType.BossPineapple, EpisodeIndex, StageIndex);
				}else if(stageInfo.Level_BossWatermelon >= 0){
					BossEnemytype = BookManager.GetDictionaryEnemyType(EnemiesType.BossWatermelon, EpisodeIndex, StageIndex);
				}else if(stageInfo.Level_BossAppleHard >= 0){
					BossEnemytype = BookManager.GetDictionaryEnemyType(EnemiesType.BossAppleHard, EpisodeIndex, StageIndex);
				}else if(stageInfo.Level_BossPear >= 0) {
					BossEnemytype = BookManager.GetDictionaryEnemyType(EnemiesType.BossPear, EpisodeIndex, StageIndex);
				}else if(stageInfo.Level_BossDragonFruit >= 0) {
					BossEnemytype = BookManager.GetDictionaryEnemyType(EnemiesType.BossDragonFruit, EpisodeIndex, StageIndex);
				}else if(stageInfo.Level_BossGrape >= 0) {
					BossEnemytype = BookManager.GetDictionaryEnemyType(EnemiesType.BossGrape, EpisodeIndex, StageIndex);
				}
				
			// Each boss variant maps to one face and one localization key. The two-argument
			// constructor leaves imageIndex at -1. A variant with no case adds nothing.
			switch(BossEnemytype) {
				case DictionaryEnemyType.Boss_Apple				:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossApple0,   "DialogueBossApple0"));
					break;
				case DictionaryEnemyType.Boss_BossApple			:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossApple1,	 "DialogueBossApple1"));
					break;
				case DictionaryEnemyType.Boss_CaptainApple		:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossApple2,	 "DialogueBossApple2"));
					break;
				case DictionaryEnemyType.Boss_Orange			:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossOrange0,	 "DialogueBossOrange0"));
					break;
				case DictionaryEnemyType.Boss_BaseballOrange	:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossOrange1,	 "DialogueBossOrange1"));
					break;
				case DictionaryEnemyType.Boss_FootballOrange	:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossOrange2,	 "DialogueBossOrange2"));
					break;
				case DictionaryEnemyType.Boss_Strawberry		:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossStrawberry0, "DialogueBossStrawberry0"));
					break;
				case DictionaryEnemyType.Boss_SnowBoarderStrawberry	:
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossStrawberry1, "DialogueBossStrawberry1"));
					break;
				case DictionaryEnemyType.Boss_PilotStrawberry	:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossStrawberry2, "DialogueBossStrawberry2"));
					break;
				case DictionaryEnemyType.Boss_Pineapple			:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossPineapple0,	"DialogueBossPineapple0"));
					break;
				case DictionaryEnemyType.Boss_DJPineapple		:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossPineapple1,	"DialogueBossPineapple1"));
					break;
				case DictionaryEnemyType.Boss_ReggaePineapple	:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossPineapple2,	"DialogueBossPineapple2"));
					break;
				case DictionaryEnemyType.Boss_Watermelon		:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossWatermelon0,	"DialogueBossWatermelon0"));
					break;
				case DictionaryEnemyType.Boss_PainterWatermelon	:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossWatermelon1,	"DialogueBossWatermelon1"));
					break;
				case DictionaryEnemyType.Boss_ChefWatermelon	:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossWatermelon2,	"DialogueBossWatermelon2"));
					break;
				case DictionaryEnemyType.Boss_BigApple			:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossAppleHard0,	"DialogueBossAppleHard0"));
					break;
				case DictionaryEnemyType.Boss_GeneralBigApple	:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossAppleHard1,	"DialogueBossAppleHard1"));
					break;
				case DictionaryEnemyType.Boss_CommanderBigApple	:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossAppleHard2,	"DialogueBossAppleHard2"));
					break;
				case DictionaryEnemyType.Boss_Pear				:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossPear0,	    "DialogueBossPear0"));
					break;
				case DictionaryEnemyType.Boss_MinerPear			:
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossPear1,	    "DialogueBossPear1"));
					break;
				case DictionaryEnemyType.Boss_FarmerPear		:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossPear2,		"DialogueBossPear2"));
					break;
				case DictionaryEnemyType.Boss_DragonFruit		:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossDragonFruit0,"DialogueBossDragonfruit0"));
					break;
				case DictionaryEnemyType.Boss_MatialArtsDragonFruit	:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossDragonFruit1,"DialogueBossDragonfruit1"));
					break;
				case DictionaryEnemyType.Boss_MasterDragonFruit	:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossDragonFruit2,"DialogueBossDragonfruit2"));
					break;
				case DictionaryEnemyType.Boss_Grape				:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossGrape0,	    "DialogueBossGrape0"));
					break;
				case DictionaryEnemyType.Boss_UmbrellaGrape		:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossGrape1,	    "DialogueBossGrape1"));
					break;
				case DictionaryEnemyType.Boss_ZombieGrape		:	
					ListDialogue.Add(new PlayDialouge(DialogueFace.BossGrape2,	    "DialogueBossGrape2"));
					break;
				}
				
				// Scripted story lines keyed by episode, then stage index. The optional third
				// argument is an image index handed to the popup. Stages without a case add
				// nothing beyond the boss line.
				switch(EpisodeIndex) {
					case 0: //대륙
						switch(StageIndex) {
						//0, 라운드
						case 7:
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ0, 	"Dialogue_0_0_7_0", 8));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_0_7_1", 8));
							break;
						case 10:
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_0_10_0", 0));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_0_10_1", 0));
							break;
						case 13:
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_0_13_2"));
							break;
						case 20:
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_0_20_0"));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_0_20_1", 1));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ2, 	"Dialogue_0_0_20_2", 1));
							break;
						case 23: //아이템
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ2, 	"Dialogue_0_0_14_0"));
							break;
						}
						break;	
					case 1: //해양
						switch(StageIndex) {
						//0, 라운드
						case 0:
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ0, 	"Dialogue_0_1_0_1", 2));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_1_0_2", 2));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_1_0_3", 2));
							break;
						case 10:
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_1_10_2"));
							ListDialogue.Add(new PlayDialouge(DialogueFace.Captain,	"Dialogue_0_1_10_4", 3));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_1_10_7"));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ2, 	"Dialogue_0_1_10_9"));
							break;
						case 20:
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ0, 	"Dialogue_0_1_20_0"));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_1_20_1", 4));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_1_20_2", 4));
							break;
						}
						break;	
					case 2: //대기권
						switch(StageIndex) {
						//0, 라운드
						case 0: //챕터 1단계
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ0, 	"Dialogue_0_2_0_0"));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_2_0_1", 5));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ2, 	"Dialogue_0_2_0_2", 5));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ2, 	"Dialogue_0_2_0_3", 5));
							break;
						case 10:
							ListDialogue.Add(new PlayDialouge(DialogueFace.SpaceMan,"Dialogue_0_2_10_3"));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_2_10_7", 6));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_2_10_8"));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ2, 	"Dialogue_0_2_10_10"));
							break;
						}
						break;
					case 3: //얼음왕국
						switch(StageIndex) {
						//0, 라운드
						case 0: //챕터 1단계
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ0, 	"Dialogue_0_3_0_2"));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_3_0_1", 9));
							break;
						case 10:
							ListDialogue.Add(new PlayDialouge(DialogueFace.China,	"Dialogue_0_3_10_0"));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_3_10_1", 10));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_3_10_2", 10));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ0, 	"Dialogue_0_3_10_3", 10));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ2, 	"Dialogue_0_3_10_4", 10));
							break;
						case 15:
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_3_15_0"));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_3_15_1", 11));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ1, 	"Dialogue_0_3_15_2", 12));
							ListDialogue.Add(new PlayDialouge(DialogueFace.DJ2, 	"Dialogue_0_3_15_3"));
							break;
						}
						break;
				}
			}
		
		// Started even when the list is empty, because the coroutine is also what starts the game
		// and removes this object.
		StartCoroutine (DialogueInCoroutine(ListDialogue));
	}

	/// <summary>
	/// Consumes the list from the front: it shows page 0, waits for the popup to report Finished,
	/// removes the page and repeats. FinalPage is true only for the last remaining page. With 3
	/// pages it goes false, false, true.
	/// </summary>
	IEnumerator DialogueInCoroutine(List <PlayDialouge> listDialogue) {
		Popup_Dialogue popupDialogue = null;
		
		while(listDialogue.Count > 0) {
			popupDialogue = GetPopupDialogue();

			// If no popup is available, the page is dropped unshown and the loop moves on to the
			// next one.
			if(popupDialogue != null) {
				bool FinalPage = false;
				if(listDialogue.Count <= 1) {
					FinalPage = true;
				}
				// The key is turned into text through Localization here, at display time, not when
				// the list was built.
				popupDialogue.Renew(listDialogue[0].dialogueFace, Localization.instance.Get(listDialogue[0].strKey), listDialogue[0].imageIndex, FinalPage);
				
				// Polls once per physics step until the popup sets Finished.
				while(!popupDialogue.Finished){
					yield return new WaitForFixedUpdate();
				}
			}
			listDialogue.RemoveAt(0);
		}
		// Stays null when the list was empty. Otherwise it holds the same cached popup every page
		// used.
		if(popupDialogue != null) {
			Destroy(popupDialogue.gameObject);
		}
		
		// Reached after the last page, or at once if there were none.
		GameStart();
	}

	/// <summary>
	/// The prefab is loaded from Resources and instantiated on the first call only. Later calls
	/// return the same instance.
	/// </summary>
	public Popup_Dialogue GetPopupDialogue () {
		if (popup == null) {
			popup = (Popup_Dialogue)Instantiate(Resources.Load("Prefabs/40_Play/UI/Popup_Dialogue",typeof(Popup_Dialogue)) ,Vector3.zero, Quaternion.identity);
		}
		
		return popup;
	}
	
	/// <summary>
	/// StartGame is skipped when there is no GameManager, but this object is destroyed either way,
	/// so each instance serves one stage entry.
	/// </summary>
	void GameStart() {
		if(GameManager.instance != null) {
			GameManager.instance.StartGame();
		}
		
		Destroy(gameObject);
	}
	
}

/// <summary>
/// One dialogue page: portrait face, localization key and image index. -1 is the index used when
/// none is given.
/// </summary>
public class PlayDialouge {
	public DialogueFace dialogueFace;
	public string strKey;
	public int imageIndex;
	
	public PlayDialouge(DialogueFace d,  string s,  int i) {
		dialogueFace = d;
		strKey = s;
		imageIndex = i;
	}
	public PlayDialouge(DialogueFace d, string s) {
		dialogueFace = d;
		strKey = s;
		imageIndex = -1;
	}
}
