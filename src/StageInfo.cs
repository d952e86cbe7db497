/*
 * Holds one stage's settings as plain public fields with no behaviour of its own; StageRecord
 * reads the ScoreLimit fields to grade a clear and the missions list to check hidden missions.
 */
using System.Collections.Generic;

/// <summary>
/// What a stage's sheet tells about it (StageManager.GetStageInfo): its place, score limits, map, weather,
/// play options and the level of each kind of enemy it holds (-1: none).
/// </summary>
public class StageInfo
{
	public int EpisodeIndex;
	public float FinishTime;
	public int GetExp;
	/// <summary>
	/// Each Level_ field starts at -1, so a kind of enemy the sheet leaves out stays marked as
	/// absent.
	/// </summary>
	public int Level_Apple = -1;
	public int Level_AppleHard = -1;
	public int Level_Banana = -1;
	public int Level_BossApple = -1;
	public int Level_BossAppleHard = -1;
	public int Level_BossDragonFruit = -1;
	public int Level_BossGrape = -1;
	public int Level_BossOrange = -1;
	public int Level_BossPear = -1;
	public int Level_BossPineapple = -1;
	public int Level_BossStrawberry = -1;
	public int Level_BossWatermelon = -1;
	public int Level_DragonFruit = -1;
	public int Level_DropShipApple = -1;
	public int Level_DropShipOrange = -1;
	public int Level_DropShipPineapple = -1;
	public int Level_DropShipStrawberry = -1;
	public int Level_DropShipWatermelon = -1;
	public int Level_Grape = -1;
	public int Level_Kiwano = -1;
	public int Level_Orange = -1;
	public int Level_Peach = -1;
	public int Level_Pear = -1;
	public int Level_Pineapple = -1;
	public int Level_Strawberry = -1;
	public int Level_Watermelon = -1;
	public int LimitedChance_Count;
	public bool LockPet;
	public int MapIndex;
	public float MaxWeatherEffectTime;
	public float MinWeatherEffectTime;
	public int NeedCoin;
	public float OceanHero_EarthEndPos;
	public float OceanHero_EarthMovingSpeed;
	public int PetCount;
	public int SafeReturn_Count;
	public int SafeReturn_EndCount;
	public float SafeReturn_Health;
	public float SafeReturn_IntervalTimeOfSpawn;
	public float SafeReturn_MovingSpeed;
	/// <summary>
	/// StageRecord.GetScoreLevel checks these from ScoreLimit3 down, so a score of 900 with limits
	/// of 500, 800 and 1000 for levels 1 to 3 earns level 2.
	/// </summary>
	public int ScoreLimit0;
	public int ScoreLimit1;
	public int ScoreLimit2;
	public int ScoreLimit3;
	public float ScreenRate;
	public int Seed;
	public float SpeedRate;
	public int StageIndex;
	public float StartTime;
	public int WaveLevel;
	public float WeatherRate;
	public DayTime dayTime;
	public EarthPosition earthPosition;
	/// <summary>
	/// Both lists start empty rather than null; StageRecord treats an empty missions list as a
	/// stage whose hidden mission can never be marked cleared.
	/// </summary>
	public List<GrapeType> grapeType = new List<GrapeType>();
	public List<HiddenMission> missions = new List<HiddenMission>();
	public PlayType playType;
	public Weather weather;
	public float weatherValue;
}
