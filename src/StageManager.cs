/*
 * Reads a stage's level sheet from Resources, Base64-decodes and decrypts it, and parses the JSON
 * either into a play type or into a full StageInfo. It also keeps each player's per-stage results
 * in a static dictionary that is filled from PlayerPrefs. GetPlayType and GetStageInfo work
 * independently of each other and load the sheet again on every call. The record members share
 * dicStageRecords, keyed "mission_episode_stage". GetStageRecord, GetStarScoreLevel and
 * SetStageRecord load the dictionary lazily when it is empty, and SetStageRecord writes the whole
 * dictionary back through Save. The totals and RemoveStageRecord only read or change what is
 * already in memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Procurios.Public;

/// <summary>
/// This class contains all the regarding stage of game.
/// </summary>
public class StageManager : MonoBehaviour 
{
	/// <summary>
	/// The dic stage records.
	/// </summary>
	static IDictionary<string, StageRecord> dicStageRecords = new Dictionary<string, StageRecord>();

	/// <summary>
	/// Gets the type of the play.
	/// </summary>
	/// <returns>The play type.</returns>
	/// <param name="MissionLevel">Mission level.</param>
	/// <param name="EpisodeIndex">Episode index.</param>
	/// <param name="StageIndex">Stage index.</param>
	public static PlayType GetPlayType(int MissionLevel, int EpisodeIndex, int StageIndex)
	{
		// Only the episode and stage indices vary in the sheet name. MissionLevel does not affect
		// which file is loaded; it is used only in the log line below.
		string filename = NormalWaveData.GetSheetFileName(0, EpisodeIndex, StageIndex);
		string filedir = Mng_Text.CombineString("TextAssets/LevelDesign/Missions/", filename);

		// Resources.Load returns null when no asset exists at the path. The cast keeps that null,
		// and reading its text then throws inside the try below, which leaves EncJson empty.
		TextAsset nSheet	= (TextAsset)Resources.Load(filedir, typeof(TextAsset));
		string EncJson = string.Empty;
		try {
			// The sheet text is Base64. Its bytes are read as UTF-8 and passed to the decoder. Any
			// failure, such as a null sheet or text that is not Base64, is swallowed so the
			// plain-text fallback below can run.
			string Last_Data = System.Text.Encoding.UTF8.GetString( Convert.FromBase64String(nSheet.text) );
			EncJson = Mng_Encryption.Instance.GetDecodeData( Last_Data );
		} catch { }
		
		//check if it is encoded
		if( string.IsNullOrEmpty(EncJson) || string.Equals(EncJson , "error") )  
		{
			// This is reached when decoding failed or the decoder returned the marker "error". The
			// second log line names the stage so the plain sheet can be found.
			FADebug.Log( "****** You have to encrypt level sheet ******" );
			FADebug.Log( MissionLevel +":"+ EpisodeIndex +":"+ StageIndex);
			// As in GetStageInfo, a plain sheet is read as it is when the server does not demand encryption.
			if( nSheet != null && !Mng_Server.Instance.OnEncrypt )	EncJson = nSheet.text;
		}

		// Normal is the result whenever the JSON does not parse to a table or holds no play-option
		// table.
		PlayType rtn = PlayType.Normal;
		Hashtable nData = JSON.JsonDecode( EncJson ) as Hashtable;
		if( nData != null)
		{
			Hashtable nPlayOption;
			// Compact sheets keep play options under "PD", with the type under "PT". The
			// long-named form uses "PlayOptionData" and "playType". The compact key is tried
			// first, so a sheet holding both keys is read through "PD".
			if( nData["PD"] != null)
			{
				// This cast throws if the entry is not a Hashtable. Nothing in this method catches
				// that, so the exception reaches the caller.
				nPlayOption= (Hashtable)nData["PD"];
			}
			else
			{
				nPlayOption= (Hashtable)nData["PlayOptionData"];
			}
			
			if( nPlayOption != null )
			{
				if( nPlayOption["PT"] != null)
				{
					rtn = (PlayType)Convert.ToInt32( nPlayOption["PT"] );
				}
				else
				{
					// Convert.ToInt32 turns a missing (null) value into 0, so an option table with
					// neither key yields the PlayType whose value is 0.
					rtn = (PlayType)Convert.ToInt32( nPlayOption["playType"] );
				}
			}
		}
		
		return rtn;
	}
	
	/// <summary>
	/// Gets the stage info.
	/// </summary>
	/// <returns>The stage info.</returns>
	/// <param name="MissionLevel">Mission level.</param>
	/// <param name="EpisodeIndex">Episode index.</param>
	/// <param name="StageIndex">Stage index.</param>
	public static StageInfo GetStageInfo( int MissionLevel, int EpisodeIndex, int StageIndex)
	{
		// if true, the sheet is read with its full key names.
		bool isExternalSheet = false; 

		// si is created before the try so that any exception in the parsing below still returns
		// it. The returned object then has the fields set before the failure and defaults for the
		// rest.
		StageInfo si = new StageInfo();
		try{
		
			TextAsset nSheet = null;
			// Only stage indices below 30 have a sheet file. Stages 30 and 31 load nothing, so
			// nSheet stays null for them.
			if( StageIndex < 30) {
				string filename = NormalWaveData.GetSheetFileName(0, EpisodeIndex, StageIndex);
				string filedir = Mng_Text.CombineString("TextAssets/LevelDesign/Missions/", filename);
				
				nSheet = (TextAsset)Resources.Load(filedir, typeof(TextAsset));
			} else if( StageIndex == 30 ) {
				//do nothing
			} else if( StageIndex == 31 ) {
				//do nothing
			}
			
			// With a null sheet the decode below throws and is caught. When encryption is not
			// demanded, the fallback then reads nSheet.text and throws again, and the outer catch
			// returns si with its defaults.
			string EncJson = string.Empty;
			try {
				string Last_Data = System.Text.Encoding.UTF8.GetString( Convert.FromBase64String(nSheet.text) );
				EncJson = Mng_Encryption.Instance.GetDecodeData( Last_Data );
			} catch { }
			
			//check if it is encoded
			if( string.IsNullOrEmpty(EncJson) || string.Equals(EncJson , "error") )  
			{
				FADebug.Log( "****** You have to encrypt level sheet ******" );
				// When the server demands encryption, an unencrypted sheet leads to a quit
				// request. Nothing returns after that call, so the code goes on to parse EncJson,
				// which is still empty or "error".
				if( Mng_Server.Instance.OnEncrypt ) {
					UnityEngine.Application.Quit();
				} else {
					EncJson = nSheet.text;
				}
			}
			
			// The result is cast with as, so a JSON value that is not a table becomes null, and
			// the first field read then throws into the outer catch.
			Hashtable nData 				= JSON.JsonDecode( EncJson ) as Hashtable;
			// isExternalSheet is set to false above and never changed, so only the short-key
			// branch after else runs. The long-key branch reads mostly the same fields, but it
			// also takes GetExp, NeedCoin, LockPet and the four score limits from the sheet.
			if(isExternalSheet)
			{
				si.EpisodeIndex 			= Convert.ToInt32(  nData["EpisodeIndex"] );
				si.StageIndex 				= Convert.ToInt32(  nData["StageIndex"] );
				if(si.playType == PlayType.Survival) {
					si.StageIndex = 30;	
				} else if(si.playType == PlayType.PetParty) {
					si.StageIndex = 31;
				}
				
				// The sheet's four limits are read first and then passed by reference to
				// CVScore.SetScoreLimits, which can overwrite any of them for the requested stage.
				si.ScoreLimit0 				= Convert.ToInt32(  nData["ScoreLimit0"] );
				si.ScoreLimit1 				= Convert.ToInt32(  nData["ScoreLimit1"] );
				si.ScoreLimit2 				= Convert.ToInt32(  nData["ScoreLimit2"] );
				si.ScoreLimit3 				= Convert.ToInt32(  nData["ScoreLimit3"] );
				CVScore.SetScoreLimits(MissionLevel, EpisodeIndex, StageIndex, ref si.ScoreLimit0, ref si.ScoreLimit1,
				                       ref si.ScoreLimit2, ref si.ScoreLimit3);

				si.GetExp 					= Convert.ToInt32(  nData["GetExp"] );
				si.NeedCoin 				= Convert.ToInt32(  nData["NeedCoin"] );
				si.LockPet 					= Convert.ToBoolean(  nData["LockPet"] );
				si.MapIndex 				= Convert.ToInt32(  nData["MapIndex"] );

				// Enum casts do not check range, so a number in the sheet outside the members of
				// DayTime or Weather is kept as it is.
				si.dayTime                  = (DayTime)Convert.ToInt32( nData["dayTime"] );
				si.weather                  = (Weather)Convert.ToInt32( nData["weather"] );
				si.WeatherRate              = (float)Convert.ToDouble(nData["WeatherRate"]);
				si.MinWeatherEffectTime     = (float)Convert.ToDouble(nData["MinWeatherEffectTime"]);
				si.MaxWeatherEffectTime     = (float)Convert.ToDouble(nData["MaxWeatherEffectTime"]);
				si.weatherValue             = (float)Convert.ToDouble(nData["weatherValue"]);
				
				si.SpeedRate 				= (float)Convert.ToDouble(  nData["SpeedRate"] );
				si.StartTime 				= (float)Convert.ToDouble(  nData["StartTime"] );
				si.FinishTime 				= (float)Convert.ToDouble(  nData["FinishTime"] );
				si.ScreenRate 				= (float)Convert.ToDouble(  nData["ScreenRate"] );
				si.Seed 					= Convert.ToInt32(  nData["Seed"] );

				// Play options sit in a nested table. If that table is missing, the indexer below
				// throws and parsing ends through the outer catch.
				Hashtable nPlayOption 		= (Hashtable)  nData["PlayOptionData"];
				si.playType 				= (PlayType)Convert.ToInt32(  nPlayOption["playType"] );
				si.earthPosition 			= (EarthPosition)Convert.ToInt32(  nPlayOption["earthPosition"] );
				si.OceanHero_EarthMovingSpeed 	= (float)Convert.ToDouble(  nPlayOption["OceanHero_EarthMovingSpeed"] );
				si.OceanHero_EarthEndPos	= (float)Convert.ToDouble(  nPlayOption["OceanHero_EarthEndPos"] );
				si.SafeReturn_MovingSpeed 	= (float)Convert.ToDouble(  nPlayOption["SafeReturn_MovingSpeed"] );
				si.SafeReturn_Health 		= (float)Convert.ToDouble(  nPlayOption["SafeReturn_Health"] );
				si.SafeReturn_IntervalTimeOfSpawn = (float)Convert.ToDouble(  nPlayOption["SafeReturn_IntervalTimeOfSpawn"] );
				si.SafeReturn_Count         = Convert.ToInt32(  nPlayOption["SafeReturn_Count"] );
				si.SafeReturn_EndCount      = Convert.ToInt32(  nPlayOption["SafeReturn_EndCount"] );
				si.LimitedChance_Count 		= Convert.ToInt32(  nPlayOption["LimitedChance_Count"] );
				si.WaveLevel 				= Convert.ToInt32(  nPlayOption["WaveLevel"] );
				si.PetCount 				= Convert.ToInt32(  nPlayOption["PetCount"] );
				
				// nGroup is reused for every wave list in turn. Each Clear empties the list just
				// read from nData before the next key is looked up.
				ArrayList nGroup= new ArrayList();
				if(nGroup != null)	nGroup.Clear();
				
				// -1 marks an enemy type as absent from the stage. Each list raises the mark to
				// the highest wave level found, and any mark of 0 or more is then replaced by the
				// level CVEnemiesLevel gives for the stage. The sheet's level therefore only
				// decides whether the enemy appears. Example: apple waves at levels 2 and 5 give
				// 5, which then becomes the table's level.
				si.Level_Apple 					= -1;
				si.Level_AppleHard				= -1;
				si.Level_Pear 					= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["Apple"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						
						WaveOfAppleWatermelon wave = NormalWaveData.LoadWaveOfApple( data, isExternalSheet);
						int wLevel = wave.Level;
						// Apple-list waves with RandomSpawn of 0 or less are counted by
						// enemyClass: class 0 feeds Level_Apple, class 1 feeds Level_AppleHard,
						// and other classes feed neither. Any positive RandomSpawn counts toward
						// Level_Pear instead.
						if( wave.RandomSpawn <= 0) {
							switch(wave.enemyClass) {
							case 0:
								if(wLevel > si.Level_Apple)	si.Level_Apple = wLevel;
								break;
							case 1:
								if(wLevel > si.Level_AppleHard)	si.Level_AppleHard = wLevel;
								break;
							}
						} else {
							if(wLevel > si.Level_Pear)	si.Level_Pear = wLevel;
						}
					} 
				}
				// A type still at -1 is left at -1, so only the types this list actually used get
				// a level from the table.
				if(si.Level_Apple >= 0)
					si.Level_Apple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_AppleHard >= 0)
					si.Level_AppleHard = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_Pear >= 0)
					si.Level_Pear = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);

				si.Level_Orange 				= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["Orange"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfOrange( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_Orange)	si.Level_Orange = wLevel;
					} 
				}
				if(si.Level_Orange >= 0)
					si.Level_Orange = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				si.Level_Strawberry				= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["Strawberry"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfStrawberry( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_Strawberry)	si.Level_Strawberry = wLevel;
					} 
				}
				if(si.Level_Strawberry >= 0)
					si.Level_Strawberry = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);

				si.Level_Pineapple 				= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["Pineapple"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfPineapple( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_Pineapple)	si.Level_Pineapple = wLevel;
					} 
				}
				if(si.Level_Pineapple >= 0)
					si.Level_Pineapple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);

				si.Level_Watermelon 			= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["Watermelon"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfWatermelon( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_Watermelon)	si.Level_Watermelon = wLevel;
					} 
				}
				if(si.Level_Watermelon >= 0)
					si.Level_Watermelon = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				si.Level_Grape 					= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["Grape"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						WaveOfGrape wave = NormalWaveData.LoadWaveOfGrape( data, isExternalSheet);
						int wLevel = wave.Level;
						GrapeType wType = wave.grapeType;
						
						if(wLevel > si.Level_Grape)		si.Level_Grape = wLevel;
						// Every grape wave's type is appended, duplicates included, so grapeType
						// gains one entry per grape wave in sheet order.
						si.grapeType.Add( wType);
					} 
				}
				if(si.Level_Grape >= 0)
					si.Level_Grape = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				si.Level_DragonFruit 			= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["DragonFruit"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfDragonFruit( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_DragonFruit)	si.Level_DragonFruit = wLevel;
					} 
				}
				if(si.Level_DragonFruit >= 0)
					si.Level_DragonFruit = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);

				si.Level_Peach 					= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["Peach"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfPeach( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_Peach)	si.Level_Peach = wLevel;
					} 
				}
				if(si.Level_Peach >= 0)
					si.Level_Peach = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);

				si.Level_Banana 				= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["Banana"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfBanana( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_Banana)	si.Level_Banana = wLevel;
					} 
				}
				if(si.Level_Banana >= 0)
					si.Level_Banana = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				si.Level_Kiwano 				= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["Kiwano"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfKiwano( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_Kiwano)	si.Level_Kiwano = wLevel;
					} 
				}
				if(si.Level_Kiwano >= 0)
					si.Level_Kiwano = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				if(nGroup != null)	nGroup.Clear();
				// One-by-one waves reset no marks. They can only raise Apple, Watermelon or Pear,
				// which are then mapped to the table level again. Other enemy types in this list
				// are ignored.
				nGroup = (ArrayList)nData["OnebyOne"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						
						WaveOfOnebyOne wave = NormalWaveData.LoadWaveOfOnebyOne( data, isExternalSheet);
						int wLevel = wave.Level;
						
						switch(wave.enemyType) {
						case EnemiesType.Apple:
							if(wLevel > si.Level_Apple)	si.Level_Apple = wLevel;
						break;
						case EnemiesType.Watermelon:
							if(wLevel > si.Level_Watermelon)	si.Level_Watermelon = wLevel;
						break;
						case EnemiesType.Pear:
							if(wLevel > si.Level_Pear)	si.Level_Pear = wLevel;
						break;
						}
					} 
				}
				// Running the mapping a second time is harmless: a type already mapped keeps the
				// table's value unless a later wave raised it, and either way it ends at the table
				// level.
				if(si.Level_Apple >= 0)
					si.Level_Apple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_Watermelon >= 0)
					si.Level_Watermelon = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_Pear >= 0)
					si.Level_Pear = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				if(nGroup != null)	nGroup.Clear();
				//set of horizontals
				nGroup = (ArrayList)nData["Horizontal"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						
						SetOfHorizontals wave = NormalWaveData.LoadSetOfHorizontal( data, isExternalSheet);
						// Each horizontal set holds several waves, and only Apple, Strawberry and
						// Watermelon entries count. A set whose waves array is null throws into
						// the outer catch.
						for(int j = 0; j < wave.waves.Length; j++) {
							int wLevel = wave.waves[j].Level;
							
							switch(wave.waves[j].enemyType) {
							case EnemiesType.Apple:
								if(wLevel > si.Level_Apple)	si.Level_Apple = wLevel;
								break;
							case EnemiesType.Strawberry:
								if(wLevel > si.Level_Strawberry)	si.Level_Strawberry = wLevel;
								break;
							case EnemiesType.Watermelon:
								if(wLevel > si.Level_Watermelon)	si.Level_Watermelon = wLevel;
								break;
							}
						}
					} 
				}
				if(si.Level_Apple >= 0)
					si.Level_Apple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_Strawberry >= 0)
					si.Level_Strawberry = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_Watermelon >= 0)
					si.Level_Watermelon = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				
				// Drop-ship types have their own marks, separate from the plain fruit levels, and
				// they are all reset to -1 before the list is read.
				si.Level_DropShipApple 			= -1;
				si.Level_DropShipOrange 		= -1;
				si.Level_DropShipStrawberry 	= -1;
				si.Level_DropShipPineapple 		= -1;
				si.Level_DropShipWatermelon 	= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["DropShip"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						
						WaveOfDropShip wave = NormalWaveData.LoadWaveOfDropShip( data, isExternalSheet);
						int wLevel = wave.Level;
						
						switch(wave.enemyType) {
						case EnemiesType.DropShipApple:
							if(wLevel > si.Level_DropShipApple)	si.Level_DropShipApple = wLevel;
						break;
						case EnemiesType.DropShipOrange:
							if(wLevel > si.Level_DropShipOrange)	si.Level_DropShipOrange = wLevel;
						break;
						case EnemiesType.DropShipStrawberry:
							if(wLevel > si.Level_DropShipStrawberry)	si.Level_DropShipStrawberry = wLevel;
						break;
						case EnemiesType.DropShipPineapple:
							if(wLevel > si.Level_DropShipPineapple)	si.Level_DropShipPineapple = wLevel;
						break;
						case EnemiesType.DropShipWatermelon:
							if(wLevel > si.Level_DropShipWatermelon)	si.Level_DropShipWatermelon = wLevel;
						break;
						}
					} 
				}
				// As with the other groups, a drop-ship type seen in any wave takes the table
				// level, and an unseen type stays -1.
				if(si.Level_DropShipApple >= 0)
					si.Level_DropShipApple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_DropShipOrange >= 0)
					si.Level_DropShipOrange = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_DropShipStrawberry >= 0)
					si.Level_DropShipStrawberry = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_DropShipPineapple >= 0)
					si.Level_DropShipPineapple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_DropShipWatermelon >= 0)
					si.Level_DropShipWatermelon = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				
				// All nine boss marks start at -1. A boss type that does not appear in the list
				// keeps -1 after the mapping below.
				si.Level_BossApple 				= -1;
				si.Level_BossOrange 			= -1;
				si.Level_BossStrawberry 		= -1;
				si.Level_BossPineapple 			= -1;
				si.Level_BossWatermelon 		= -1;
				si.Level_BossAppleHard 			= -1;
				si.Level_BossPear 				= -1;
				si.Level_BossDragonFruit 		= -1;
				si.Level_BossGrape 				= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["Boss"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						
						WaveOfBoss wave = NormalWaveData.LoadWaveOfBoss( data, isExternalSheet);
						int wLevel = wave.Level;
						
						switch(wave.enemyType) {
						case EnemiesType.BossApple:
							if(wLevel > si.Level_BossApple)	si.Level_BossApple = wLevel;
						break;
						case EnemiesType.BossOrange:
							if(wLevel > si.Level_BossOrange)	si.Level_BossOrange = wLevel;
						break;
						case EnemiesType.BossStrawberry:
							if(wLevel > si.Level_BossStrawberry)	si.Level_BossStrawberry = wLevel;
						break;
						case EnemiesType.BossPineapple:
							if(wLevel > si.Level_BossPineapple)	si.Level_BossPineapple = wLevel;
						break;
						case EnemiesType.BossWatermelon:
							if(wLevel > si.Level_BossWatermelon)	si.Level_BossWatermelon = wLevel;
						break;
						case EnemiesType.BossAppleHard:
							if(wLevel > si.Level_BossAppleHard)	si.Level_BossAppleHard = wLevel;
						break;
						case EnemiesType.BossPear:
							if(wLevel > si.Level_BossPear)	si.Level_BossPear = wLevel;
						break;
						case EnemiesType.BossDragonFruit:
							if(wLevel > si.Level_BossDragonFruit)	si.Level_BossDragonFruit = wLevel;
						break;
						case EnemiesType.BossGrape:
							if(wLevel > si.Level_BossGrape)	si.Level_BossGrape = wLevel;
						break;
						}
					} 
				}
				if(si.Level_BossApple >= 0)
					si.Level_BossApple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossOrange >= 0)
					si.Level_BossOrange = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossStrawberry >= 0)
					si.Level_BossStrawberry = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossPineapple >= 0)
					si.Level_BossPineapple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossWatermelon >= 0)
					si.Level_BossWatermelon = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossAppleHard >= 0)
					si.Level_BossAppleHard = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossPear >= 0)
					si.Level_BossPear = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossDragonFruit >= 0)
					si.Level_BossDragonFruit = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossGrape >= 0)
					si.Level_BossGrape = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				
				// missions is cleared first, so after this loop it holds exactly the sheet's
				// hidden missions in sheet order.
				si.missions.Clear();
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["HM"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						HiddenMission mData = NormalWaveData.LoadHiddenMission( data, isExternalSheet);
						
						si.missions.Add(mData);
					}
				}
			} else { //not external
				
				// In the short-key branch the compact sheet carries no score limits, experience,
				// coin cost or pet lock. ScoreLimit0 to ScoreLimit3 therefore come only from
				// CVScore, and the other three keep StageInfo's defaults.
				si.EpisodeIndex 			= Convert.ToInt32(  nData["E"] );
				si.StageIndex 				= Convert.ToInt32(  nData["S"] );
				if(si.playType == PlayType.Survival) {
					si.StageIndex = 30;	
				} else if(si.playType == PlayType.PetParty) {
					si.StageIndex = 31;
				}
				
				// The requested indices are passed here, not the E and S read from the sheet, so
				// the score limits follow the caller's stage even if the sheet's own indices
				// differ.
				CVScore.SetScoreLimits(MissionLevel, EpisodeIndex, StageIndex, ref si.ScoreLimit0, ref si.ScoreLimit1,
				                       ref si.ScoreLimit2, ref si.ScoreLimit3);

				// A missing key reads as null, and Convert turns null into 0 (or 0.0 for the
				// floats). Absent entries therefore read as zero instead of failing.
				si.MapIndex 				= Convert.ToInt32(  nData["MT"] );
				si.dayTime                  = (DayTime)Convert.ToInt32( nData["DT"] );
				si.weather                  = (Weather)Convert.ToInt32( nData["WT"] );
				si.WeatherRate              = (float)Convert.ToDouble( nData["WR"]);
				si.MinWeatherEffectTime     = (float)Convert.ToDouble( nData["MWE"]);
				si.MaxWeatherEffectTime     = (float)Convert.ToDouble( nData["XWE"]);
				si.weatherValue             = (float)Convert.ToDouble( nData["WV"]);
				
				si.ScreenRate 				= (float)Convert.ToDouble(  nData["SR"] );
				si.SpeedRate 				= (float)Convert.ToDouble(  nData["SPR"] );
				si.StartTime 				= (float)Convert.ToDouble(  nData["ST"] );
				si.FinishTime 				= (float)Convert.ToDouble(  nData["FT"] );
				
				si.Seed 					= Convert.ToInt32(  nData["SD"] );
				
				// PD must be present: a null option table makes the next line throw, and the outer
				// catch then returns si with only the fields set above.
				Hashtable nPlayOption 		= (Hashtable)  nData["PD"];
				si.playType 				= (PlayType)Convert.ToInt32(  nPlayOption["PT"] );
				si.earthPosition 			= (EarthPosition)Convert.ToInt32(  nPlayOption["EP"] );
				si.OceanHero_EarthMovingSpeed 	= (float)Convert.ToDouble(  nPlayOption["MS"] );
				si.OceanHero_EarthEndPos 	= (float)Convert.ToDouble(  nPlayOption["OEP"] );
				
				// These three, like SafeReturn_EndCount, keep their long names even in the compact
				// sheet, so a compact sheet must use those exact keys.
				si.SafeReturn_MovingSpeed 	= (float)Convert.ToDouble(  nPlayOption["SafeReturn_MovingSpeed"] );
				si.SafeReturn_Health 		= (float)Convert.ToDouble(  nPlayOption["SafeReturn_Health"] );
				si.SafeReturn_IntervalTimeOfSpawn = (float)Convert.ToDouble(  nPlayOption["SafeReturn_IntervalTimeOfSpawn"] );
				si.SafeReturn_Count 		= Convert.ToInt32(  nPlayOption["SC"] );
				
				si.SafeReturn_EndCount = Convert.ToInt32(  nPlayOption["SafeReturn_EndCount"] );
				si.LimitedChance_Count 		= Convert.ToInt32(  nPlayOption["LC"] );
				si.WaveLevel 				= Convert.ToInt32(  nPlayOption["WL"] );
				si.PetCount 				= Convert.ToInt32(  nPlayOption["PC"] );
				
				ArrayList nGroup= new ArrayList();
				if(nGroup != null)	nGroup.Clear();
				
				// This uses the same marking as the long-key branch: -1 until a wave is seen, then
				// the stage's table level. Only the list keys differ, for example AP for apples.
				si.Level_Apple 					= -1;
				si.Level_AppleHard				= -1;
				si.Level_Pear 					= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["AP"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						
						WaveOfAppleWatermelon wave = NormalWaveData.LoadWaveOfApple( data, isExternalSheet);
						int wLevel = wave.Level;
						// RandomSpawn above 0 sends the wave to Level_Pear whatever its class.
						// Otherwise class 0 and class 1 feed the apple and hard-apple marks.
						if( wave.RandomSpawn <= 0) {
							switch(wave.enemyClass) {
							case 0:
								if(wLevel > si.Level_Apple)	si.Level_Apple = wLevel;
								break;
							case 1:
								if(wLevel > si.Level_AppleHard)	si.Level_AppleHard = wLevel;
								break;
							}
						} else {
							if(wLevel > si.Level_Pear)	si.Level_Pear = wLevel;
						}
					} 
				}
				// Example: a stage whose AP list holds only waves of class 1 leaves Level_Apple at
				// -1 and gives Level_AppleHard the table level.
				if(si.Level_Apple >= 0)
					si.Level_Apple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_AppleHard >= 0)
					si.Level_AppleHard = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_Pear >= 0)
					si.Level_Pear = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				si.Level_Orange 				= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["OR"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfOrange( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_Orange)	si.Level_Orange = wLevel;
					} 
				}
				if(si.Level_Orange >= 0)
					si.Level_Orange = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				si.Level_Strawberry				= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["SB"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfStrawberry( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_Strawberry)	si.Level_Strawberry = wLevel;
					} 
				}
				if(si.Level_Strawberry >= 0)
					si.Level_Strawberry = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				si.Level_Pineapple 				= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["PA"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfPineapple( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_Pineapple)	si.Level_Pineapple = wLevel;
					} 
				}
				if(si.Level_Pineapple >= 0)
					si.Level_Pineapple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				si.Level_Watermelon 			= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["WM"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfWatermelon( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_Watermelon)	si.Level_Watermelon = wLevel;
					} 
				}
				if(si.Level_Watermelon >= 0)
					si.Level_Watermelon = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				si.Level_Grape 					= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["GP"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						WaveOfGrape wave = NormalWaveData.LoadWaveOfGrape( data, isExternalSheet);
						int wLevel = wave.Level;
						GrapeType wType = wave.grapeType;
						
						if(wLevel > si.Level_Grape)		si.Level_Grape = wLevel;
						// As above, one grapeType entry is added per grape wave. The list is not
						// cleared first, so it also keeps whatever StageInfo starts with.
						si.grapeType.Add( wType);
					} 
				}
				if(si.Level_Grape >= 0)
					si.Level_Grape = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				si.Level_DragonFruit 			= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["DF"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfDragonFruit( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_DragonFruit)	si.Level_DragonFruit = wLevel;
					} 
				}
				if(si.Level_DragonFruit >= 0)
					si.Level_DragonFruit = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				si.Level_Banana 				= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["BN"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfBanana( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_Banana)	si.Level_Banana = wLevel;
					} 
				}
				if(si.Level_Banana >= 0)
					si.Level_Banana = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				si.Level_Kiwano 				= -1;
				if(nGroup != null)	nGroup.Clear();
				nGroup = (ArrayList)nData["KN"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						int wLevel = NormalWaveData.LoadWaveOfKiwano( data, isExternalSheet).Level;
						
						if(wLevel > si.Level_Kiwano)	si.Level_Kiwano = wLevel;
					} 
				}
				if(si.Level_Kiwano >= 0)
					si.Level_Kiwano = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				if(nGroup != null)	nGroup.Clear();
				// OO is the compact key for the one-by-one list. As above, it can only raise the
				// Apple, Watermelon and Pear marks.
				nGroup = (ArrayList)nData["OO"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						
						WaveOfOnebyOne wave = NormalWaveData.LoadWaveOfOnebyOne( data, isExternalSheet);
						int wLevel = wave.Level;
						
						switch(wave.enemyType) {
						case EnemiesType.Apple:
							if(wLevel > si.Level_Apple)	si.Level_Apple = wLevel;
						break;
						case EnemiesType.Watermelon:
							if(wLevel > si.Level_Watermelon)	si.Level_Watermelon = wLevel;
						break;
						case EnemiesType.Pear:
							if(wLevel > si.Level_Pear)	si.Level_Pear = wLevel;
						break;
						}
					} 
				}
				if(si.Level_Apple >= 0)
					si.Level_Apple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_Watermelon >= 0)
					si.Level_Watermelon = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_Pear >= 0)
					si.Level_Pear = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				if(nGroup != null)	nGroup.Clear();
				//set of horizontals
				nGroup = (ArrayList)nData["HT"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						
						SetOfHorizontals wave = NormalWaveData.LoadSetOfHorizontal( data, isExternalSheet);
						// Each wave in a set is checked separately, so one set can raise several
						// marks at once.
						for(int j = 0; j < wave.waves.Length; j++) {
							int wLevel = wave.waves[j].Level;
							
							switch(wave.waves[j].enemyType) {
							case EnemiesType.Apple:
								if(wLevel > si.Level_Apple)	si.Level_Apple = wLevel;
								break;
							case EnemiesType.Strawberry:
								if(wLevel > si.Level_Strawberry)	si.Level_Strawberry = wLevel;
								break;
							case EnemiesType.Watermelon:
								if(wLevel > si.Level_Watermelon)	si.Level_Watermelon = wLevel;
								break;
							}
						}
					} 
				}
				if(si.Level_Apple >= 0)
					si.Level_Apple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_Strawberry >= 0)
					si.Level_Strawberry = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_Watermelon >= 0)
					si.Level_Watermelon = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				
				si.Level_DropShipApple 			= -1;
				si.Level_DropShipOrange 		= -1;
				si.Level_DropShipStrawberry 	= -1;
				si.Level_DropShipPineapple 		= -1;
				si.Level_DropShipWatermelon 	= -1;
				if(nGroup != null)	nGroup.Clear();
				// DS holds the drop-ship waves, and each wave's enemyType picks which of the five
				// marks it can raise.
				nGroup = (ArrayList)nData["DS"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						
						WaveOfDropShip wave = NormalWaveData.LoadWaveOfDropShip( data, isExternalSheet);
						int wLevel = wave.Level;
						
						switch(wave.enemyType) {
						case EnemiesType.DropShipApple:
							if(wLevel > si.Level_DropShipApple)	si.Level_DropShipApple = wLevel;
						break;
						case EnemiesType.DropShipOrange:
							if(wLevel > si.Level_DropShipOrange)	si.Level_DropShipOrange = wLevel;
						break;
						case EnemiesType.DropShipStrawberry:
							if(wLevel > si.Level_DropShipStrawberry)	si.Level_DropShipStrawberry = wLevel;
						break;
						case EnemiesType.DropShipPineapple:
							if(wLevel > si.Level_DropShipPineapple)	si.Level_DropShipPineapple = wLevel;
						break;
						case EnemiesType.DropShipWatermelon:
							if(wLevel > si.Level_DropShipWatermelon)	si.Level_DropShipWatermelon = wLevel;
						break;
						}
					} 
				}
				if(si.Level_DropShipApple >= 0)
					si.Level_DropShipApple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_DropShipOrange >= 0)
					si.Level_DropShipOrange = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_DropShipStrawberry >= 0)
					si.Level_DropShipStrawberry = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_DropShipPineapple >= 0)
					si.Level_DropShipPineapple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_DropShipWatermelon >= 0)
					si.Level_DropShipWatermelon = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				
				si.Level_BossApple 				= -1;
				si.Level_BossOrange 			= -1;
				si.Level_BossStrawberry 		= -1;
				si.Level_BossPineapple 			= -1;
				si.Level_BossWatermelon 		= -1;
				si.Level_BossAppleHard 			= -1;
				si.Level_BossPear 				= -1;
				si.Level_BossDragonFruit 		= -1;
				si.Level_BossGrape 				= -1;
				if(nGroup != null)	nGroup.Clear();
				// BS holds the boss waves. Boss types not named in the switch are ignored.
				nGroup = (ArrayList)nData["BS"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						
						WaveOfBoss wave = NormalWaveData.LoadWaveOfBoss( data, isExternalSheet);
						int wLevel = wave.Level;
						
						switch(wave.enemyType) {
						case EnemiesType.BossApple:
							if(wLevel > si.Level_BossApple)	si.Level_BossApple = wLevel;
						break;
						case EnemiesType.BossOrange:
							if(wLevel > si.Level_BossOrange)	si.Level_BossOrange = wLevel;
						break;
						case EnemiesType.BossStrawberry:
							if(wLevel > si.Level_BossStrawberry)	si.Level_BossStrawberry = wLevel;
						break;
						case EnemiesType.BossPineapple:
							if(wLevel > si.Level_BossPineapple)	si.Level_BossPineapple = wLevel;
						break;
						case EnemiesType.BossWatermelon:
							if(wLevel > si.Level_BossWatermelon)	si.Level_BossWatermelon = wLevel;
						break;
						case EnemiesType.BossAppleHard:
							if(wLevel > si.Level_BossAppleHard)	si.Level_BossAppleHard = wLevel;
						break;
						case EnemiesType.BossPear:
							if(wLevel > si.Level_BossPear)	si.Level_BossPear = wLevel;
						break;
						case EnemiesType.BossDragonFruit:
							if(wLevel > si.Level_BossDragonFruit)	si.Level_BossDragonFruit = wLevel;
						break;
						case EnemiesType.BossGrape:
							if(wLevel > si.Level_BossGrape)	si.Level_BossGrape = wLevel;
						break;
						}
					} 
				}
				if(si.Level_BossApple >= 0)
					si.Level_BossApple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossOrange >= 0)
					si.Level_BossOrange = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossStrawberry >= 0)
					si.Level_BossStrawberry = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossPineapple >= 0)
					si.Level_BossPineapple = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossWatermelon >= 0)
					si.Level_BossWatermelon = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossAppleHard >= 0)
					si.Level_BossAppleHard = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossPear >= 0)
					si.Level_BossPear = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossDragonFruit >= 0)
					si.Level_BossDragonFruit = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				if(si.Level_BossGrape >= 0)
					si.Level_BossGrape = CVEnemiesLevel.GetLevelOfEnemies(MissionLevel, EpisodeIndex, StageIndex);
				
				
				si.missions.Clear();
				if(nGroup != null)	nGroup.Clear();
				// HM is the same key in both sheet forms.
				nGroup = (ArrayList)nData["HM"];
				if(nGroup != null && nGroup.Count > 0) {
					for(int i = 0; i < nGroup.Count; i++)
					{
						Hashtable data = (Hashtable)nGroup[i];
						HiddenMission mData = NormalWaveData.LoadHiddenMission( data, isExternalSheet);
						
						si.missions.Add(mData);
					}
				}
			}
		} catch {}
		
		// Any exception in the parse lands in the empty catch above, so callers always receive an
		// object and cannot tell a partial parse from a full one.
		return si;
	}
	
	/// <summary>
	/// Gets StageRecord in Stage.
	/// </summary>
	/// <param name="MissionLevel">Mission level.</param>
	/// <param name="EpisodeIndex">Episode index.</param>
	/// <param name="StageIndex">Stage index.</param>
	public static StageRecord GetStageRecord( int MissionLevel, int EpisodeIndex, int StageIndex)
	{
		// When a record is cached, the object itself is returned, so changes made by the caller
		// alter the cache at once. They reach PlayerPrefs only through SetStageRecord or Save.
		StageRecord record = null;
		
		// An empty cache triggers a load from PlayerPrefs. If nothing is stored, the cache stays
		// empty and the load is tried again on the next call.
		if(dicStageRecords.Count == 0)	GetDictionaryStageRecords();
		
		// Keys join the three indices with underscores; for example, mission 1, episode 2, stage 3
		// gives "1_2_3". Every member that touches the cache builds the key the same way.
		string key = string.Format("{0}_{1}_{2}", MissionLevel, EpisodeIndex, StageIndex);
		if(dicStageRecords.ContainsKey(key))
		{
			dicStageRecords.TryGetValue(key, out record);
		}
		else
		{
			// An unknown stage yields a fresh record with empty scores and zero levels that is not
			// added to the cache. It is kept only if the caller passes it to SetStageRecord.
			record = new StageRecord();
			record.MissionLevel = MissionLevel;
			record.EpisodeIndex = EpisodeIndex;
			record.StageIndex = StageIndex;
			record.listScores.Clear();
			record.ClearHiddenMission = 0;
			record.ScoreLevel = 0;
		}
		
		return record;
	}
	
	/// <summary>
	/// Gets the star score level.
	/// </summary>
	/// <returns>The star score level.</returns>
	/// <param name="MissionLevel">Mission level.</param>
	/// <param name="EpisodeIndex">Episode index.</param>
	/// <param name="StageIndex">Stage index.</param>
	public static int GetStarScoreLevel( int MissionLevel, int EpisodeIndex, int StageIndex)
	{
		// A stage with no cached record returns 0.
		int rtn = 0;
		if(dicStageRecords.Count == 0)	GetDictionaryStageRecords();
		
		string key = string.Format("{0}_{1}_{2}", MissionLevel, EpisodeIndex, StageIndex);
		if(dicStageRecords.ContainsKey(key))
		{
			StageRecord stgRecord = null;
			dicStageRecords.TryGetValue(key, out stgRecord);
			rtn = stgRecord.ScoreLevel;
		}
		
		return rtn;
	}
	
	/// <summary>
	/// Gets All Stage Record.
	/// </summary>
	/// <value>All Stage record.</value>
	public static int AllStageRecord { 
		get {
			// Sums each record's best score over the records already in memory. It does not load
			// from PlayerPrefs, so before any loading call it returns 0.
			int rtn = 0;
			foreach(KeyValuePair<string, StageRecord> st in dicStageRecords)
			{
				rtn += st.Value.GetBestScore();
			}
			
			return rtn;
		}
	}
	
	/// <summary>
	/// Gets the sum of star levels of all stages.
	/// </summary>
	/// <value>All Stage star record.</value>
	public static int AllStageStarRecord { 
		get {
			// Adds up ScoreLevel over the cached records; for example, star levels 3, 2 and 1 give
			// 6. Like the sum above, it reads memory only.
			int rtn = 0;
			foreach(KeyValuePair<string, StageRecord> st in dicStageRecords)
			{
				rtn += st.Value.ScoreLevel;
			}
			
			return rtn;
		}
	}
	
	/// <summary>
	/// Gets the cleared Stage count.
	/// </summary>
	/// <value>The cleared Stage count.</value>
	public static int ClearedStageCount {
		get {
			int rtn = 0;
			foreach(KeyValuePair<string, StageRecord> st in dicStageRecords)
			{
				// A stage counts as cleared once its WinCount is above 0, whatever its score
				// level.
				if(st.Value.WinCount > 0)	rtn += 1;
			}
			
			return rtn;
		}
	}
	
	/// <summary>
	/// Sets the stage record to memory and saves it.
	/// </summary>
	/// <param name="stageRecord">Stage record.</param>
	public static void SetStageRecord( StageRecord stageRecord)
	{
		// Loading first keeps Save from replacing the whole stored set with only this record when
		// nothing has been read yet.
		if(dicStageRecords.Count == 0)	GetDictionaryStageRecords();
		
		string key = string.Format("{0}_{1}_{2}", stageRecord.MissionLevel, stageRecord.EpisodeIndex, stageRecord.StageIndex);
		if(dicStageRecords.ContainsKey(key))
		{	
			// An existing key is replaced by the new object as a whole; fields are not merged.
			dicStageRecords[key] = stageRecord;
		}
		else
		{
			dicStageRecords.Add(key, stageRecord);
		}
		
		// Every call rewrites the full set of records to PlayerPrefs, not only the changed one.
		Save();
	}
	
	/// <summary>
	/// Gets the dictionary Stage records from player prefs.
	/// </summary>
	public static void GetDictionaryStageRecords()
	{
		// The stored string is decrypted before JSON parsing. An empty result leaves the cache as
		// it was.
		string existing = PlayerPrefs.GetString("StageRecords", string.Empty);
		string data = Encryptor.GetDecryptString(existing, false);
		if( !string.IsNullOrEmpty(data) )
		{
			Hashtable htData= JSON.JsonDecode( data ) as Hashtable;
			if(htData != null)
			{			
				// The cache is cleared only after the data has parsed to a table, so unreadable
				// data keeps whatever is already in memory.
				dicStageRecords.Clear();
				
				// Each entry uses the short keys written by Save: ML, EI, SI, SL, CHM, PC, WC,
				// Gold, GR and Scores. Renaming a key on one side alone loses that value on
				// reload.
				ArrayList list = (ArrayList)htData["StageRecords"];
				if(list != null)
				{			
					for(int i = 0; i < list.Count; i++)
					{
						Hashtable dataItem = (Hashtable)list[i];
						// Null entries in the list are skipped. A field missing from an entry
						// reads as 0 through Convert.
						if(dataItem != null)
						{
							StageRecord record = new StageRecord();
							record.MissionLevel = Convert.ToInt32(dataItem["ML"]);
							record.EpisodeIndex = Convert.ToInt32(dataItem["EI"]);
							record.StageIndex = Convert.ToInt32(dataItem["SI"]);
							record.ScoreLevel = Convert.ToInt32(dataItem["SL"]);
							record.ClearHiddenMission = Convert.ToInt32(dataItem["CHM"]);
							record.PlayCount = Convert.ToInt32(dataItem["PC"]);
							record.WinCount = Convert.ToInt32(dataItem["WC"]);
							// Gold is read as an unsigned 32-bit value, so Convert throws on a
							// negative number. Nothing here catches that exception.
							record.Gold = Convert.ToUInt32(dataItem["Gold"]);
							record.GetReward = Convert.ToInt32(dataItem["GR"]);
							
							ArrayList scores = (ArrayList)dataItem["Scores"];
							if(scores != null)
							{
								// Each score is converted through its text form and appended, so
								// listScores keeps the stored order and count.
								for(int k = 0; k < scores.Count; k++)
									record.listScores.Add( Convert.ToInt32(scores[k].ToString()) );
							}
							
							string key = string.Format("{0}_{1}_{2}", record.MissionLevel, record.EpisodeIndex, record.StageIndex);
							
							// Dictionary.Add throws on a repeated key. Two entries with the same
							// three indices therefore stop the load with an exception, leaving the
							// entries read so far in the cache.
							dicStageRecords.Add(key, record);
						}
						
					}
				}				
			}
		}
	}
	
	/// <summary>
	/// Save this instance.
	/// </summary>
	public static void Save()
	{
		// With an empty cache nothing is written and the previous PlayerPrefs value stays. For
		// example, after the last cached record is removed, the stored records remain.
		if(dicStageRecords.Count > 0)
		{
			Hashtable htData = new Hashtable();
			
			ArrayList records = new ArrayList();
			
			foreach(KeyValuePair<string, StageRecord> kvp in dicStageRecords)
			{
				StageRecord record = kvp.Value;
				
				Hashtable htRecord = new Hashtable();
				// These keys must match the ones GetDictionaryStageRecords reads, or the values
				// will not survive a reload.
				htRecord["ML"] = record.MissionLevel;
				htRecord["EI"] = record.EpisodeIndex;
				htRecord["SI"] = record.StageIndex;
				htRecord["SL"] = record.ScoreLevel;
				htRecord["CHM"] = record.ClearHiddenMission;
				htRecord["PC"] = record.PlayCount;
				htRecord["WC"] = record.WinCount;
				htRecord["Gold"] = record.Gold;
				htRecord["GR"] = record.GetReward;
				
				// Scores are copied into a plain ArrayList so the JSON encoder writes them as an
				// array.
				ArrayList tScores = new ArrayList();
				for(int i = 0; i < record.listScores.Count; i++)
					tScores.Add(record.listScores[i]);
				htRecord["Scores"] = tScores;
				
				records.Add(htRecord);
			}
			
			htData["StageRecords"] = records;
			
			string strData = JSON.JsonEncode(htData);
			// The string is encrypted with the same false flag that the loader passes to
			// GetDecryptString.
			string encData = Encryptor.GetEncryptString(strData, false);

			// PlayerPrefs.SetString sets the value, but PlayerPrefs.Save is not called here, so
			// Unity writes it to disk on its own schedule.
			PlayerPrefs.SetString("StageRecords", encData);
		}
	}
	
	/// <summary>
	/// Removes the stage record.
	/// </summary>
	/// <param name="MissionLevel">Mission level.</param>
	/// <param name="EpisodeIndex">Episode index.</param>
	/// <param name="StageIndex">Stage index.</param>
	public static void RemoveStageRecord( int MissionLevel, int EpisodeIndex, int StageIndex)
	{
		// Only the in-memory cache changes, and it is not loaded first. The stored data is updated
		// by the next Save.
		string key = string.Format("{0}_{1}_{2}", MissionLevel, EpisodeIndex, StageIndex);
		if(dicStageRecords.ContainsKey(key))
			dicStageRecords.Remove(key);
	}
	
	/// <summary>
	/// Removes all stage records.
	/// </summary>
	public static void RemoveAllStageRecords()
	{
		// Clears the stored string and the in-memory cache.
		PlayerPrefs.SetString("StageRecords", string.Empty);
		// Once the cache is empty, the next lookup that loads lazily tries a reload from the
		// stored string.
		dicStageRecords.Clear();
	}
}
