/*
 * Holds one stage's wave setup as a Unity component, with only public fields and no behaviour of
 * its own. Stage identity, time of day, weather, speed, ship life, time window, seed and screen
 * scale sit beside one standalone instance of each wave kind and a list for each kind. Wave cut
 * lines and hidden missions get lists only. Every reference field is built inline, so a new
 * instance starts with non-null objects and empty lists.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class NormalWaveData : MonoBehaviour
{
    public MissionLevel missionLevel;
    public int EpisodeIndex;

    public int StageIndex;
    public int MapIndex;
    public DayTime dayTime;
    public Weather weather;
    public float WeatherRate;
    public float MinWeatherEffectTime;
    public float MaxWeatherEffectTime;
    public float SpeedRate;
    public int ShipLife;
    public float StartTime;
    public float FinishTime;
    /// <summary>
    /// Created inline so a new component already has options data rather than a null reference.
    /// </summary>
    public PlayOptionData playoptionData = new PlayOptionData();
    /// <summary>
    /// Defaults to 0.5, and ScreenRate to 1.0; the other numeric fields start at zero as C#
    /// defaults.
    /// </summary>
    public float weatherValue = 0.5f;

    public int Seed;
    public float ScreenRate = 1.0f;


    //Wave Kinds
    public WaveOfAppleWatermelon editwaveApple = new WaveOfAppleWatermelon();
    public WaveOfOrange editwaveOrange = new WaveOfOrange();
    public WaveOfPineapple editwavePineapple = new WaveOfPineapple();
    public WaveOfStrawberry editwaveStrawberry = new WaveOfStrawberry();
    /// <summary>
    /// Shares the WaveOfAppleWatermelon type with editwaveApple but is a separate instance, so
    /// changing one leaves the other untouched.
    /// </summary>
    public WaveOfAppleWatermelon editwaveWatermelon = new WaveOfAppleWatermelon();
    public WaveOfGrape editwaveGrape = new WaveOfGrape();
    public WaveOfDragonFruit editwaveDragonFruit = new WaveOfDragonFruit();
    public WaveOfPeach editwavePeach = new WaveOfPeach();
    public WaveOfBanana editwaveBanana = new WaveOfBanana();
    public WaveOfKiwano editwaveKiwano = new WaveOfKiwano();
    public WaveOfOnebyOne editwaveOnebyOne = new WaveOfOnebyOne();
    public SetOfHorizontals editwaveHorizontal = new SetOfHorizontals();
    public WaveOfDropShip editwaveDropShip = new WaveOfDropShip();
    public WaveOfBoss editwaveBoss = new WaveOfBoss();
    public WaveOfStarFruit editwaveStarFruit = new WaveOfStarFruit();
    public WaveOfShip editwaveShip = new WaveOfShip();
    public WaveOfShield editwaveShield = new WaveOfShield();
    /// <summary>
    /// Each list's element type matches the standalone field of the same kind above.
    /// </summary>
    public List<WaveOfAppleWatermelon> listApple = new List<WaveOfAppleWatermelon>();
    public List<WaveOfOrange> listOrange = new List<WaveOfOrange>();
    public List<WaveOfPineapple> listPineapple = new List<WaveOfPineapple>();
    public List<WaveOfStrawberry> listStrawberry = new List<WaveOfStrawberry>();
    /// <summary>
    /// Holds the same element type as listApple, so only the list an entry sits in tells the two
    /// kinds apart.
    /// </summary>
    public List<WaveOfAppleWatermelon> listWatermelon = new List<WaveOfAppleWatermelon>();
    public List<WaveOfGrape> listGrape = new List<WaveOfGrape>();
    public List<WaveOfDragonFruit> listDragonFruit = new List<WaveOfDragonFruit>();
    public List<WaveOfPeach> listPeach = new List<WaveOfPeach>();
    public List<WaveOfBanana> listBanana = new List<WaveOfBanana>();
    public List<WaveOfKiwano> listKiwano = new List<WaveOfKiwano>();
    public List<WaveOfOnebyOne> listOnebyOne = new List<WaveOfOnebyOne>();
    public List<SetOfHorizontals> listHorizontal = new List<SetOfHorizontals>();
    public List<WaveOfDropShip> listDropShip = new List<WaveOfDropShip>();
    public List<WaveOfBoss> listBoss = new List<WaveOfBoss>();
    public List<WaveOfStarFruit> listStarFruit = new List<WaveOfStarFruit>();
    public List<WaveOfShip> listShip = new List<WaveOfShip>();
    public List<WaveOfShield> listShield = new List<WaveOfShield>();
    /// <summary>
    /// Unlike the wave kinds, cut lines and hidden missions have no standalone instance, only these
    /// lists.
    /// </summary>
    public List<WaveCutLine> listWaveCutLine = new List<WaveCutLine>();
    public List<HiddenMission> listHiddenMission = new List<HiddenMission>();
}
