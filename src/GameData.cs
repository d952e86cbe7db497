/*
 * Holds the player's whole game state as static fields and helpers: SATIs, pets, blueprints, gacha
 * probabilities, items, user info, furniture, tutorial flags and compulsion rewards. LoadGameData
 * resets everything, decrypts and JSON-decodes a save string and fills the fields, accepting a
 * short or a long key for most values. GetSaveData builds the same table with short keys and
 * encrypts it, and SaveGameData stores the result under the PlayerPrefs key "GameData".
 * Selections, ally state, share date and invite list live in PlayerPrefs and are copied into and
 * out of the save table. Damage, difficulty and bonus getters combine the selected slots with CV
 * tables, and day and timer checks use GetCurrentServerTime, which is the local clock until
 * SetServerTime is called.
 */
using UnityEngine;
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using Procurios.Public;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, but every member shown is static. The state is therefore shared by
/// the whole process and outlives scene loads. ResetGameData puts it back to empty defaults.
/// </summary>
public class GameData : MonoBehaviour
{
    /// <summary>Scene indexes that the files load: a play is entered through the loading scene (4), which
    /// reads NextSceneFlag 0 and then loads the play itself (3).</summary>
    public enum SceneType { GamePlayScene = 4, GameIntroScene = 5, StageMapScene = 6 }
    /// <summary>
    /// Four episodes numbered 0 to 3 by enum order. GetDifficultyLevel treats any episode above 3
    /// as the last stage of episode 3.
    /// </summary>
    public enum EpisodeType { Episode_1, Episode_2, Episode_3, Episode_4 }

    /// <summary>
    /// Tutorial progress, one int per step, saved under the "Tutorial" table with short keys.
    /// </summary>
    public static Tutorial tutorial = new Tutorial();
    /// <summary>
    /// Owned SATIs in load or creation order. Lookups match on Type rather than on list position,
    /// and the first match wins.
    /// </summary>
    public static List<SATI> satis = new List<SATI>();
    /// <summary>
    /// Owned pets. The slot keys "Selected_Pet0" and "Selected_Pet1" store positions in this list,
    /// so removing or reordering pets changes which pet each slot points at.
    /// </summary>
    public static List<Pet> pets = new List<Pet>();
    /// <summary>
    /// After InitData or a load that contains "BluePrint", this holds an entry for each SATI type 1
    /// to 6. GetBluePrintCurrentCount scans it by SATIType.
    /// </summary>
    public static List<Blueprint> blueprint = new List<Blueprint>();
    /// <summary>
    /// InitData fills this with entries for grades 0, 1 and 2. A load instead takes whatever list
    /// the save holds.
    /// </summary>
    public static List<PetGachaProbability> GachaProb = new List<PetGachaProbability>();
    public static Items items = new Items();
    public static UserInfo userinfo = new UserInfo();
    /// <summary>
    /// Each entry pairs a Number, which AvailableCatIndex compares with the CV.furniture value,
    /// with an Index inside that category.
    /// </summary>
    public static List<FURNITURE> furniture = new List<FURNITURE>();
    
    /// <summary>
    /// Nine int slots, R0 to R8, written and read without any transformation.
    /// </summary>
    public static CompulsionReward compulsionReward = new CompulsionReward();
    
    /// <summary>
    /// LoadGameData sets this to true before decoding, and ResetGameData sets it to false.
    /// SaveGameData writes nothing while it is false, so no save can replace "GameData" before a
    /// load has started.
    /// </summary>
    public static bool OnSuccessLoad
    {
        get; set;
    }
    /// <summary>
    /// Write-only. Convert.ToInt32 of the negated flag stores 0 in "IsFailedStage" for a clear and
    /// 1 for a failure, and IsStageClear reads it back.
    /// </summary>
    public static bool SetStageClearState
    {
        set
        {
            // A missing key and a stored 0 both mean clear, so only a recorded failure has an
            // effect.
            PlayerPrefs.SetInt("IsFailedStage", System.Convert.ToInt32(!value));
        }
    }
    /// <summary>
    /// Reading consumes a failure. A stored value above 0 returns false once and resets the key to
    /// 0, so the next read returns true. Read it once per stage result.
    /// </summary>
    public static bool IsStageClear
    {
        get
        {
            int failedCount = PlayerPrefs.GetInt("IsFailedStage", 0);
            bool result = true;
            if (failedCount > 0)
            {
                result = false;
                // The reset happens inside the getter, so a debug watch or log that evaluates this
                // property also clears the failure.
                PlayerPrefs.SetInt("IsFailedStage", 0);
            }
            return result;
        }
    }

    /// <summary>
    /// Reports whether the second pet slot is open, and opens it as a side effect. While the open
    /// flag is 0, the slot 1 selection is cleared to -1 on every read. At user level 7 or above the
    /// flag becomes 1, the result is true and the game is saved. Example: level 6 with flag 0
    /// returns false and empties slot 1; level 7 with flag 0 returns true, and later reads take the
    /// first branch.
    /// </summary>
    public static bool CheckOpenSlot
    {
        get
        {
            FADebug.Log("Checked slot");
            bool responseValue = false;
            if (userinfo.IsOpenedMiniSATISlot.get() > 0)
            {
                // 미니사티 슬롯2번째 오픈 체크
                responseValue = true;
            }
            else
            {
                // 미니사티 슬롯2번째 오픈이 요구되는 레벨인지 체크, 해당 레벨이면 슬롯2번째 오픈함
                responseValue = false;
                // The clear runs before the level test, so even the read that opens the slot
                // leaves slot 1 empty for the player to fill.
                PlayerPrefs.SetInt("Selected_Pet1", -1);

                if (userinfo.Level.get() >= 7)
                {
                    // Stored as 1 in userinfo. From then on the first branch answers and the level
                    // is no longer checked.
                    userinfo.IsOpenedMiniSATISlot.set(1);
                    responseValue = true;
                    // SaveGameData still applies its own checks and can skip the write during the
                    // tutorial or before a load.
                    SaveGameData();
                }
            }
            return responseValue;
        }
    }
    /// <summary>
    /// Thin wrapper over the PlayerPrefs key "CuponNoti", default 0. GetSaveData does not copy this
    /// key, so it stays on the device.
    /// </summary>
    public static int CuponNotiOn
    {
        get
        {
            return PlayerPrefs.GetInt("CuponNoti", 0);
        }
        set
        {
            PlayerPrefs.SetInt("CuponNoti", value);
        }
    }
    
    /// <summary>
    /// Damage of the selected SATI: the GetDamage of the first SATI whose Type equals
    /// GetSelectedSATIType, or 0 when none matches. The selected type is recomputed on every pass
    /// of the loop, and each recompute reads PlayerPrefs again.
    /// </summary>
    public static float GetSATIDamage
    {
        get
        {
            float satiDamage = 0;
            for (int i = 0; i < satis.Count; i++)
            {
                SATI sdata = satis[i];
                // GetSelectedSATIType resets the stored selection to 0 when the stored type is not
                // owned, so a stale selection falls back to type 0 here.
                if (GetSelectedSATIType == sdata.Type.get())
                {
                    satiDamage = satis[i].GetDamage();
                    break;
                }
            }
            return satiDamage;
        }
    }
    /// <summary>
    /// Damage of the pet in slot 0, or 0 when the slot is empty. GetSelectedPetIndex has already
    /// checked the index against pets, so the loop only locates that position.
    /// </summary>
    public static float GetPetDamage0
    {
        get
        {
            float petDamage = 0;
            int index = GetSelectedPetIndex(0);
            // -1 means an empty slot or a stored index that no longer fits the list; both give 0
            // damage.
            if (index >= 0)
            {
                for (int i = 0; i < pets.Count; i++)
                {
                    if (index == i)
                    {
                        petDamage = pets[i].GetDamage();
                        break;
                    }
                }
            }
            return petDamage;
        }
    }
    /// <summary>
    /// Same lookup as GetPetDamage0 for slot 1, which stays at -1 while CheckOpenSlot keeps the
    /// second slot closed.
    /// </summary>
    public static float GetPetDamage1
    {
        get
        {
            float petDamage = 0;
            int index = GetSelectedPetIndex(1);
            if (index >= 0)
            {
                for (int i = 0; i < pets.Count; i++)
                {
                    if (index == i)
                    {
                        petDamage = pets[i].GetDamage();
                        break;
                    }
                }
            }
            return petDamage;
        }
    }
    /// <summary>
    /// Team damage: SATI plus both pet slots, raised by the bonus for property-0 pets when one is
    /// equipped, then scaled by CVSATI.SATI_FullPowerBonusDamageRate_First. Example: SATI 10, pets
    /// 4 and 0, and one property-0 pet of class 1 (counted as 2). totalClass is 2, skill level 1,
    /// and Damage = (1 + level-1 rate from CVPet.Rock_Normal_BonusDamageRate) × 14 × the full-power
    /// rate.
    /// </summary>
    public static float GetCurDamage
    {
        get
        {
            // new formula for total damages between sati and pets
            float Damage = GetSATIDamage + GetPetDamage0 + GetPetDamage1;
         
            // Rock pet damage
            int totalClass = GetPetClass(0) + GetPetClass(1);
            float increseDamageRateByRockPet = 0.0f;
            // totalClass is 0 when neither slot holds a property-0 pet. The table lookup is then
            // skipped and the bonus stays 0.
            if(totalClass > 0)
            {
                increseDamageRateByRockPet = GetRockpetIncreaseDamageRate(totalClass);
            }
            // The multiplier is applied only when the looked-up rate is positive; zero leaves the
            // sum unchanged.
            if (0.0f < increseDamageRateByRockPet )
            {
                Damage = (1.0f + increseDamageRateByRockPet ) * Damage;
            }
            
            // The full-power rate applies to every result, with or without pets.
            Damage = Damage * CVSATI.SATI_FullPowerBonusDamageRate_First;

            return Damage;
        }
    }
    
    /// <summary>
    /// Share of gold that the equipped gold pets (CVPet.GoldProperty) add to a play's harvest: their
    /// classes are summed as GetPetsPlayAbilities groups the team, and the skill level of the sum picks
    /// the rate, as the rock pets' sum picks their damage bonus. 0 without a gold pet.
    /// </summary>
    public static float GetPetsBonusGoldRate
    {
        get
        {
            int index0 = GetSelectedPetIndex(0);
            int index1 = GetSelectedPetIndex(1);
            // An empty slot passes null, and GetPetsPlayAbilities skips null pets, so a team of
            // one pet yields one group.
            List<PetPlayAbilities> abilities = GetPetsPlayAbilities(index0 >= 0 ? pets[index0] : null, index1 >= 0 ? pets[index1] : null);
            // GetPetsPlayAbilities merges pets of the same property, so at most one entry carries
            // the gold property and the first match is the answer.
            for (int i = 0; i < abilities.Count; i++)
            {
                if (abilities[i].Properties == CVPet.GoldProperty)
                    return FrequencyFunction.GetValueInArray(abilities[i].GetSkillLevel(), CVPet.Gold_Normal_BonusGoldRate);
            }
            return 0f;
        }
    }

    /// <summary>
    /// What one slot adds to the property-0 total: class + 1 when the selected pet's property is 0,
    /// otherwise 0. Example: a property-0 pet of class 3 adds 4, and an empty slot or a pet of
    /// another property adds 0.
    /// </summary>
    private static int GetPetClass(int slotIndex)
    {
        int durabilityClass = 0;
        int index = GetSelectedPetIndex(slotIndex);
        if (index >= 0)
        {
            for (int i = 0; i < pets.Count; i++)
            {
                if (index == i)
                {
                    if(0 == pets[i].GetProperties())
                    {
                        // The +1 makes a class-0 pet count as 1, so any property-0 pet moves
                        // totalClass above 0 and turns the bonus on.
                        durabilityClass += pets[i].GetClass() + 1;
                    }
                    break;
                }
            }
        }
        return durabilityClass;
    }
    
    /// <summary>
    /// Maps the summed class to a skill level: 1 gives 0, 2–3 give 1, 4–5 give 2, 6–7 give 3 and 8
    /// gives 4. Any other total, including 0 and anything above 8, falls through the switch and
    /// keeps the starting value 0.
    /// </summary>
    private static int RockPetSkllLevel(int totalClass)
    {
        int skillLevelbyRockPetLevel = 0;
        switch(totalClass)
        {
            case 1: 
                skillLevelbyRockPetLevel = 0;
                break;
            case 2: 
            case 3: 
                skillLevelbyRockPetLevel = 1;
                break;
            case 4: 
            case 5: 
                skillLevelbyRockPetLevel = 2;
                break;
            case 6: 
            case 7: 
                skillLevelbyRockPetLevel = 3;
                break;
            case 8: 
                skillLevelbyRockPetLevel = 4;
                break;
        }
        return skillLevelbyRockPetLevel;
    }
    
    /// <summary>
    /// The skill level from RockPetSkllLevel indexes CVPet.Rock_Normal_BonusDamageRate through
    /// FrequencyFunction.GetValueInArray. GetCurDamage adds the resulting rate to 1 and multiplies.
    /// </summary>
    private static float GetRockpetIncreaseDamageRate(int totalClass)
    {
        int skillLevelbyRockPetLevel = RockPetSkllLevel(totalClass);
            
        return FrequencyFunction.GetValueInArray(skillLevelbyRockPetLevel, CVPet.Rock_Normal_BonusDamageRate);
    }
    
    /// <summary>
    /// Grades a stage from 0 to 4 by enemy life divided by current team damage, roughly the hits an
    /// Apple-type enemy of that stage's level would take. The rate is tested in order against
    /// CV.DifficultySection[0] to [3], and the first bound it does not exceed gives the grade.
    /// Example with bounds {2,4,6,8}: life 300 and damage 100 give rate 3, which fails the first
    /// test and passes the second, so the grade is 1. A non-positive rate returns -1.
    /// </summary>
    public static int GetDifficultyLevel(int missonLevel, int episode, int stage)
    {
        int Response = 0;
        
        // Episodes past index 3 use episode 3 stage 29, so every later episode is graded against
        // that last enemy level.
        if (episode > 3)
        {
            episode = 3;
            stage = 29;
        }
            int level = CVEnemiesLevel.GetLevelOfEnemies(missonLevel, episode, stage);
          
            float Life = CVEnemiesAbilities.GetEnemyLife(missonLevel, EnemiesType.Apple, level);
        
            // Float division. With zero damage and positive life the rate is positive infinity,
            // which passes every test and lands in grade 4.
            float rate = Life / GetCurDamage;

            // Zero life gives rate 0 and therefore -1. Zero life divided by zero damage gives NaN,
            // which fails the test and also gives -1.
            if (rate > 0)
            {
                if (rate <= CV.DifficultySection[0])
                {
                    Response = 0;
                }
                else if (rate <= CV.DifficultySection[1])
                {
                    Response = 1;
                }
                else if (rate <= CV.DifficultySection[2])
                {
                    Response = 2;
                }
                else if (rate <= CV.DifficultySection[3])
                {
                    Response = 3;
                }
                else
                {
                    Response = 4;
                }
            }
            else
            {
                Response = -1;
            }

        return Response;
    }

    /// <summary>
    /// True once at least one whole day separates server time from the stored share date. TotalDays
    /// is truncated to int, so 23 hours gives 0 and 25 hours gives 1. Because
    /// LoadLastShareCheckTime returns midnight of the stored date, eligibility returns at the next
    /// server midnight after a share, not 24 hours later.
    /// </summary>
    public static bool IsValidGetShareReward
    {
        get
        {
            bool Response = false;

            // With no stored date the fallback is two days before now, so the cast gives 2 and a
            // first share is eligible.
            if( 0 < ((int) (GetCurrentServerTime - LoadLastShareCheckTime).TotalDays)){
                Response = true;
            }

            return Response;
        }
    }
    
    /// <summary>
    /// Hides the share button in both outcomes. CV.ShareReward gold is paid only when
    /// IsValidGetShareReward holds, and then the current server date is recorded so the next
    /// payment waits for the next server day. With a wallet manager the gold goes through
    /// Mng_Wallet and the display refresh depends on the scene; without one it is added straight to
    /// userinfo.Gold.
    /// </summary>
    public static void GetShareReward(GameObject shareObj)
    {
        if(! IsValidGetShareReward)
        {
            // An ineligible press still hides the object, so the caller gets the same visible
            // result either way.
            shareObj.SetActive(false);
            return ;
        }
        
        // Marks "ShareReward" as 1. Nothing in this class reads this key back.
        PlayerPrefs.SetInt("ShareReward",1);
        shareObj.SetActive(false);

        if (Mng_Wallet.Instance != null)
        {
            // The two trailing arguments are passed as given; their handling is inside Mng_Wallet.
            Mng_Wallet.Instance.GetGold(CV.ShareReward, 0, true);

            // Outside loaded level 3 the wallet refreshes its gold display. In level 3, a
            // Popup_Result found in the scene refreshes itself, and without one the wallet refresh
            // runs instead.
            if (Application.loadedLevel != 3)
            {
                Mng_Wallet.Instance.RenewGold(null);
            }
            else
            {
                Popup_Result popup = FindObjectOfType(typeof(Popup_Result)) as Popup_Result;
                if (popup != null)
                {
                    popup.PurchaseRefresh();
                }
                else
                {
                    Mng_Wallet.Instance.RenewGold(null);
                }
            }
        }
        else
        {
            // The amount goes straight into the in-memory user info. The SaveGameData at the end
            // of SaveCurrentShareCheckTime persists it.
            userinfo.Gold.Add(CV.ShareReward);
        }

        // Records the date only after the reward has been given, so a failure inside the wallet
        // call leaves the share still claimable.
        SaveCurrentShareCheckTime();

    }

    /// <summary>
    /// Reads the JSON object in "_Share" and parses its "S" field as yyyyMMdd. The result is
    /// midnight of that date. A missing key, JSON that is not an object, a missing "S" or an
    /// unparsable date all give server time minus two days, which counts as eligible.
    /// </summary>
    private static DateTime LoadLastShareCheckTime
    {
        get
        {
            DateTime Response;

            try
            {
                string hashData = PlayerPrefs.GetString("_Share", string.Empty);
                Hashtable table = JSON.JsonDecode(hashData) as Hashtable;
                if (table != null)
                {
                    // ParseExact with a null provider uses the current culture, which does not
                    // affect a digits-only pattern such as this one.
                    Response = DateTime.ParseExact(table["S"].ToString(), "yyyyMMdd", null);
                }
                else
                {
                    // JsonDecode of an empty string is expected to give a non-table result here.
                    // Either way the first share then counts as eligible.
                    Response = GetCurrentServerTime.AddDays(-2);
                }
            }
            catch
            {
                Response = GetCurrentServerTime.AddDays(-2);
            }

            return Response;
            
        }
        
    }
    
    /// <summary>
    /// Stores {"S":"yyyyMMdd"} of the current server date in "_Share" and saves the game, so the
    /// date also travels in the save table under "_S".
    /// </summary>
    private static void SaveCurrentShareCheckTime()
    {
        FADebug.Log("SaveCurrentShareCheckTime");
        
        Hashtable table = new Hashtable();
        
        // Only the date is kept. Paired with the midnight parse on load, this makes the share
        // reward reset at each server midnight.
        table["S"] = GetCurrentServerTime.ToString("yyyyMMdd");
        
        string hashData = JSON.JsonEncode(table);
        
        PlayerPrefs.SetString("_Share", hashData);

        FADebug.Log(hashData);

        SaveGameData();
    }

    /// <summary>
    /// Packs the selected SATI type (default 0) and both pet slots (default -1) into
    /// {"Ally":{"SATI","PET0","PET1"}} under "AllyState". It then saves the game, which copies that
    /// string into the save table as "P_S0".
    /// </summary>
    public static void SaveAllyState()
    {
        Hashtable tableList = new Hashtable();
        Hashtable tableAlly = new Hashtable();
        // The values are read straight from PlayerPrefs without the owned-type or range checks
        // that GetSelectedSATIType and GetSelectedPetIndex apply.
        tableAlly["SATI"] = PlayerPrefs.GetInt("Selected_SATI", 0);
        tableAlly["PET0"] = PlayerPrefs.GetInt("Selected_Pet0", -1);
        tableAlly["PET1"] = PlayerPrefs.GetInt("Selected_Pet1", -1);
        tableList["Ally"] = tableAlly;
        string hashData = JSON.JsonEncode(tableList);
        PlayerPrefs.SetString("AllyState", hashData);
        SaveGameData();
    }
    
    /// <summary>
    /// Reverse of SaveAllyState: copies the three selections from "AllyState" back into their own
    /// keys. When "AllyState" is empty, the defaults (SATI 0, both pets -1) are written and saved
    /// back. LoadGameData calls this last, after "AllyState" has been restored from the save.
    /// </summary>
    public static void LoadAllyState()
    {
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("AllyState", string.Empty)))
        {
            string HashData = PlayerPrefs.GetString("AllyState", string.Empty);
            Hashtable TableList = JSON.JsonDecode(HashData) as Hashtable;
            // A decoded table without "Ally" leaves the selection keys as they are.
            if (TableList["Ally"] != null)
            {
                Hashtable TableAlly = TableList["Ally"] as Hashtable;
                // Convert.ToInt32 turns a missing entry into 0, so a missing PET0 or PET1 selects
                // pet index 0 rather than -1. GetSelectedPetIndex then checks it against pets.
                PlayerPrefs.SetInt("Selected_SATI", System.Convert.ToInt32(TableAlly["SATI"]));
                PlayerPrefs.SetInt("Selected_Pet0", System.Convert.ToInt32(TableAlly["PET0"]));
                PlayerPrefs.SetInt("Selected_Pet1", System.Convert.ToInt32(TableAlly["PET1"]));
            }
        }
        else
        {
            // Writes the defaults first, so that the SaveAllyState that follows packs them into a
            // new "AllyState".
            PlayerPrefs.SetInt("Selected_SATI", 0);
            PlayerPrefs.SetInt("Selected_Pet0", -1);
            PlayerPrefs.SetInt("Selected_Pet1", -1);
            GameData.SaveAllyState();
        }
    }

    /// <summary>
    /// Blueprints needed per SATI type: 0 for type 0, 8 for type 1 and 12 for types 2 to 6. Any
    /// other type matches no case and returns the starting 0.
    /// </summary>
    public static int GetBlueprintMaxCount(int satiType)
    {
        if (satiType == 0) return 0; // 100% 사티
        
        int count = 0;
        
        switch (satiType)
        {
            case 1:
                count = 8; // 아보카돌 사티
                break;
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
                count = 12;
                break;
        }
        return count;

    }
    /// <summary>
    /// Adds a SATI of the given type, built with two further zeros, and records it in the
    /// collection book. It then selects it and saves both the ally state and the game. A type
    /// already owned is appended again, and type lookups such as GetSATIDamage stop at the first
    /// match.
    /// </summary>
    public static void CreateSATI(int type)
    {
        satis.Add(new SATI(type, 0, 0));
        BookManager.AddObjectToCollection("SATI", type);
        // Selecting before SaveAllyState means the packed ally state already names the new SATI.
        PlayerPrefs.SetInt("Selected_SATI", type);
        GameData.SaveAllyState();
        GameData.SaveGameData();
    }
       
    /// <summary>
    /// Appends a pet, refreshes the achievement check when its manager exists and counts the pet in
    /// the player record. Outside the tutorial, the first pet ever is put in slot 0, and the ally
    /// state and game are saved. Inside the tutorial nothing is saved here and the new pet's
    /// BonusRate is set to 0.9. Finally slot 0 is checked against the list size.
    /// </summary>
    public static void CreatePet(int type,bool isTutorial)
    {
        pets.Add(new Pet(type));
        if (Mng_GCAchievement.Instance != null)
			Mng_GCAchievement.Instance.CheckAllMiniSATI();
        
        PlayerRecord record = RecordManager.GetRecord();
        // The record is read, changed and written back through RecordManager. Only the pet count
        // changes.
        record.CountGetPet++;
        RecordManager.SetRecord(record);
            
        if (!isTutorial)
        {
            // 슬롯1 비워있으면 새로 생성된 미니사티를 장착시킴
            if (pets.Count <= 1)
            {
                // With pets.Count equal to 1 this stores index 0, the position of the pet just
                // added.
                PlayerPrefs.SetInt("Selected_Pet0", pets.Count - 1);
            }
            SaveAllyState();
            GameData.SaveGameData();
        }
        else
        {
            // Only the newest pet, the one at the end of the list, is changed.
            pets[pets.Count - 1].BonusRate = 0.9f;
        }

        // 기존 장착중인 펫의 인덱스가 펫 리스트의 크기보다 클 경우 배치를 돌려준다.
        if (GetSelectedPetIndex(0) >= pets.Count)
        {
            PlayerPrefs.SetInt("Selected_Pet0", 0);
        }
    }

    /// <summary>
    /// Returns the stored "Selected_SATI" type when an owned SATI has that Type. Otherwise it
    /// rewrites the key to 0 and returns 0, whether or not type 0 is owned. Example: stored 4 with
    /// owned types 0 and 2 gives 0, and the key becomes 0.
    /// </summary>
    public static int GetSelectedSATIType
    {
        get
        {
            int index = PlayerPrefs.GetInt("Selected_SATI", 0);
            bool exist = false;
            for (int i = 0; i < satis.Count; i++)
            {
                if (index == satis[i].Type.get())
                {
                    exist = true;
                    break;
                }
            }
            // The correction is written back, so one read repairs the stored selection for later
            // readers as well.
            if (!exist)
            {
                PlayerPrefs.SetInt("Selected_SATI", 0);
                index = 0;
            }
            return index;
        }
    }
    /// <summary>
    /// Level of the first SATI whose Type equals the selected type, or 0 when none does.
    /// </summary>
    public static int GetSelectedSATILevel
    {
        get
        {
            int level = 0;
            for (int i = 0; i < satis.Count; i++)
            {
                // The selected type is recomputed on every loop pass, as in GetSATIDamage.
                if (GetSelectedSATIType == satis[i].Type.get())
                {
                    level = satis[i].Level.get();
                    break;
                }
            }
            return level;
        }
    }
    /// <summary>
    /// Level of the pet in the slot, or -1 for an empty slot, so callers can tell an empty slot
    /// from a real level-0 pet.
    /// </summary>
    public static int GetSelectedPetLevel(int slot)
    {
        int index = GetSelectedPetIndex(slot);
        int level = -1;
        for (int i = 0; i < pets.Count; i++)
        {
            if (i == index)
            {
                level = pets[i].Level.get();
                break;
            }
        }
        return level;
    }
    /// <summary>
    /// Localized name of the pet in the slot, looked up by its Type. An empty slot gives the
    /// literal "Empty", which is not passed through Localization.
    /// </summary>
    public static string GetSelectedPetName(int slot)
    {
        int index = GetSelectedPetIndex(slot);
        string name = "Empty";
        for (int i = 0; i < pets.Count; i++)
        {
            if (i == index)
            {
                name = SetMiniSATIName(pets[i].Type.get());
                break;
            }
        }
        return name;
    }
    /// <summary>
    /// Reads the slot's key and checks it against pets. An index below 0 or at or past the end is
    /// written back as -1 and returned as -1, so a call on slot 0 or 1 yields either -1 or a valid
    /// position. Example: 3 stored with two pets returns -1 and clears the slot.
    /// </summary>
    public static int GetSelectedPetIndex(int slot)
    {
        string Selected_Pet = string.Empty;
        switch (slot)
        {
            case 0:
                Selected_Pet = "Selected_Pet0";
                break;
            case 1:
                Selected_Pet = "Selected_Pet1";
                break;
        }

        // -1 is the default, so a slot that was never set reads as empty.
        int index = PlayerPrefs.GetInt(Selected_Pet, -1);
        // This check is the only place in the class where pet indexes are checked against the list
        // size. The damage, level and name helpers all rely on it.
        if (index < 0 || index >= pets.Count)
        {
            index = -1;
            PlayerPrefs.SetInt(Selected_Pet, -1);
        }
        return index;
    }

    /// <summary>
    /// Position of the first pet whose Code equals the given string under the ordinal comparison of
    /// string.Equals. Null, empty and unknown codes give -1.
    /// </summary>
    public static int GetMiniSATIIndex(string Code)
    {
        int instanceID = -1;

        if (!string.IsNullOrEmpty(Code))
        {
            for (int i = 0; i < pets.Count; i = i + 1)
            {
                if (string.Equals(pets[i].Code, Code))
                {
                    instanceID = i;
                    break;
                }
            }
        }

        return instanceID;
    }
    
    /// <summary>
    /// CurrentCount for one SATI type, or 0 when no entry matches. The loop does not stop at a
    /// match, so when two entries share a type the last one wins.
    /// </summary>
    public static int GetBluePrintCurrentCount(int SATIType)
    {
        int currentCount = 0;
        for (int i = 0; i < blueprint.Count; i++)
        {
            if (blueprint[i].SATIType.get() == SATIType)
            {
                // Keeps overwriting on each match, which is why the last duplicate determines the
                // result.
                currentCount = blueprint[i].CurrentCount.get();
            }
        }
        return currentCount;
    }

    /// <summary>
    /// The enum value names the PlayerPrefs key that holds the chosen index (default 0), and its
    /// int value picks the folder prefix. The Localization key is prefix plus index, for example
    /// CARPET with index 2 gives "CARPET2". The enum order must match the eleven names.
    /// </summary>
    public static string GetCurrentFurnitureName(CV.furniture furniture)
    {
        int index = PlayerPrefs.GetInt(furniture.ToString(), 0);
        string[] folderNames = new string[]{"AUDIO", "CARPET", "CAT", "CENTEREMBLEM", "COMPUTER", "FLOOR", "INSTRUMENT", "REFRIGERATOR", "TV", "WALL", "WALLDECO"};
        // The enum's int value is used as the array index, so values outside 0–10 throw.
        string key = string.Format("{0}{1}", folderNames[(int)furniture], index);
        return Localization.instance.Get(key);
    }
    /// <summary>
    /// Same lookup as GetCurrentFurnitureName with the category given as an int, which must lie in
    /// 0–10.
    /// </summary>
    public static string GetFurnitureName(int type, int index)
    {
        string[] folderNames = new string[]{"AUDIO", "CARPET", "CAT", "CENTEREMBLEM", "COMPUTER", "FLOOR", "INSTRUMENT", "REFRIGERATOR", "TV", "WALL", "WALLDECO"};
        string key = string.Format("{0}{1}", folderNames[type], index);
        return Localization.instance.Get(key);
    }

    /// <summary>
    /// Local clock minus server clock, as measured by SetServerTime. Zero until then, so
    /// GetCurrentServerTime falls back to DateTime.Now.
    /// </summary>
    static TimeSpan TimeGapWithServerTime;
    /// <summary>
    /// Measures the gap between DateTime.Now and the given time. Because Now is local, the gap
    /// includes the time-zone offset as well as clock drift, and GetCurrentServerTime then returns
    /// times in the argument's zone. Example: local 10:00 and server 08:59 give a gap of 1:01, so
    /// at local 10:30 the server time reads 09:29.
    /// </summary>
    public static void SetServerTime(DateTime serverUTCTime)
    {
        // Measured once per call. Later drift of the local clock passes straight into
        // GetCurrentServerTime until the next call.
        TimeGapWithServerTime = DateTime.Now - serverUTCTime;
    }
    /// <summary>
    /// The server's clock: the local clock less the gap that SetServerTime measured (none until it
    /// is called). Every day and timer check runs on it.
    /// </summary>
    public static DateTime GetCurrentServerTime
    {
        get
        {
            return DateTime.Now - TimeGapWithServerTime;
        }
    }

    /// <summary>
    /// Returns the Localization text for the key "SATI{mType}Name" and stores nothing.
    /// </summary>
    public static string SetSATIName(int mType)
    {
        string key = string.Format("SATI{0}Name", mType);
        return Localization.instance.Get(key);
    }
    /// <summary>
    /// Returns the Localization text for "SATI{mNumber}Note".
    /// </summary>
    public static string SetSATINote(int mNumber)
    {
        string key = string.Format("SATI{0}Note", mNumber);
        return Localization.instance.Get(key);
    }
    /// <summary>
    /// This method and the next two build the keys "FruitName{n}", "PronounFruitName{n}" and
    /// "FruitNote{n}" and return their Localization text.
    /// </summary>
    public static string SetFruitName(int FruitDicType)
    {
        StringBuilder sb = new StringBuilder(); sb.AppendFormat("FruitName{0}", FruitDicType); return Localization.instance.Get(sb.ToString());       
        
    }
    public static string SetPronounFruitName(int FruitDicType)
    {
        StringBuilder sb = new StringBuilder(); sb.AppendFormat("PronounFruitName{0}", FruitDicType); return Localization.instance.Get(sb.ToString());
    }
    public static string SetFruitNote(int FruitDicType)
    {
        StringBuilder sb = new StringBuilder(); sb.AppendFormat("FruitNote{0}", FruitDicType); return Localization.instance.Get(sb.ToString());
    }
    /// <summary>
    /// Returns a damage range as two strings, scaled by 100 and truncated toward zero. The low end
    /// is 80% of CVPet.GetDefaultDamagePet and the high end the full value. Example: 1.25 gives
    /// "100" and "125"; 0.019 gives "1" and "1".
    /// </summary>
    public static string[] GetPetDamageForDictionary(int grade, int level)
    {
        string[] responseDamages = new string[2];
        float damageValue = CVPet.GetDefaultDamagePet(grade, level);
        // The int cast truncates rather than rounds, so a value such as 0.3 × 0.8 × 100 that falls
        // just under 24 in float arithmetic prints as "23".
        responseDamages[0] = ((int)(damageValue * 0.8f * 100)).ToString();
        responseDamages[1] = ((int)(damageValue  * 100)).ToString();
        return responseDamages;
    }
    
    /// <summary>
    /// Class of a pet type. Types 0–15 give 0 when even and 1 when odd, types 16–31 give 2 when
    /// even and 3 when odd, types 32–43 give 3 and types 44–69 give 4. Types above 69 and negative
    /// types give 0. GetTypeForClass and GetTypeForClass_Gacha hold the reverse lists, so all three
    /// must change together.
    /// </summary>
    public static int GetClassForType(int type)
    {
        // This early return and the switch default both give 0, so an unknown type counts as the
        // lowest class.
        if (type > 69) return 0;

        int grade = 0;

        switch (type)
        {
            case 0:
            case 2:
            case 4:
            case 6:
            case 8:
            case 10:
            case 12:
            case 14:
                grade = 0;
                break;
            case 1:
            case 3:
            case 5:
            case 7:
            case 9:
            case 11:
            case 13:
            case 15:
                grade = 1;
                break;
            case 16:
            case 18:
            case 20:
            case 22:
            case 24:
            case 26:
            case 28:
            case 30:
                grade = 2;
                break;
            case 17:
            case 19:
            case 21:
            case 23:
            case 25:
            case 27:
            case 29:
            case 31:
            case 32:
            case 33:
            case 34:
            case 35:
            case 36:
            case 37:
            case 38:
            case 39:
            case 40:
            case 41:
            case 42:
            case 43:
                grade = 3;
                break;
            case 44:
            case 45:
            case 46:
            case 47:
            case 48:
            case 49:
            case 50:
            case 51:
            case 52:
            case 53:
            case 54:
            case 55:
            case 56:
            case 57:
            case 58:
            case 59:
            case 60:
            case 61:
            case 62:
            case 63:
            case 64:
            case 65:
            case 66:
            case 67:
            case 68:
            case 69:
                grade = 4;
                break;
        }

       // Logs every lookup.
       FADebug.Log("Get Class : " + grade);

        return grade;
    }

    /// <summary>
    /// Draws a type of the given class uniformly from that class's list, with classes above 4
    /// treated as 4. Example: class 2 returns one of 16, 18, …, 30, each with chance 1/8.
    /// </summary>
    public static int GetTypeForClass(int grade)
    {
        if (grade > 4) grade = 4;
        
        int[] types = null;

        switch (grade)
        {
            case 0:
                int[] t0 = { 0, 2, 4, 6, 8, 10, 12, 14 };
                types = t0;
                break;
            case 1:
                int[] t1 = { 1, 3, 5, 7, 9, 11, 13, 15 };
                types = t1;
                break;
            case 2:
                int[] t2 = { 16, 18, 20, 22, 24, 26, 28, 30 };
                types = t2;
                break;
            case 3:
                int[] t3 = { 17, 19, 21, 23, 25, 27, 29, 31,32,33,34,35,36,37,38,39,40,41,42,43 };
                types = t3;
                break;
            case 4:
                int[] t4 = { 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61, 62, 63, 64, 65, 66, 67, 68, 69 };
                types = t4;
                break;
        }

        // Random.Range with int bounds excludes the upper bound, so the index runs from 0 to
        // Length-1 and every entry can come up.
        return types[UnityEngine.Random.Range(0, types.Length)];
    }

    /// <summary>
    /// Same uniform draw as GetTypeForClass, with an event boost when pickupLevel is above 1 and
    /// the server's event pet type is in this class's list. Returns 0 when the class has no list.
    /// </summary>
    public static int GetTypeForClass_Gacha(int grade, int pickupLevel)
    {
        if (grade > 4) grade = 4;

        int type = 0;
        int[] types = null;

        switch (grade)
        {
            case 0:
                int[] t0 = { 0, 2, 4, 6, 8, 10, 12, 14 };
                types = t0;
                break;
            case 1:
                int[] t1 = { 1, 3, 5, 7, 9, 11, 13, 15 };
                types = t1;
                break;
            case 2:
                int[] t2 = { 16, 18, 20, 22, 24, 26, 28, 30 };
                types = t2;
                break;
            case 3:
                int[] t3 = { 17, 19, 21, 23, 25, 27, 29, 31,32,33,34,35,36,37,38,39,40,41,42,43 };
                types = t3;
                break;
            case 4:
                int[] t4 = { 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61, 62, 63, 64, 65, 66, 67, 68, 69 };
                types = t4;
                break;
        }
        
        // Classes 0–4 always have a list here. Only a negative class leaves types null and returns
        // 0.
        if( types != null){
            type = types[UnityEngine.Random.Range(0, types.Length)];
            //--------------------------------------------------
            // 이벤트 펫 밸런스
            if (pickupLevel > 1)
            {
                // The boost applies only when pickupLevel is above 1; level 0 and 1 draws stay
                // uniform.
                FADebug.Log("Event");
                for (int i = 0; i < types.Length; i++)
                {
                    // Scans the list for the event type. The boost applies only when the event
                    // type belongs to the class being drawn.
                    if (Mng_Server.Instance.petEvent.Type == types[i])
                    {
                        FADebug.Log(Mng_Server.Instance.petEvent.Type + " : " + type);

                        int typeScale = Mng_Server.Instance.petEvent.Scale;
                        // Random.Range(0, s+1) yields 0 to s, and only the value s keeps the
                        // uniform draw, so the event type replaces it with chance s/(s+1).
                        // Example: scale 3 gives the event pet 3 chances in 4 plus 1/4 of its
                        // normal share. Scale 0 always keeps the draw, so there is no boost.
                        type = UnityEngine.Random.Range(0, (typeScale + 1)) > (typeScale - 1) ? type : types[i];
                    
                        FADebug.Log(Mng_Server.Instance.petEvent.Type + " : " + type);

                        break;
                    }
                }
            }
            FADebug.Log("Get Type : " + type);
        }
        return type;
    }

    /// <summary>
    /// Property of a pet type, from 0 to 3. For types 0–31 it repeats 0,0,1,1,2,2,3,3 every eight
    /// types, which equals (type mod 8) / 2; types 32–69 follow their own table. Example: type 13
    /// gives 13 mod 8 = 5, and 5 / 2 = 2. Types above 69 and negative types give 0, the property
    /// that the damage bonus in GetCurDamage counts.
    /// </summary>
    public static int GetPropertiesForType(int type)
    {
        // Unknown types get property 0 and so count toward the damage bonus through GetPetClass
        // when equipped.
        if (type > 69) return 0;

        int property = 0;

        switch (type)
        {
            case 0:
                property = 0;
                break;
            case 1:
                property = 0;
                break;
            case 2:
                property = 1;
                break;
            case 3:
                property = 1;
                break;
            case 4:
                property = 2;
                break;
            case 5:
                property = 2;
                break;
            case 6:
                property = 3;
                break;
            case 7:
                property = 3;
                break;
            case 8:
                property = 0;
                break;
            case 9:
                property = 0;
                break;
            case 10:
                property = 1;
                break;
            case 11:
                property = 1;
                break;
            case 12:
                property = 2;
                break;
            case 13:
                property = 2;
                break;
            case 14:
                property = 3;
                break;
            case 15:
                property = 3;
                break;
            case 16:
                property = 0;
                break;
            case 17:
                property = 0;
                break;
            case 18:
                property = 1;
                break;
            case 19:
                property = 1;
                break;
            case 20:
                property = 2;
                break;
            case 21:
                property = 2;
                break;
            case 22:
                property = 3;
                break;
            case 23:
                property = 3;
                break;
            case 24:
                property = 0;
                break;
            case 25:
                property = 0;
                break;
            case 26:
                property = 1;
                break;
            case 27:
                property = 1;
                break;
            case 28:
                property = 2;
                break;
            case 29:
                property = 2;
                break;
            case 30:
                property = 3;
                break;
            case 31:
                property = 3;
                break;
            case 32:
                property = 0;
                break;
            case 33:
                property = 0;
                break;
            case 34:
                property = 3;
                break;
            case 35:
                property = 3;
                break;
            case 36:
                property = 2;
                break;
            case 37:
                property = 2;
                break;
            case 38:
                property = 2;
                break;
            case 39:
                property = 2;
                break;
            case 40:
                property = 1;
                break;
            case 41:
                property = 1;
                break;
            case 42:
                property = 3;
                break;
            case 43:
                property = 3;
                break;
            case 44:
                property = 0;
                break;
            case 45:
                property = 0;
                break;
            case 46:
                property = 0;
                break;
            case 47:
                property = 1;
                break;
            case 48:
                property = 1;
                break;
            case 49:
                property = 1;
                break;
            case 50:
                property = 2;
                break;
            case 51:
                property = 2;
                break;
            case 52:
                property = 2;
                break;
            case 53:
                property = 3;
                break;
            case 54:
                property = 3;
                break;
            case 55:
                property = 3;
                break;
            case 56:
                property = 0;
                break;
            case 57:
                property = 0;
                break;
            case 58:
                property = 3;
                break;
            case 59:
                property = 3;
                break;
            case 60:
                property = 2;
                break;
            case 61:
                property = 2;
                break;
            case 62:
                property = 2;
                break;
            case 63:
                property = 2;
                break;
            case 64:
                property = 1;
                break;
            case 65:
                property = 1;
                break;
            case 66:
                property = 3;
                break;
            case 67:
                property = 3;
                break;
            case 68:
                property = 0;
                break;
            case 69:
                property = 0;
                break;
        }
        return property;
    }

    /// <summary>
    /// Returns the Localization text for "miniSATI{mType}". The next method does the same for
    /// "miniSATINote{mType}".
    /// </summary>
    public static string SetMiniSATIName(int mType)
    {
        string key = string.Format("miniSATI{0}", mType);
        return Localization.instance.Get(key);
    }
    public static string SetMiniSATINote(int mType)
    {
        string key = string.Format("miniSATINote{0}", mType);
        return Localization.instance.Get(key);
    }

    /// <summary>
    /// Serializes all state through GetSaveData and writes it to "GameData". The write is skipped
    /// while the main tutorial manager reports a tutorial, before any load has set OnSuccessLoad,
    /// and when no SATI is owned. In all three cases the previously stored string stays.
    /// </summary>
    public static void SaveGameData()
    {
        bool isTutorial = false;

        // Without a tutorial manager in the scene the tutorial check is treated as false.
        if (Mng_MainTutorial.Instance != null)
        {
            isTutorial = Mng_MainTutorial.Instance.IsTutorial;
        }

        if (isTutorial)
        {
            return;
        }

        if (!OnSuccessLoad)
        {
            FADebug.Log("Data is Not Loaded");
            return;
        }

        // After ResetGameData the SATI list is empty, so until a load or InitData adds one, saves
        // leave the stored data as it was.
        if(satis.Count <= 0)return;

        // The whole state is rebuilt and encrypted on every call, so each helper that saves pays
        // that full cost.
        PlayerPrefs.SetString("GameData", GetSaveData());
    }

    /// <summary>
    /// Returns the in-memory state to empty defaults and marks it unloaded. PlayerPrefs keys,
    /// including "GameData", are not touched. Lists are cleared in place rather than replaced, so
    /// other code holding a list sees it empty.
    /// </summary>
    public static void ResetGameData(){
        OnSuccessLoad = false;
        userinfo = new UserInfo();
        tutorial = new Tutorial();
        satis.Clear();
        pets.Clear();
        furniture.Clear();
        blueprint.Clear();
        items = new Items();
        GachaProb.Clear();
        compulsionReward = new CompulsionReward();

    }
    
    /// <summary>
    /// Rebuilds all state from an encrypted save string: reset, mark as loaded, decrypt,
    /// JSON-decode, then read each section that is present. Most fields try the short key that
    /// GetSaveData writes and fall back to the long field name, so saves in either key style load.
    /// A missing int reads as 0, because Convert.ToInt32 of null is 0, but a missing date, pet code
    /// or bonus rate throws. Any exception resets again and starts a new game through InitData.
    /// </summary>
    public static void LoadGameData(string strGameData)
    {
        ResetGameData();

	    // Set before decoding, so that the saves made during loading are not refused, such as the
	    // one InitData triggers through SaveAllyState or the one from LoadAllyState's default
	    // branch.
	    OnSuccessLoad = true;

        try
        {
            // Uses the same mode flag that GetSaveData encrypts with. The nested "P_CE" value is
            // decrypted later with the other flag.
            string strSaveData = Encryptor.GetDecryptString(strGameData, true);
		    Hashtable decHashTable = JSON.JsonDecode(strSaveData) as Hashtable;
		    // A string that decodes to something other than a JSON object starts a new game
		    // directly, without going through the catch.
		    if(decHashTable == null){
			    InitData();
			    return ;
		    }

            //내 재화 정보------------------------			
            if (decHashTable["User"] != null)
            {
                // Gold, Cash, Exp and Level are read only by their long names, which is also how
                // GetSaveData writes them. The other user fields try the short key first. A
                // section that is present but not a table throws here and sends the load to the
                // catch.
                Hashtable HashData = decHashTable["User"] as Hashtable;
                userinfo.Gold.set(System.Convert.ToInt32(HashData["Gold"]));
                userinfo.Cash.set(System.Convert.ToInt32(HashData["Cash"]));
                userinfo.Exp.set(System.Convert.ToInt32(HashData["Exp"]));
                userinfo.Level.set(System.Convert.ToInt32(HashData["Level"]));

                // Pattern for most fields below: the short key when it is non-null, otherwise the
                // long key, which reads as 0 when it is also missing.
                if(HashData["F"] != null){
                    userinfo.Fatigability.set(System.Convert.ToInt32(HashData["F"]));
                }else{
                    userinfo.Fatigability.set(System.Convert.ToInt32(HashData["Fatigability"]));
                }

                if(HashData["FT"] != null){
                    // Dates use the 14-digit yyyyMMddHHmmss form that GetSaveData writes. If both
                    // keys are missing, ToString on null throws and the whole load restarts as a
                    // new game.
                    userinfo.FatigabilityLastChargingTime = DateTime.ParseExact(HashData["FT"].ToString(), "yyyyMMddHHmmss", null);
                }else{
                    userinfo.FatigabilityLastChargingTime = DateTime.ParseExact(HashData["FatigabilityLastChargingTime"].ToString(), "yyyyMMddHHmmss", null);
                }


                if(HashData["CT"] != null){
                    userinfo.CatReturnTime = DateTime.ParseExact(HashData["CT"].ToString(), "yyyyMMddHHmmss", null);
                }else{
                    userinfo.CatReturnTime = DateTime.ParseExact(HashData["CatReturnTime"].ToString(), "yyyyMMddHHmmss", null);
                }

                if(HashData["ISlot"] != null){
                    userinfo.IsOpenedMiniSATISlot.set(System.Convert.ToInt32(HashData["ISlot"]));
                }else{
                    userinfo.IsOpenedMiniSATISlot.set(System.Convert.ToInt32(HashData["IsOpenedMiniSATISlot"]));
                }

                if(HashData["IL"] != null){
                    userinfo.MiniSATIInventoryLevel.set(System.Convert.ToInt32(HashData["IL"]));
                }else{
                    userinfo.MiniSATIInventoryLevel.set(System.Convert.ToInt32(HashData["MiniSATIInventoryLevel"]));
                }

                if(HashData["AC"] != null){
                    userinfo.KillAppleCount.set(System.Convert.ToInt32(HashData["AC"]));
                }else{
                    userinfo.KillAppleCount.set(System.Convert.ToInt32(HashData["KillAppleCount"]));
                }

                if(HashData["OC"] != null){
                    userinfo.KillOrangeCount.set(System.Convert.ToInt32(HashData["OC"]));
                }else{
                    userinfo.KillOrangeCount.set(System.Convert.ToInt32(HashData["KillOrangeCount"]));
                }

                if(HashData["PC"] != null){
                    userinfo.KillPineappleCount.set(System.Convert.ToInt32(HashData["PC"]));
                }else{
                    userinfo.KillPineappleCount.set(System.Convert.ToInt32(HashData["KillPineappleCount"]));
                }

                if(HashData["SC"] != null){
                    userinfo.KillStrawberryCount.set(System.Convert.ToInt32(HashData["SC"]));
                }else{
                    userinfo.KillStrawberryCount.set(System.Convert.ToInt32(HashData["KillStrawberryCount"]));
                }

                if(HashData["WC"] != null){
                    userinfo.KillWatermelonCount.set(System.Convert.ToInt32(HashData["WC"]));
                }else{
                    userinfo.KillWatermelonCount.set(System.Convert.ToInt32(HashData["KillWatermelonCount"]));
                }

                if(HashData["BC"] != null){
                    userinfo.KillBananaCount.set(System.Convert.ToInt32(HashData["BC"]));
                }else{
                    userinfo.KillBananaCount.set(System.Convert.ToInt32(HashData["KillBananaCount"]));
                }
                
                
                // Kill counts for pear, big apple, dragon fruit and grape have only short keys.
                // When absent they keep the values of the fresh UserInfo that ResetGameData made.
                if(HashData["KP"] != null){
                    userinfo.KillPearCount.set(System.Convert.ToInt32(HashData["KP"]));
                }

                if(HashData["KB"] != null){
                    userinfo.KillBigAppleCount.set(System.Convert.ToInt32(HashData["KB"]));
                }
                
                if(HashData["KD"] != null){
                    userinfo.KillDragonFruitCount.set(System.Convert.ToInt32(HashData["KD"]));
                }
                
                if(HashData["KG"] != null){
                    userinfo.KillGrapeCount.set(System.Convert.ToInt32(HashData["KG"]));
                }
                

                if(HashData["CR"] != null){
                    userinfo.ClearRound.set(System.Convert.ToInt32(HashData["CR"]));
                }else{
                    userinfo.ClearRound.set(System.Convert.ToInt32(HashData["ClearRound"]));
                }

                if(HashData["CE"] != null){
                    userinfo.ClearEpisode.set(System.Convert.ToInt32(HashData["CE"]));
                }else{
                    userinfo.ClearEpisode.set(System.Convert.ToInt32(HashData["ClearEpisode"]));
                }

                if(HashData["CHR"] != null){
                    userinfo.ClearHardRound.set(System.Convert.ToInt32(HashData["CHR"]));
                }else{
                    userinfo.ClearHardRound.set(System.Convert.ToInt32(HashData["ClearHardRound"]));
                }

                if(HashData["CHE"] != null){
                    userinfo.ClearHardEpisode.set(System.Convert.ToInt32(HashData["CHE"]));
                }else{
                    userinfo.ClearHardEpisode.set(System.Convert.ToInt32(HashData["ClearHardEpisode"]));
                }

                if(HashData["EL"] != null){
                    userinfo.EarthLevel.set(System.Convert.ToInt32(HashData["EL"]));
                }else{
                    userinfo.EarthLevel.set(System.Convert.ToInt32(HashData["EarthLevel"]));
                }


                if(HashData["DGC"] != null){
                    userinfo.DailyGiftCount.set(System.Convert.ToInt32(HashData["DGC"]));
                }else{
                    userinfo.DailyGiftCount.set(System.Convert.ToInt32(HashData["DailyGiftCount"]));
                }


                if(HashData["DGDC"] != null){
                    userinfo.DailyGiftDayChecker.set(System.Convert.ToInt32(HashData["DGDC"]));
                }else{
                    userinfo.DailyGiftDayChecker.set(System.Convert.ToInt32(HashData["DailyGiftDayChecker"]));
                }

                if(HashData["PEC"] != null){
                    userinfo.PetEventCount.set(System.Convert.ToInt32(HashData["PEC"]));
                }else{
                    userinfo.PetEventCount.set(System.Convert.ToInt32(HashData["PetEventCount"]));
                }
                
                if(HashData["GEP"] != null){
                    userinfo.GetEventPetFlag.set(System.Convert.ToInt32(HashData["GEP"]));
                }else{
                    userinfo.GetEventPetFlag.set(System.Convert.ToInt32(HashData["GetEventPetFlag"]));
                }

                if(HashData["IARC"] != null){
                    userinfo.IsAppRatingCheck.set(System.Convert.ToInt32(HashData["IARC"]));	
                }else{
                    userinfo.IsAppRatingCheck.set(System.Convert.ToInt32(HashData["IsAppRatingCheck"]));	
                }

                if(HashData["ICFS"] != null){
                    userinfo.IsCheckUseFusionSystem.set(System.Convert.ToInt32(HashData["ICFS"]));	
                }else{
                    userinfo.IsCheckUseFusionSystem.set(System.Convert.ToInt32(HashData["IsCheckUseFusionSystem"]));	
                }
                
                if(HashData["ICP_G"] != null){
                    userinfo.IsCheckPurchaseLimitedPackage_gold.set(System.Convert.ToInt32(HashData["ICP_G"]));
                }else{
                    userinfo.IsCheckPurchaseLimitedPackage_gold.set(System.Convert.ToInt32(HashData["IsCheckPurchaseLimitedPackage_gold"]));
                }

                if(HashData["ICP_4"] != null){
                    userinfo.IsCheckPurchaseLimitedPackage_sati4.set(System.Convert.ToInt32(HashData["ICP_4"]));	
                }else{
                    userinfo.IsCheckPurchaseLimitedPackage_sati4.set(System.Convert.ToInt32(HashData["IsCheckPurchaseLimitedPackage_sati4"]));	
                }
                
                if(HashData["ICP_5"] != null){
                    userinfo.IsCheckPurchaseLimitedPackage_sati5.set(System.Convert.ToInt32(HashData["ICP_5"]));
                }else{
                    userinfo.IsCheckPurchaseLimitedPackage_sati5.set(System.Convert.ToInt32(HashData["IsCheckPurchaseLimitedPackage_sati5"]));
                }
                
                if(HashData["ICP_6"] != null){
                    userinfo.IsCheckPurchaseLimitedPackage_sati6.set(System.Convert.ToInt32(HashData["ICP_6"]));
                }else{
                    userinfo.IsCheckPurchaseLimitedPackage_sati6.set(System.Convert.ToInt32(HashData["IsCheckPurchaseLimitedPackage_sati6"]));
                }
                
                // ICP_7 has no long-key fallback. When absent it keeps its fresh UserInfo value.
                if(HashData["ICP_7"] != null){
                    userinfo.IsCheckPurchaseLimitedPackage_sati7.set(System.Convert.ToInt32(HashData["ICP_7"]));
                }
                
                if(HashData["IPAT"] != null){
                    userinfo.IsPurchaseForAnyItem.set(System.Convert.ToInt32(HashData["IPAT"]));
                }else{
                    userinfo.IsPurchaseForAnyItem.set(System.Convert.ToInt32(HashData["IsPurchaseForAnyItem"]));
                }

                if(HashData["IPG0"] != null){
                    userinfo.IsPurchaseGem0.set(System.Convert.ToInt32(HashData["IPG0"]));
                }else{
                    userinfo.IsPurchaseGem0.set(System.Convert.ToInt32(HashData["IsPurchaseGem0"]));
                }

                if(HashData["IPG1"] != null){
                    userinfo.IsPurchaseGem1.set(System.Convert.ToInt32(HashData["IPG1"]));
                }else{
                    userinfo.IsPurchaseGem1.set(System.Convert.ToInt32(HashData["IsPurchaseGem1"]));
                }

                if(HashData["IPG2"] != null){
                    userinfo.IsPurchaseGem2.set(System.Convert.ToInt32(HashData["IPG2"]));
                }else{
                    userinfo.IsPurchaseGem2.set(System.Convert.ToInt32(HashData["IsPurchaseGem2"]));
                }

                if(HashData["IPG3"] != null){
                    userinfo.IsPurchaseGem3.set(System.Convert.ToInt32(HashData["IPG3"]));
                }else{
                    userinfo.IsPurchaseGem3.set(System.Convert.ToInt32(HashData["IsPurchaseGem3"]));
                }

                if(HashData["IPG4"] != null){
                    userinfo.IsPurchaseGem4.set(System.Convert.ToInt32(HashData["IPG4"]));
                }else{
                    userinfo.IsPurchaseGem4.set(System.Convert.ToInt32(HashData["IsPurchaseGem4"]));
                }
                
                if(HashData["FPPF"] != null){
                    userinfo.FirstPetPickUpFlag.set(System.Convert.ToInt32(HashData["FPPF"]));
                }else{
                    userinfo.FirstPetPickUpFlag.set(System.Convert.ToInt32(HashData["FirstPetPickUpFlag"]));
                }

                if(HashData["FFLF"] != null){
                    userinfo.FirstFacebookLoginFlag.set(System.Convert.ToInt32(HashData["FFLF"]));	
                }else{
                    userinfo.FirstFacebookLoginFlag.set(System.Convert.ToInt32(HashData["FirstFacebookLoginFlag"]));	
                }
                
                
                if(HashData["BA"] != null){
                    userinfo.BottleLevel_Apple.set(System.Convert.ToInt32(HashData["BA"]));	
                }else{
                    userinfo.BottleLevel_Apple.set(System.Convert.ToInt32(HashData["BottleLevel_Apple"]));	
                }
                
                if(HashData["BO"] != null){
                    userinfo.BottleLevel_Orange.set(System.Convert.ToInt32(HashData["BO"]));
                }else{
                    userinfo.BottleLevel_Orange.set(System.Convert.ToInt32(HashData["BottleLevel_Orange"]));
                }

                if(HashData["BS"] != null){
                    userinfo.BottleLevel_Strawberry.set(System.Convert.ToInt32(HashData["BS"]));	
                }else{
                    userinfo.BottleLevel_Strawberry.set(System.Convert.ToInt32(HashData["BottleLevel_Strawberry"]));	
                }
                
                if(HashData["BB"] != null){
                    userinfo.BottleLevel_Banana.set(System.Convert.ToInt32(HashData["BB"]));	
                }else{
                    userinfo.BottleLevel_Banana.set(System.Convert.ToInt32(HashData["BottleLevel_Banana"]));	
                }
                
                if(HashData["BP"] != null){
                    userinfo.BottleLevel_Pineapple.set(System.Convert.ToInt32(HashData["BP"]));	
                }else{
                    userinfo.BottleLevel_Pineapple.set(System.Convert.ToInt32(HashData["BottleLevel_Pineapple"]));	
                }

                if(HashData["BW"] != null){
                    userinfo.BottleLevel_Watermelon.set(System.Convert.ToInt32(HashData["BW"]));	
                }else{
                    userinfo.BottleLevel_Watermelon.set(System.Convert.ToInt32(HashData["BottleLevel_Watermelon"]));	
                }
                
                // Bottle levels for peach, pear, big apple, dragon fruit and grape have only short
                // keys and keep their fresh defaults when absent.
                if(HashData["BH"] != null){
                    userinfo.BottleLevel_Peach.set(System.Convert.ToInt32(HashData["BH"]));	
                }
                if(HashData["BR"] != null){
                    userinfo.BottleLevel_Pear.set(System.Convert.ToInt32(HashData["BR"]));	
                }
                if(HashData["BBA"] != null){
                    userinfo.BottleLevel_BigApple.set(System.Convert.ToInt32(HashData["BBA"]));	
                }
                if(HashData["BD"] != null){
                    userinfo.BottleLevel_DragonFruit.set(System.Convert.ToInt32(HashData["BD"]));	
                }
                if(HashData["BG"] != null){
                    userinfo.BottleLevel_Grape.set(System.Convert.ToInt32(HashData["BG"]));	
                }

                if(HashData["IC"] != null){
                    userinfo.InviteCount.set(System.Convert.ToInt32(HashData["IC"]));	
                }else{
                    userinfo.InviteCount.set(System.Convert.ToInt32(HashData["InviteCount"]));	
                }
                
                if(HashData["IB"] != null){
                    userinfo.InviteBonusCash.set(System.Convert.ToInt32(HashData["IB"]));	
                }else{
                    userinfo.InviteBonusCash.set(System.Convert.ToInt32(HashData["InviteBonusCash"]));	
                }
                
                // ShowAdCount has only the short key "SAC".
                if(HashData["SAC"] != null){
                    userinfo.ShowAdCount.set(System.Convert.ToInt32(HashData["SAC"]));	
                }

                // Read as a double. When neither key exists it is set to 0 explicitly rather than
                // left at its default.
                if (HashData["SCTS"] != null)
                {
                    userinfo.saveCountToServer = System.Convert.ToDouble(HashData["SCTS"]);
                }
                 else if (HashData["saveCountToServer"] != null)
                {
                    userinfo.saveCountToServer = System.Convert.ToDouble(HashData["saveCountToServer"]);
                }
                else
                {
                    userinfo.saveCountToServer = 0;
                }
                
                // The only field here with its own try/catch. An unreadable or missing invite time
                // becomes the current server time, so the daily invite reset in
                // CheckInitDailyInvite waits for the next server day instead of failing the load.
                try
                {
                	if(HashData["LIT"] != null){
                		userinfo.LastInviteTime = DateTime.ParseExact(HashData["LIT"].ToString(), "yyyyMMddHHmmss", null);
                	}else{
                		userinfo.LastInviteTime = DateTime.ParseExact(HashData["LastInviteTime"].ToString(), "yyyyMMddHHmmss", null);
                	}
                }
                catch
                {
                    userinfo.LastInviteTime = GetCurrentServerTime;
                }
            }

            //사티 정보------------------------
            if (decHashTable["SATI"] != null)
            {
                // A non-list value makes the cast throw and fail the load. Entries are appended in
                // saved order, and null entries are skipped.
                ArrayList All_SATITable = (ArrayList)decHashTable["SATI"];
                if ((All_SATITable != null) && (All_SATITable.Count > 0))
                {
                    for (int i = 0; i < All_SATITable.Count; i++)
                    {
                        Hashtable HashData = (Hashtable)All_SATITable[i];
                        if (HashData != null)
                        {
                            SATI sati = new SATI();
                            // Type, Level, BaseSkillLevel and both lock-out states follow the
                            // short-then-long pattern, and a missing pair reads as 0.
                            if (HashData["T"] != null)
                            {
                                sati.Type.set(System.Convert.ToInt32(HashData["T"]));
                            }
                            else
                            {
                                sati.Type.set(System.Convert.ToInt32(HashData["Type"]));
                            }

                            if (HashData["L"] != null)
                            {
                                sati.Level.set(System.Convert.ToInt32(HashData["L"]));
                            }
                            else
                            {
                                sati.Level.set(System.Convert.ToInt32(HashData["Level"]));
                            }
                            
                            if (HashData["B"] != null)
                            {
                                sati.BaseSkillLevel.set(System.Convert.ToInt32(HashData["B"]));
                            }
                            else
                            {
                                sati.BaseSkillLevel.set(System.Convert.ToInt32(HashData["BaseSkillLevel"]));
                            }

                            if (HashData["S0"] != null)
                            {
                                sati.Skill0LockOutState.set(System.Convert.ToInt32(HashData["S0"]));
                            }
                            else
                            {
                                sati.Skill0LockOutState.set(System.Convert.ToInt32(HashData["Skill0LockOutState"]));
                            }

                            if (HashData["S1"] != null)
                            {
                                sati.Skill1LockOutState.set(System.Convert.ToInt32(HashData["S1"]));
                            }
                            else
                            {
                                sati.Skill1LockOutState.set(System.Convert.ToInt32(HashData["Skill1LockOutState"]));
                            }

                            satis.Add(sati);
                        }
                    }
                }
            }

            //미니사티(펫) 정보------------------------
            if (decHashTable["PETS"] != null)
            {
                // Pets are appended in saved order, which keeps the stored slot indexes pointing
                // at the same pets as before the save.
                ArrayList All_PETTable = (ArrayList)decHashTable["PETS"];
                if ((All_PETTable != null) && (All_PETTable.Count > 0))
                {
                    for (int i = 0; i < All_PETTable.Count; i++)
                    {
                        Hashtable HashData = (Hashtable)All_PETTable[i];
                        if (HashData != null)
                        {
                            Pet pet = new Pet();
                            if (HashData["T"] != null)
                            {
                                pet.Type.set(System.Convert.ToInt32(HashData["T"]));
                            }
                            else
                            {
                                pet.Type.set(System.Convert.ToInt32(HashData["Type"]));
                            }

                            // A pet needs a code. If "C" and "Code" are both missing, ToString on
                            // null throws and the load restarts as a new game.
                            if (HashData["C"] != null)
                            {
                                pet.Code = HashData["C"].ToString();
                            }
                            else
                            {
                                pet.Code = HashData["Code"].ToString();
                            }

                            if (HashData["L"] != null)
                            {
                                pet.Level.set(System.Convert.ToInt32(HashData["L"]));
                            }
                            else
                            {
                                pet.Level.set(System.Convert.ToInt32(HashData["Level"]));
                            }

                            // BonusRate goes through its string form and float.Parse. A missing
                            // value throws like a missing code.
                            if (HashData["B"] != null)
                            {
                                pet.BonusRate = float.Parse(HashData["B"].ToString());
                            }
                            else
                            {
                                pet.BonusRate = float.Parse(HashData["BonusRate"].ToString());
                            }
                            
                            pets.Add(pet);
                        }
                    }
                }
            }
            //비품 정보------------------------
            if (decHashTable["FURNITURE"] != null)
            {
                // Furniture entries are appended in saved order. Number, Index and IsNew read as 0
                // when both keys are missing.
                ArrayList All_FurnitureTable = (ArrayList)decHashTable["FURNITURE"];
                if ((All_FurnitureTable != null) && (All_FurnitureTable.Count > 0))
                {
                    for (int i = 0; i < All_FurnitureTable.Count; i++)
                    {
                        Hashtable HashData = (Hashtable)All_FurnitureTable[i];
                        if (HashData != null)
                        {
                            FURNITURE furn = new FURNITURE();
                            if (HashData["N"] != null)
                            {
                                furn.Number = System.Convert.ToInt32(HashData["N"]);
                            }
                            else
                            {
                                furn.Number = System.Convert.ToInt32(HashData["Number"]);
                            }

                            if (HashData["I"] != null)
                            {
                                furn.Index = System.Convert.ToInt32(HashData["I"]);
                            }
                            else
                            {
                                furn.Index = System.Convert.ToInt32(HashData["Index"]);
                            }

                            if (HashData["W"] != null)
                            {
                                furn.IsNew = System.Convert.ToInt32(HashData["W"]);
                            }
                            else
                            {
                                furn.IsNew = System.Convert.ToInt32(HashData["IsNew"]);
                            }
                            
                            furniture.Add(furn);
                        }
                    }
                }
            }
            
            if(decHashTable["Items"] != null){
                // The section is cast with "as", so a value that is not a table becomes null and
                // the next lookup throws into the catch. GetSaveData always writes this section.
                Hashtable HashData = decHashTable["Items"] as Hashtable;
                if(HashData["B"] != null){
                    items.BoomItemCount.set(System.Convert.ToInt32(HashData["B"]));
                }else{
                    items.BoomItemCount.set(System.Convert.ToInt32(HashData["BoomItemCount"]));
                }

                if(HashData["R"] != null){
                    items.RevivalItemCount.set(System.Convert.ToInt32(HashData["R"]));
                }else{
                    items.RevivalItemCount.set(System.Convert.ToInt32(HashData["RevivalItemCount"]));
                }

                if(HashData["G"] != null){
                    items.RandomItemCupon.set(System.Convert.ToInt32(HashData["G"]));
                }else{
                    items.RandomItemCupon.set(System.Convert.ToInt32(HashData["RandomItemCupon"]));
                }

                if(HashData["C0"] != null){
                    items.NormalCapsuleCupon.set(System.Convert.ToInt32(HashData["C0"]));
                }else{
                    items.NormalCapsuleCupon.set(System.Convert.ToInt32(HashData["NormalCapsuleCupon"]));
                }

                if(HashData["C1"] != null){
                    items.RareCapsuleCupon.set(System.Convert.ToInt32(HashData["C1"]));
                }else{
                    items.RareCapsuleCupon.set(System.Convert.ToInt32(HashData["RareCapsuleCupon"]));
                }
            }

            //설계도정보------------------------
            if (decHashTable["BluePrint"] != null)
            {
                // Blueprint entries load in saved order, each with SATIType, CurrentCount and
                // CurrentAnimCount.
                ArrayList AllBluePrintInfo = (ArrayList)decHashTable["BluePrint"];
                if ((AllBluePrintInfo != null) && (AllBluePrintInfo.Count > 0))
                {
                    for (int i = 0; i < AllBluePrintInfo.Count; i++)
                    {
                        Hashtable HashData = (Hashtable)AllBluePrintInfo[i];
                        if (HashData != null)
                        {
                            Blueprint bluePrint = new Blueprint();
                            if (HashData["S"] != null)
                            {
                                bluePrint.SATIType.set(System.Convert.ToInt32(HashData["S"]));
                            }
                            else
                            {
                                bluePrint.SATIType.set(System.Convert.ToInt32(HashData["SATIType"]));
                            }

                            if (HashData["C"] != null)
                            {
                                bluePrint.CurrentCount.set(System.Convert.ToInt32(HashData["C"]));
                            }
                            else
                            {
                                bluePrint.CurrentCount.set(System.Convert.ToInt32(HashData["CurrentCount"]));
                            }

                            if (HashData["A"] != null)
                            {
                                bluePrint.CurrentAnimCount.set(System.Convert.ToInt32(HashData["A"]));
                            }
                            else
                            {
                                bluePrint.CurrentAnimCount.set(System.Convert.ToInt32(HashData["CurrentAnimCount"]));
                            }
                            blueprint.Add(bluePrint);
                        }
                    }
                }
                // Top-up after loading: when fewer than six entries came back, each SATI type 1–6
                // that has no entry gets a new Blueprint with zero counts. Example: saved types 1,
                // 2 and 3 get 4, 5 and 6 added. This runs only when the "BluePrint" key exists, so
                // a save without it keeps an empty list.
                if (blueprint.Count < 6)
                {
                    // The range 1 to 6 matches the types for which GetBlueprintMaxCount returns a
                    // non-zero count.
                    for (int i = 1; i < 7; i++)
                    {
                        bool canInsert = true;
                        for (int j = 0; j < blueprint.Count; j++)
                        {
                            if (blueprint[j].SATIType.get() == i)
                            {
                                canInsert = false;
                                break;
                            }
                        }

                        if (canInsert)
                        {
                            blueprint.Add(new Blueprint(i, 0, 0));
                        }
                    }
                }                
            }

            //뽑기 확률------------------------
            if (decHashTable["PetGachaProbability"] != null)
            {
                // One PetGachaProbability per saved entry, in order. Nothing here checks that
                // three entries, as made by InitData, came back.
                ArrayList Pet_GatchaProb = (ArrayList)decHashTable["PetGachaProbability"];
                if ((Pet_GatchaProb != null) && (Pet_GatchaProb.Count > 0))
                {
                    for (int i = 0; i < Pet_GatchaProb.Count; i++)
                    {
                        Hashtable HashData = (Hashtable)Pet_GatchaProb[i];
                        if (HashData != null)
                        {
                            PetGachaProbability GachaGrade = new PetGachaProbability();

                            if (HashData["R"] != null)
                            {
                                GachaGrade.RareIs_1.set(System.Convert.ToInt32(HashData["R"]));
                            }
                            else
                            {
                                GachaGrade.RareIs_1.set(System.Convert.ToInt32(HashData["RareIs_1"]));
                            }

                            if (HashData["1C"] != null)
                            {
                                GachaGrade._1Star.set(System.Convert.ToInt32(HashData["1C"]));
                            }
                            else
                            {
                                GachaGrade._1Star.set(System.Convert.ToInt32(HashData["_1Star"]));
                            }

                            if (HashData["2C"] != null)
                            {
                                GachaGrade._2Star.set(System.Convert.ToInt32(HashData["2C"]));
                            }
                            else
                            {
                                GachaGrade._2Star.set(System.Convert.ToInt32(HashData["_2Star"]));
                            }

                            if (HashData["3C"] != null)
                            {
                                GachaGrade._3Star.set(System.Convert.ToInt32(HashData["3C"]));
                            }
                            else
                            {
                                GachaGrade._3Star.set(System.Convert.ToInt32(HashData["_3Star"]));
                            }

                            if (HashData["4C"] != null)
                            {
                                GachaGrade._4Star.set(System.Convert.ToInt32(HashData["4C"]));
                            }
                            else
                            {
                                GachaGrade._4Star.set(System.Convert.ToInt32(HashData["_4Star"]));
                            }

                            // The five-star value has only the short key "5C" and keeps the
                            // constructor's value when absent.
                            if (HashData["5C"] != null)
                            {
                                GachaGrade._5Star.set(System.Convert.ToInt32(HashData["5C"]));
                            }
                            GachaProb.Add(GachaGrade);
                        }
                    }
                }
            }
            
            //튜토리얼 정보 로드------------------------
            if (decHashTable["Tutorial"] != null)
            {
                // Tutorial flags follow the short-then-long pattern, except "GF" and the episode 4
                // entries (normal and hard), which have only short keys and keep the fresh
                // Tutorial's values when absent.
                Hashtable tutorialTable = decHashTable["Tutorial"] as Hashtable;

                // GetFreeItem has no long-key fallback.
                if (tutorialTable["GF"] != null)
                {
                    tutorial.GetFreeItem = Convert.ToInt32(tutorialTable["GF"]);
                }

                if (tutorialTable["SU"] != null)
                {
                    tutorial.SATI_Shield_Upgrade = Convert.ToInt32(tutorialTable["SU"]);
                }
                else
                {
                    tutorial.SATI_Shield_Upgrade = Convert.ToInt32(tutorialTable["SATI_Shield_Upgrade"]);
                }

                if (tutorialTable["MP"] != null)
                {
                    tutorial.MiniSATIPickup = Convert.ToInt32(tutorialTable["MP"]);
                }
                else
                {
                    tutorial.MiniSATIPickup = Convert.ToInt32(tutorialTable["MiniSATIPickup"]);
                }

                if (tutorialTable["MU"] != null)
                {
                    tutorial.MiniSATIUpgrade = Convert.ToInt32(tutorialTable["MU"]);
                }
                else
                {
                    tutorial.MiniSATIUpgrade = Convert.ToInt32(tutorialTable["MiniSATIUpgrade"]);
                }

                if (tutorialTable["A1C"] != null)
                {
                    tutorial.Act1Clear = Convert.ToInt32(tutorialTable["A1C"]);
                }
                else
                {
                    tutorial.Act1Clear = Convert.ToInt32(tutorialTable["Act1Clear"]);
                }

                if (tutorialTable["B"] != null)
                {
                    tutorial.GetBlueprint = Convert.ToInt32(tutorialTable["B"]);
                }
                else
                {
                    tutorial.GetBlueprint = Convert.ToInt32(tutorialTable["GetBlueprint"]);
                }

                if (tutorialTable["IG"] != null)
                {
                    tutorial.GetItem_RandomCapsule = Convert.ToInt32(tutorialTable["IG"]);
                }
                else
                {
                    tutorial.GetItem_RandomCapsule = Convert.ToInt32(tutorialTable["GetItem_RandomCapsule"]);
                }

                if (tutorialTable["IB"] != null)
                {
                    tutorial.GetItem_BombCapsule = Convert.ToInt32(tutorialTable["IB"]);
                }
                else
                {
                    tutorial.GetItem_BombCapsule = Convert.ToInt32(tutorialTable["GetItem_BombCapsule"]);
                }

                if (tutorialTable["IR"] != null)
                {
                    tutorial.GetItem_RevivalCapsule = Convert.ToInt32(tutorialTable["IR"]);
                }
                else
                {
                    tutorial.GetItem_RevivalCapsule = Convert.ToInt32(tutorialTable["GetItem_RevivalCapsule"]);
                }

                if (tutorialTable["R"] != null)
                {
                    tutorial.GetRefrigerator = Convert.ToInt32(tutorialTable["R"]);
                }
                else
                {
                    tutorial.GetRefrigerator = Convert.ToInt32(tutorialTable["GetRefrigerator"]);
                }

                if (tutorialTable["T"] != null)
                {
                    tutorial.GetTV = Convert.ToInt32(tutorialTable["T"]);
                }
                else
                {
                    tutorial.GetTV = Convert.ToInt32(tutorialTable["GetTV"]);
                }

                if (tutorialTable["C"] != null)
                {
                    tutorial.GetCat = Convert.ToInt32(tutorialTable["C"]);
                }
                else
                {
                    tutorial.GetCat = Convert.ToInt32(tutorialTable["GetCat"]);
                }

                if (tutorialTable["F"] != null)
                {
                    tutorial.MiniSATIFusion = Convert.ToInt32(tutorialTable["F"]);
                }
                else
                {
                    tutorial.MiniSATIFusion = Convert.ToInt32(tutorialTable["MiniSATIFusion"]);
                }

                //EpisodeClear------------------------------------------------------

                if (tutorialTable["E1A2"] != null)
                {
                    tutorial.E1_A2Clear = Convert.ToInt32(tutorialTable["E1A2"]);
                }
                else
                {
                    tutorial.E1_A2Clear = Convert.ToInt32(tutorialTable["E1_A2Clear"]);
                }

                if (tutorialTable["E1A3"] != null)
                {
                    tutorial.E1_A3Clear = Convert.ToInt32(tutorialTable["E1A3"]);
                }
                else
                {
                    tutorial.E1_A3Clear = Convert.ToInt32(tutorialTable["E1_A3Clear"]);
                }

                //--------------------------

                if (tutorialTable["E2A1"] != null)
                {
                    tutorial.E2_A1Clear = Convert.ToInt32(tutorialTable["E2A1"]);
                }
                else
                {
                    tutorial.E2_A1Clear = Convert.ToInt32(tutorialTable["E2_A1Clear"]);
                }

                if (tutorialTable["E2A2"] != null)
                {
                    tutorial.E2_A2Clear = Convert.ToInt32(tutorialTable["E2A2"]);
                }
                else
                {
                    tutorial.E2_A2Clear = Convert.ToInt32(tutorialTable["E2_A2Clear"]);
                }

                if (tutorialTable["E2A3"] != null)
                {
                    tutorial.E2_A3Clear = Convert.ToInt32(tutorialTable["E2A3"]);
                }
                else
                {
                    tutorial.E2_A3Clear = Convert.ToInt32(tutorialTable["E2_A3Clear"]);
                }

                //--------------------------

                if (tutorialTable["E3A1"] != null)
                {
                    tutorial.E3_A1Clear = Convert.ToInt32(tutorialTable["E3A1"]);
                }
                else
                {
                    tutorial.E3_A1Clear = Convert.ToInt32(tutorialTable["E3_A1Clear"]);
                }

                if (tutorialTable["E3A2"] != null)
                {
                    tutorial.E3_A2Clear = Convert.ToInt32(tutorialTable["E3A2"]);
                }
                else
                {
                    tutorial.E3_A2Clear = Convert.ToInt32(tutorialTable["E3_A2Clear"]);
                }

                if (tutorialTable["E3A3"] != null)
                {
                    tutorial.E3_A3Clear = Convert.ToInt32(tutorialTable["E3A3"]);
                }
                else
                {
                    tutorial.E3_A3Clear = Convert.ToInt32(tutorialTable["E3_A3Clear"]);
                }

                //--------------------------

                if (tutorialTable["E4A1"] != null)
                {
                    // Episode 4 flags are read only from "E4A1" to "E4A3".
                    tutorial.E4_A1Clear = Convert.ToInt32(tutorialTable["E4A1"]);
                }

                if (tutorialTable["E4A2"] != null)
                {
                    tutorial.E4_A2Clear = Convert.ToInt32(tutorialTable["E4A2"]);
                }

                if (tutorialTable["E4A3"] != null)
                {
                    tutorial.E4_A3Clear = Convert.ToInt32(tutorialTable["E4A3"]);
                }
                
                //--------------------------

                if (tutorialTable["HE1A1"] != null)
                {
                    tutorial.H_E1_A1Clear = Convert.ToInt32(tutorialTable["HE1A1"]);
                }
                else
                {
                    tutorial.H_E1_A1Clear = Convert.ToInt32(tutorialTable["H_E1_A1Clear"]);
                }

                if (tutorialTable["HE1A2"] != null)
                {
                    tutorial.H_E1_A2Clear = Convert.ToInt32(tutorialTable["HE1A2"]);
                }
                else
                {
                    tutorial.H_E1_A2Clear = Convert.ToInt32(tutorialTable["H_E1_A2Clear"]);
                }

                if (tutorialTable["HE1A3"] != null)
                {
                    tutorial.H_E1_A3Clear = Convert.ToInt32(tutorialTable["HE1A3"]);
                }
                else
                {
                    tutorial.H_E1_A3Clear = Convert.ToInt32(tutorialTable["H_E1_A3Clear"]);
                }

                //--------------------------
                
                if (tutorialTable["HE2A1"] != null)
                {
                    tutorial.H_E2_A1Clear = Convert.ToInt32(tutorialTable["HE2A1"]);
                }
                else
                {
                    tutorial.H_E2_A1Clear = Convert.ToInt32(tutorialTable["H_E2_A1Clear"]);
                }

                if (tutorialTable["HE2A2"] != null)
                {
                    tutorial.H_E2_A2Clear = Convert.ToInt32(tutorialTable["HE2A2"]);
                }
                else
                {
                    tutorial.H_E2_A2Clear = Convert.ToInt32(tutorialTable["H_E2_A2Clear"]);
                }

                if (tutorialTable["HE2A3"] != null)
                {
                    tutorial.H_E2_A3Clear = Convert.ToInt32(tutorialTable["HE2A3"]);
                }
                else
                {
                    tutorial.H_E2_A3Clear = Convert.ToInt32(tutorialTable["H_E2_A3Clear"]);
                }

                //--------------------------

                if (tutorialTable["HE3A1"] != null)
                {
                    tutorial.H_E3_A1Clear = Convert.ToInt32(tutorialTable["HE3A1"]);
                }
                else
                {
                    tutorial.H_E3_A1Clear = Convert.ToInt32(tutorialTable["H_E3_A1Clear"]);
                }

                if (tutorialTable["HE3A2"] != null)
                {
                    tutorial.H_E3_A2Clear = Convert.ToInt32(tutorialTable["HE3A2"]);
                }
                else
                {
                    tutorial.H_E3_A2Clear = Convert.ToInt32(tutorialTable["H_E3_A2Clear"]);
                }

                if (tutorialTable["HE3A3"] != null)
                {
                    tutorial.H_E3_A3Clear = Convert.ToInt32(tutorialTable["HE3A3"]);
                }
                else
                {
                    tutorial.H_E3_A3Clear = Convert.ToInt32(tutorialTable["H_E3_A3Clear"]);
                }

                //--------------------------

                if (tutorialTable["HE4A1"] != null)
                {
                    // Hard episode 4 flags are read only from "HE4A1" to "HE4A3".
                    tutorial.H_E4_A1Clear = Convert.ToInt32(tutorialTable["HE4A1"]);
                }

                if (tutorialTable["HE4A2"] != null)
                {
                    tutorial.H_E4_A2Clear = Convert.ToInt32(tutorialTable["HE4A2"]);
                }

                if (tutorialTable["HE4A3"] != null)
                {
                    tutorial.H_E4_A3Clear = Convert.ToInt32(tutorialTable["HE4A3"]);
                }

                if (tutorialTable["OH"] != null)
                {
                    tutorial.OpenHardMode = Convert.ToInt32(tutorialTable["OH"]);
                }
                else
                {
                    tutorial.OpenHardMode = Convert.ToInt32(tutorialTable["OpenHardMode"]);
                }

            }

            if (decHashTable["CompulsionReward"] != null)
            {
                Hashtable table = decHashTable["CompulsionReward"] as Hashtable;
                // R0 to R8 are read directly with no fallback keys. Missing ones become 0.
                compulsionReward.R0 = System.Convert.ToInt32(table["R0"]);
                compulsionReward.R1 = System.Convert.ToInt32(table["R1"]);
                compulsionReward.R2 = System.Convert.ToInt32(table["R2"]);
                compulsionReward.R3 = System.Convert.ToInt32(table["R3"]);
                compulsionReward.R4 = System.Convert.ToInt32(table["R4"]);
                compulsionReward.R5 = System.Convert.ToInt32(table["R5"]);
                compulsionReward.R6 = System.Convert.ToInt32(table["R6"]);
                compulsionReward.R7 = System.Convert.ToInt32(table["R7"]);
                compulsionReward.R8 = System.Convert.ToInt32(table["R8"]);
            }

            //기타----------------------
            //Stage Records
            if (decHashTable["P_SR"] != null)
            {
                // From here on, values kept in PlayerPrefs are restored with the "P_" key first,
                // then the long key, then an empty default. Stage records are the exception among
                // these, because GetDictionaryStageRecords is called only when "P_SR" is absent.
                PlayerPrefs.SetString("StageRecords", decHashTable["P_SR"].ToString());
            }
            else
            {
                if (decHashTable["StageRecords"] != null)
                {
                    PlayerPrefs.SetString("StageRecords", decHashTable["StageRecords"].ToString());
                }
                else
                {
                    PlayerPrefs.SetString("StageRecords", string.Empty);
                }
                StageManager.GetDictionaryStageRecords();
            }

            //PlayerRecord
            if (decHashTable["P_PR"] != null)
            {
                // Each of these keys is overwritten on every load, so values left by an earlier
                // profile do not survive a load that lacks them.
                PlayerPrefs.SetString("PlayerRecord", decHashTable["P_PR"].ToString());
            }
			else if (decHashTable["PlayerRecord"] != null)
            {
                PlayerPrefs.SetString("PlayerRecord", decHashTable["PlayerRecord"].ToString());
            }
            else
            {
                PlayerPrefs.SetString("PlayerRecord", string.Empty);
            }

            //SaveAchievement
            if (decHashTable["P_SA"] != null)
            {
                PlayerPrefs.SetString("SaveAchievement", decHashTable["P_SA"].ToString());
            }
			else if (decHashTable["SaveAchievement"] != null)
            {
                PlayerPrefs.SetString("SaveAchievement", decHashTable["SaveAchievement"].ToString());
            }
            else
            {
                PlayerPrefs.SetString("SaveAchievement", string.Empty);
            } 
			
			//collection_Enemies
			if (decHashTable["P_CE"] != null)
            {
                // The enemy collection string is decrypted with the other mode flag only to check
                // its shape. A table with a "collection_Enemies" list is stored under that key and
                // "collection_Enemy" is deleted; otherwise it goes to "collection_Enemy". Both
                // keys get the still-encrypted string.
                string EncodeStr = Encryptor.GetDecryptString(decHashTable["P_CE"].ToString(), false);
                Hashtable Enemy_Decoded = JSON.JsonDecode(EncodeStr) as Hashtable;
                if(Enemy_Decoded != null){
                    // The cast throws when "collection_Enemies" holds a value that is not a list,
                    // and that fails the load.
                    ArrayList check = (ArrayList)Enemy_Decoded["collection_Enemies"];
                    if(check != null){
                        PlayerPrefs.SetString("collection_Enemies", decHashTable["P_CE"].ToString());
                        PlayerPrefs.DeleteKey("collection_Enemy");
                    }else{
                        PlayerPrefs.SetString("collection_Enemy", decHashTable["P_CE"].ToString());
                        PlayerPrefs.DeleteKey("collection_Enemies");
                    }
                }
            }
			else if (decHashTable["collection_Enemy"] != null)
            {
                PlayerPrefs.SetString("collection_Enemy", decHashTable["collection_Enemy"].ToString());
                PlayerPrefs.DeleteKey("collection_Enemies");
            }
            else
            {
                // With neither source present both collection keys are emptied. If "P_CE" exists
                // but does not decode to a table, neither key is written.
                PlayerPrefs.SetString("collection_Enemy", string.Empty);
                PlayerPrefs.SetString("collection_Enemies", string.Empty);
            } 
			
			//collection_SATI
			if (decHashTable["P_CS"] != null)
            {
                PlayerPrefs.SetString("collection_SATI", decHashTable["P_CS"].ToString());
            }
			else if (decHashTable["collection_SATI"] != null)
            {
                PlayerPrefs.SetString("collection_SATI", decHashTable["collection_SATI"].ToString());
            }
            else
            {
                PlayerPrefs.SetString("collection_SATI", string.Empty);
            } 
            
            //collection_MINISATI
			if (decHashTable["P_CP"] != null)
            {
                PlayerPrefs.SetString("collection_MINISATI", decHashTable["P_CP"].ToString());
            }
			else if (decHashTable["collection_MINISATI"] != null)
            {
                PlayerPrefs.SetString("collection_MINISATI", decHashTable["collection_MINISATI"].ToString());
            }
            else
            {
                PlayerPrefs.SetString("collection_MINISATI", string.Empty);
            } 
			
			//RandomItem
			if (decHashTable["P_IR"] != null)
            {
                // -1 is the RandomItem default here, the same value InitData writes.
                PlayerPrefs.SetInt("RandomItem", System.Convert.ToInt32(decHashTable["P_IR"]));
            }
			else if (decHashTable["RandomItem"] != null)
            {
                PlayerPrefs.SetInt("RandomItem", System.Convert.ToInt32(decHashTable["RandomItem"]));
            }
            else
            {
                PlayerPrefs.SetInt("RandomItem", -1);
            }
			
			//CurrentSelectedTeam
			if (decHashTable["P_ST"] != null)
            {
                PlayerPrefs.SetInt("CurrentSelectedTeam", System.Convert.ToInt32(decHashTable["P_ST"]));
            }
			else if (decHashTable["CurrentSelectedTeam"] != null)
            {
                PlayerPrefs.SetInt("CurrentSelectedTeam", System.Convert.ToInt32(decHashTable["CurrentSelectedTeam"]));
            }
            else
            {
                PlayerPrefs.SetInt("CurrentSelectedTeam", 0);
            }
			
			//AllyState
			if (decHashTable["P_S0"] != null)
            {
                // Restored here and unpacked into the selection keys by the LoadAllyState call at
                // the end.
                PlayerPrefs.SetString("AllyState", decHashTable["P_S0"].ToString());
            }
			else if (decHashTable["AllyState"] != null)
            {
                PlayerPrefs.SetString("AllyState", decHashTable["AllyState"].ToString());
            }
            else
            {
                PlayerPrefs.SetString("AllyState", string.Empty);
            } 
			
			//DailyGift
			if (decHashTable["P_DG"] != null)
            {
                PlayerPrefs.SetString("DailyGift", decHashTable["P_DG"].ToString());
            }
			else if (decHashTable["DailyGift"] != null)
            {
                PlayerPrefs.SetString("DailyGift", decHashTable["DailyGift"].ToString());
            }
            else
            {
                PlayerPrefs.SetString("DailyGift", string.Empty);
            } 
			
			//BatteryPriceScale
			if (decHashTable["P_BS"] != null)
            {
                PlayerPrefs.SetInt("BatteryPriceScale", System.Convert.ToInt32(decHashTable["P_BS"]));
            }
			else if (decHashTable["BatteryPriceScale"] != null)
            {
                PlayerPrefs.SetInt("BatteryPriceScale", System.Convert.ToInt32(decHashTable["BatteryPriceScale"]));
            }
            else
            {
                PlayerPrefs.SetInt("BatteryPriceScale", 0);
            }

            // The share date has no fallback. When "_S" is absent, "_Share" keeps whatever the
            // device already held, since ResetGameData does not clear PlayerPrefs.
            if(decHashTable["_S"] != null){
                PlayerPrefs.SetString("_Share", decHashTable["_S"].ToString());
            }

            if (decHashTable["P_FS"] != null)
            {
                PlayerPrefs.SetInt("FirstForceGameStart", System.Convert.ToInt32(decHashTable["P_FS"]));
            }
            else if (decHashTable["FirstForceGameStart"] != null)
            {
                PlayerPrefs.SetInt("FirstForceGameStart", System.Convert.ToInt32(decHashTable["FirstForceGameStart"]));
            }
            else
            {
                PlayerPrefs.SetInt("FirstForceGameStart", 0);
            }

            if (decHashTable["P_FBI"] != null)
            {
                PlayerPrefs.SetString("FBInvite", decHashTable["P_FBI"].ToString());
            }
            else if (decHashTable["FBInvite"] != null)
            {
                PlayerPrefs.SetString("FBInvite", decHashTable["FBInvite"].ToString());
            }
            else
            {
                // InitFBInviteID writes {"FBInvite":[]} to the key itself and returns the same
                // string, so the key is set twice to identical text.
                PlayerPrefs.SetString("FBInvite", InitFBInviteID);
            }
            
            // "PEve" is copied only when present and otherwise left as the device had it.
            if (decHashTable["PEve"] != null)
            {
                PlayerPrefs.SetString("PEve", decHashTable["PEve"].ToString());
            }
            
            // Runs last, so the selection keys come from the "AllyState" restored just above and
            // not from earlier device state.
            LoadAllyState();
        }
        catch
        {
            // Any failure above discards the partly filled state, marks it loaded again and builds
            // a new game. InitData then clears "GameData" and saves the new game through
            // SaveAllyState.
            ResetGameData();
            OnSuccessLoad = true;
            InitData();
        }
    }
    
    /// <summary>
    /// Builds the save table: user, item, tutorial and compulsion sections are always written,
    /// while the SATI, pet, furniture, blueprint and gacha lists are written only when non-empty.
    /// Values kept in PlayerPrefs are copied under "P_" keys plus "_S" and "PEve". The table is
    /// JSON-encoded and encrypted with the same mode flag LoadGameData decrypts with.
    /// </summary>
    public static string GetSaveData()
    {

	    Hashtable saveHashTable = new Hashtable();

	    Hashtable aUserData = new Hashtable();
        // Gold, Cash, Level and Exp use their long names, and every later user field uses the
        // short key that LoadGameData tries first.
        aUserData["Gold"] = userinfo.Gold.get();
        aUserData["Cash"] = userinfo.Cash.get();
        aUserData["Level"] = userinfo.Level.get();
        aUserData["Exp"] = userinfo.Exp.get();
        aUserData["F"] = userinfo.Fatigability.get();
        // Dates are written as 14-digit yyyyMMddHHmmss, the form LoadGameData parses.
        aUserData["FT"] = userinfo.FatigabilityLastChargingTime.ToString("yyyyMMddHHmmss");
        aUserData["CT"] = userinfo.CatReturnTime.ToString("yyyyMMddHHmmss");
        aUserData["ISlot"] = userinfo.IsOpenedMiniSATISlot.get();
        aUserData["IL"] = userinfo.MiniSATIInventoryLevel.get();
        aUserData["AC"] = userinfo.KillAppleCount.get();
        aUserData["OC"] = userinfo.KillOrangeCount.get();
        aUserData["PC"] = userinfo.KillPineappleCount.get();
        aUserData["SC"] = userinfo.KillStrawberryCount.get();
        aUserData["WC"] = userinfo.KillWatermelonCount.get();
        aUserData["BC"] = userinfo.KillBananaCount.get();
        
        aUserData["KP"] = userinfo.KillPearCount.get();
        aUserData["KB"] = userinfo.KillBigAppleCount.get();
        aUserData["KD"] = userinfo.KillDragonFruitCount.get();
        aUserData["KG"] = userinfo.KillGrapeCount.get();
        
        aUserData["CR"] = userinfo.ClearRound.get();
        aUserData["CE"] = userinfo.ClearEpisode.get();
        aUserData["CHR"] = userinfo.ClearHardRound.get();
        aUserData["CHE"] = userinfo.ClearHardEpisode.get();
        aUserData["EL"] = userinfo.EarthLevel.get();
	    aUserData["SCTS"] = userinfo.saveCountToServer;
        aUserData["DGC"] = userinfo.DailyGiftCount.get();
        aUserData["DGDC"] = userinfo.DailyGiftDayChecker.get();
        aUserData["PEC"] = userinfo.PetEventCount.get();
        aUserData["GEP"] = userinfo.GetEventPetFlag.get();
        aUserData["IARC"] = userinfo.IsAppRatingCheck.get();	//Bool
        aUserData["ICFS"] = userinfo.IsCheckUseFusionSystem.get();	//Bool
        aUserData["ICP_G"] = userinfo.IsCheckPurchaseLimitedPackage_gold.get();	//Bool
        aUserData["ICP_4"] = userinfo.IsCheckPurchaseLimitedPackage_sati4.get();	//Bool
        aUserData["ICP_5"] = userinfo.IsCheckPurchaseLimitedPackage_sati5.get();	//Bool
        aUserData["ICP_6"] = userinfo.IsCheckPurchaseLimitedPackage_sati6.get();	//Bool
        aUserData["ICP_7"] = userinfo.IsCheckPurchaseLimitedPackage_sati7.get();	//Bool
        aUserData["IPAT"] = userinfo.IsPurchaseForAnyItem.get();	//Bool
        aUserData["IPG0"] = userinfo.IsPurchaseGem0.get();	//Bool
        aUserData["IPG1"] = userinfo.IsPurchaseGem1.get();	//Bool
        aUserData["IPG2"] = userinfo.IsPurchaseGem2.get();	//Bool
        aUserData["IPG3"] = userinfo.IsPurchaseGem3.get();	//Bool
        aUserData["IPG4"] = userinfo.IsPurchaseGem4.get();	//Bool
        aUserData["FPPF"] = userinfo.FirstPetPickUpFlag.get();	
        aUserData["FFLF"] = userinfo.FirstFacebookLoginFlag.get();
        aUserData["BA"] = userinfo.BottleLevel_Apple.get();
        aUserData["BO"] = userinfo.BottleLevel_Orange.get();
        aUserData["BS"] = userinfo.BottleLevel_Strawberry.get();
        aUserData["BB"] = userinfo.BottleLevel_Banana.get();
        aUserData["BP"] = userinfo.BottleLevel_Pineapple.get();
        aUserData["BW"] = userinfo.BottleLevel_Watermelon.get();
        aUserData["BH"] = userinfo.BottleLevel_Peach.get();
        aUserData["BR"] = userinfo.BottleLevel_Pear.get();
        aUserData["BBA"] = userinfo.BottleLevel_BigApple.get();
        aUserData["BD"] = userinfo.BottleLevel_DragonFruit.get();
        aUserData["BG"] = userinfo.BottleLevel_Grape.get();
        aUserData["IC"] = userinfo.InviteCount.get();	
        aUserData["IB"] = userinfo.InviteBonusCash.get();	
        aUserData["SAC"] = userinfo.ShowAdCount.get();
        aUserData["LIT"] = userinfo.LastInviteTime.ToString("yyyyMMddHHmmss");
        saveHashTable["User"] = aUserData;

        // Left out when empty. A load then finds no "SATI" key, and SaveGameData refuses to write
        // an empty SATI list anyway.
        if (satis.Count > 0)
        {
            ArrayList SATIList = new ArrayList();
            for (int i = 0; i < satis.Count; i++)
            {
                SATI aSATI = satis[i];
                Hashtable aSATIData = new Hashtable();
                aSATIData["T"] = aSATI.Type.get();
                aSATIData["L"] = aSATI.Level.get();
                aSATIData["B"] = aSATI.BaseSkillLevel.get();
                aSATIData["S0"] = aSATI.Skill0LockOutState.get();
                aSATIData["S1"] = aSATI.Skill1LockOutState.get();
                SATIList.Add(aSATIData);
            }
            saveHashTable["SATI"] = SATIList;
        }

        if (pets.Count > 0)
        {
            ArrayList PETList = new ArrayList();
            for (int i = 0; i < pets.Count; i++)
            {
                Pet aPET = pets[i];
                Hashtable aPETData = new Hashtable();
                aPETData["T"] = aPET.Type.get();
                aPETData["C"] = aPET.Code;
                aPETData["L"] = aPET.Level.get();
                // BonusRate is stored as a float. On load it is parsed back from its string form.
                aPETData["B"] = aPET.BonusRate;
                PETList.Add(aPETData);
            }
            saveHashTable["PETS"] = PETList;
        }
        
        if (furniture.Count > 0)
        {
            ArrayList FurnitureList = new ArrayList();
            for (int i = 0; i < furniture.Count; i++)
            {
                FURNITURE furn = furniture[i];
                Hashtable furnitureData = new Hashtable();
                furnitureData["N"] = furn.Number;
                furnitureData["I"] = furn.Index;
                furnitureData["W"] = furn.IsNew;
                FurnitureList.Add(furnitureData);
            }
            saveHashTable["FURNITURE"] = FurnitureList;
        }

        // Items are always written, which the unguarded read of this section during load depends
        // on.
        Hashtable itemData = new Hashtable();
        itemData["B"] = items.BoomItemCount.get();
        itemData["R"] = items.RevivalItemCount.get();
        itemData["G"] = items.RandomItemCupon.get();
        itemData["C0"] = items.NormalCapsuleCupon.get();
        itemData["C1"] = items.RareCapsuleCupon.get();
        saveHashTable["Items"] = itemData;

        if (blueprint.Count > 0)
        {
            ArrayList BluePrintList = new ArrayList();
            for (int i = 0; i < blueprint.Count; i++)
            {
                Blueprint aBluePrint = blueprint[i];
                Hashtable aBluePrintData = new Hashtable();
                aBluePrintData["S"] = aBluePrint.SATIType.get();
                aBluePrintData["C"] = aBluePrint.CurrentCount.get();
                aBluePrintData["A"] = aBluePrint.CurrentAnimCount.get();
                // MaxCountCheck runs after this entry's counts were copied, so the table holds the
                // values from before the check and any change it makes is saved on the next call.
                aBluePrint.MaxCountCheck();
                BluePrintList.Add(aBluePrintData);
            }
            saveHashTable["BluePrint"] = BluePrintList;
        }

        if (GachaProb.Count > 0)
        {
            ArrayList Pet_GatchaProb = new ArrayList();
            for (int i = 0; i < GachaProb.Count; i++)
            {
                PetGachaProbability aGachaProb = GachaProb[i];
                Hashtable aGachaProbData = new Hashtable();
                aGachaProbData["R"] = aGachaProb.RareIs_1.get();
                aGachaProbData["1C"] = aGachaProb._1Star.get();
                aGachaProbData["2C"] = aGachaProb._2Star.get();
                aGachaProbData["3C"] = aGachaProb._3Star.get();
                aGachaProbData["4C"] = aGachaProb._4Star.get();
                aGachaProbData["5C"] = aGachaProb._5Star.get();
                Pet_GatchaProb.Add(aGachaProbData);
            }
            saveHashTable["PetGachaProbability"] = Pet_GatchaProb;
        }

        // Tutorial flags always use the short keys, including "GF" and the episode 4 keys, which
        // have no long-key form.
        Hashtable tutorialData = new Hashtable();
        tutorialData["GF"] = tutorial.GetFreeItem;
        tutorialData["SU"] = tutorial.SATI_Shield_Upgrade;
        tutorialData["MP"] = tutorial.MiniSATIPickup;
        tutorialData["MU"] = tutorial.MiniSATIUpgrade;
        tutorialData["A1C"] = tutorial.Act1Clear;
        tutorialData["B"] = tutorial.GetBlueprint;
        tutorialData["IG"] = tutorial.GetItem_RandomCapsule;
        tutorialData["IB"] = tutorial.GetItem_BombCapsule;
        tutorialData["IR"] = tutorial.GetItem_RevivalCapsule;
        tutorialData["R"] = tutorial.GetRefrigerator;
        tutorialData["T"] = tutorial.GetTV;
        tutorialData["C"] = tutorial.GetCat;
        tutorialData["F"] = tutorial.MiniSATIFusion;
        
        tutorialData["E1A2"] = tutorial.E1_A2Clear;
        tutorialData["E1A3"] = tutorial.E1_A3Clear;
        tutorialData["E2A1"] = tutorial.E2_A1Clear;
        tutorialData["E2A2"] = tutorial.E2_A2Clear;
        tutorialData["E2A3"] = tutorial.E2_A3Clear;
        tutorialData["E3A1"] = tutorial.E3_A1Clear;
        tutorialData["E3A2"] = tutorial.E3_A2Clear;
        tutorialData["E3A3"] = tutorial.E3_A3Clear;
        tutorialData["E4A1"] = tutorial.E4_A1Clear;
        tutorialData["E4A2"] = tutorial.E4_A2Clear;
        tutorialData["E4A3"] = tutorial.E4_A3Clear;

        tutorialData["HE1A1"] = tutorial.H_E1_A1Clear;
        tutorialData["HE1A2"] = tutorial.H_E1_A2Clear;
        tutorialData["HE1A3"] = tutorial.H_E1_A3Clear;
        tutorialData["HE2A1"] = tutorial.H_E2_A1Clear;
        tutorialData["HE2A2"] = tutorial.H_E2_A2Clear;
        tutorialData["HE2A3"] = tutorial.H_E2_A3Clear;
        tutorialData["HE3A1"] = tutorial.H_E3_A1Clear;
        tutorialData["HE3A2"] = tutorial.H_E3_A2Clear;
        tutorialData["HE3A3"] = tutorial.H_E3_A3Clear;
        tutorialData["HE4A1"] = tutorial.H_E4_A1Clear;
        tutorialData["HE4A2"] = tutorial.H_E4_A2Clear;
        tutorialData["HE4A3"] = tutorial.H_E4_A3Clear;

        
        tutorialData["OH"] = tutorial.OpenHardMode;

        saveHashTable["Tutorial"] = tutorialData;

        // R0 to R8 are written under their own names, the only keys LoadGameData reads for them.
        Hashtable compulsionData = new Hashtable();
        compulsionData["R0"] = compulsionReward.R0;
        compulsionData["R1"] = compulsionReward.R1;
        compulsionData["R2"] = compulsionReward.R2;
        compulsionData["R3"] = compulsionReward.R3;
        compulsionData["R4"] = compulsionReward.R4;
        compulsionData["R5"] = compulsionReward.R5;
        compulsionData["R6"] = compulsionReward.R6;
        compulsionData["R7"] = compulsionReward.R7;
        compulsionData["R8"] = compulsionReward.R8;
        saveHashTable["CompulsionReward"] = compulsionData;
        
        
        
        //기타-------------------------------------

        saveHashTable["P_SR"] = PlayerPrefs.GetString("StageRecords", string.Empty);

        // From here the PlayerPrefs copies use "P_" keys, which LoadGameData reads before the long
        // names.
        if (PlayerPrefs.GetString("PlayerRecord", string.Empty) != null)
        {
            saveHashTable["P_PR"] = PlayerPrefs.GetString("PlayerRecord", string.Empty);
        }
        else
        {
            saveHashTable["P_PR"] = string.Empty;
        }

        //SaveAchievement
        if (PlayerPrefs.GetString("SaveAchievement", string.Empty) != null)
        {
            saveHashTable["P_SA"] = PlayerPrefs.GetString("SaveAchievement", string.Empty);
        }
        else
        {
            saveHashTable["P_SA"] = string.Empty;
        }

         //collection_Enemies
         saveHashTable["P_CE"] = PlayerPrefs.GetString("collection_Enemies",string.Empty);
         
        //collection_SATI
        if (PlayerPrefs.GetString("collection_SATI", string.Empty) != null)
        {
            saveHashTable["P_CS"] = PlayerPrefs.GetString("collection_SATI", string.Empty);
        }
        else
        {
            saveHashTable["P_CS"] = string.Empty;
        }

        //collection_MINISATI
        if (PlayerPrefs.GetString("collection_MINISATI", string.Empty) != null)
        {
            saveHashTable["P_CP"] = PlayerPrefs.GetString("collection_MINISATI", string.Empty);
        }
        else
        {
            saveHashTable["P_CP"] = string.Empty;
        }

        //RandomItem
        saveHashTable["P_IR"] = PlayerPrefs.GetInt("RandomItem", -1);

        //CurrentSelectedTeam
        saveHashTable["P_ST"] = PlayerPrefs.GetInt("CurrentSelectedTeam", 0);


        //AllyState
        saveHashTable["P_S0"] = PlayerPrefs.GetString("AllyState", string.Empty);

        //DailyGift
        saveHashTable["P_DG"] = PlayerPrefs.GetString("DailyGift", string.Empty);

        //BatteryPriceScale
        saveHashTable["P_BS"] = PlayerPrefs.GetInt("BatteryPriceScale", 0);

        // The share date is written as the raw "_Share" JSON, or an empty string when never set.
        saveHashTable["_S"] = PlayerPrefs.GetString("_Share", string.Empty);
        
        saveHashTable["P_FS"] = PlayerPrefs.GetInt("FirstForceGameStart", 0);

        saveHashTable["P_FBI"] = PlayerPrefs.GetString("FBInvite", string.Empty);
        
        saveHashTable["PEve"] = PlayerPrefs.GetString("PEve", string.Empty);
		
		// The whole table becomes one JSON string before encryption. Any value type
		// JSON.JsonEncode cannot handle would affect the entire save.
		string decData = JSON.JsonEncode(saveHashTable);
        return Encryptor.GetEncryptString(decData, true);
    }
    /// <summary>
    /// New-game state: level and exp 0, one SATI of type 0 added to the collection book, zero gold
    /// and cash, a blueprint for each SATI type 1 to 6, gacha entries for grades 0 to 2, and
    /// furniture entries. It also writes a long list of PlayerPrefs defaults. It ends with
    /// SaveAllyState, which saves the new game when OnSuccessLoad is true.
    /// </summary>
    private static void InitData()
    {
        //유저정보 초기화----------------
        userinfo.Level.set(0);
        userinfo.Exp.set(0);
        satis.Add(new SATI(0, 0, 0));
        BookManager.AddObjectToCollection("SATI", 0);
        userinfo.Gold.set(0);
        userinfo.Cash.set(0);

        // Types 1 to 6 match the range that LoadGameData's blueprint top-up fills.
        for (int i = 1; i < 7; i++)
        {
            blueprint.Add(new Blueprint(i, 0, 0));
        }

        // One entry per grade from 0 to 2. The constructor argument picks the grade.
        GachaProb.Add(new PetGachaProbability(0));
        GachaProb.Add(new PetGachaProbability(1));
        GachaProb.Add(new PetGachaProbability(2));

        // Clears the stored save first. The SaveGameData reached through SaveAllyState at the end
        // writes the new state back.
        PlayerPrefs.SetString("GameData", string.Empty);
        PlayerPrefs.SetInt("Selected_SATI", 0);
        PlayerPrefs.SetInt("Selected_Pet0", -1);
        PlayerPrefs.SetInt("ShowFirstCartoon", 1);
        PlayerPrefs.SetInt("OpenForAccordingToLevel", 0);
        PlayerPrefs.SetInt("isCat", 0);
        StringBuilder sb = new StringBuilder();
        PlayerPrefs.SetInt("currentStage", 0);
        // Adds furniture categories 0 to 10 at index 0, except 2 and 8, which are CAT and TV in
        // the folder-name order used by the furniture name lookups. Nine entries result.
        for (int i = 0; i < 11; i++)
        {
            if (i == 2 || i == 8)
            {
            }
            else
            {
                furniture.Add(new FURNITURE(i, 0, 0));
            }
        }
        PlayerPrefs.SetInt("PlayAnim_HomeLockOut", 0);
        PlayerPrefs.SetInt("PlayAnim_MinisatiLockOut0", 0);
        PlayerPrefs.SetInt("PlayAnim_MinisatiLockOut1", 0);
        PlayerPrefs.SetInt("PlayAnim_FurnitureLockOut", 0);
        PlayerPrefs.SetInt("JuiceNoti0", 0);
        PlayerPrefs.SetInt("JuiceNoti1", 0);
        PlayerPrefs.SetInt("JuiceNoti2", 0);
        PlayerPrefs.SetInt("JuiceNoti3", 0);
        PlayerPrefs.SetInt("JuiceNoti4", 0);

        PlayerPrefs.SetInt("SpecialPurchaseLevel", 1004);

        PlayerPrefs.SetInt("SetNotification", 1);

        PlayerPrefs.SetInt("OneTouchController", 0);

        PlayerPrefs.SetInt("BronzeFurniture", 0);
        PlayerPrefs.SetInt("SilverFurniture0", 0);
        PlayerPrefs.SetInt("SilverFurniture1", 0);
        PlayerPrefs.SetString("ListFriends", string.Empty);
        PlayerPrefs.SetString("FF", string.Empty);
        PlayerPrefs.SetString("SaveLocalRank", string.Empty);
        PlayerPrefs.SetString("ConnectionError", string.Empty);
        PlayerPrefs.SetString("AdcolonyOpenTime", string.Empty);
        PlayerPrefs.SetInt("OpenAllSATI", 0);
        PlayerPrefs.SetInt("OpenAllMiniSATI", 0);
        PlayerPrefs.SetInt("OpenAllFurniture", 0);
        PlayerPrefs.SetInt("OpenAllCat", 0);
        PlayerPrefs.SetInt("OpenAllRound", 0);
        PlayerPrefs.SetInt("OpenAllRound_Hard", 0);
        PlayerPrefs.SetInt("RandomItem", -1);
        PlayerPrefs.SetString("AllyState", string.Empty);
        PlayerPrefs.SetInt("ModeLevel", 0);
        PlayerPrefs.SetString("DailyGift", string.Empty);
        // Packs the defaults written above into "AllyState" and, through SaveGameData, stores the
        // new game.
        GameData.SaveAllyState();
    }

    /// <summary>
    /// Experience needed to leave the given level, taken from CVGoldExp.
    /// </summary>
    public static int GetLevelUpExp(int TmpLevel)
    {
        return CVGoldExp.GetExpUserLevelUp(TmpLevel);
    }

    /// <summary>
    /// Share of the level's requirement already earned, as a float. Example: 50 of 200 gives 0.25.
    /// A requirement of 0 gives infinity, or NaN when exp is also 0.
    /// </summary>
    public static float GetExpPercent(int TmpLevel, int TmpExp)
    {
        return ((float)TmpExp / (float)GetLevelUpExp(TmpLevel));
    }
    /// <summary>
    /// Clamped lookup: an index at or past the end returns the last element. Example: {5,10,20} at
    /// index 7 gives 20. A negative index or an empty array throws.
    /// </summary>
    public static int GetValueInArray(int TmpIndex, int[] valueArray)
    {
        if (TmpIndex < valueArray.Length)
        {
            return (valueArray[TmpIndex]);
        }
        else
        {
            return (valueArray[valueArray.Length - 1]);
        }
    }
    /// <summary>
    /// Groups up to two pets by property, adding class + 1 per pet to the group's TotalClass and
    /// skipping null pets. Two pets of one property share an entry: classes 1 and 2 give TotalClass
    /// 5. Different properties give two entries, with 2 and 3. GetPetsBonusGoldRate uses these
    /// groups.
    /// </summary>
    public static List<PetPlayAbilities> GetPetsPlayAbilities(Pet pet0, Pet pet1)
    {
        List<PetPlayAbilities> resultPetPlayAbilities= new List<PetPlayAbilities>();

        for(int i = 0; i <2; i++)
        {
            Pet setPet = null;
            switch(i)
            {
                case 0:
                    setPet = pet0;
                    break;
                case 1:
                    setPet = pet1;
                    break;

            }
            

            // A null pet adds nothing, so an empty slot has no effect on the grouping.
            if(setPet != null )
            {

                bool isAdd = true;

                int properties = setPet.GetProperties();
                int durabilityClass = setPet.GetClass();
                // Looks for an existing group of the same property. At most one can exist, because
                // each property is added once.
                for(int j = 0; j < resultPetPlayAbilities.Count; j++)
                {
                    if(properties == resultPetPlayAbilities[j].Properties)
                    {
                        isAdd = false;
                        // The +1 makes a class-0 pet count as 1, the same rule GetPetClass uses
                        // for the damage bonus.
                        resultPetPlayAbilities[j].TotalClass = resultPetPlayAbilities[j].TotalClass + durabilityClass + 1;
                        break;
                    }
                }

                if(isAdd)
                {
                    PetPlayAbilities petPlayAbilities = new PetPlayAbilities();
                    petPlayAbilities.Properties = properties;
                    petPlayAbilities.TotalClass = petPlayAbilities.TotalClass +durabilityClass + 1;
                    resultPetPlayAbilities.Add(petPlayAbilities);
                }
            }
        }

        return resultPetPlayAbilities;
    }

    /// <summary>
    /// Sends the cat away: the return time becomes server time now plus the minutes in column 4 of
    /// CV.CatRewardInfo for that cat. It adds one to the daily mission counter when the mission
    /// manager exists, then saves.
    /// </summary>
    public static void SetCatRuturnTime(int CatIndex)
    {
        // CatIndex must be a valid row of CV.CatRewardInfo; an out-of-range index throws.
        userinfo.CatReturnTime = GetCurrentServerTime.AddMinutes((double)CV.CatRewardInfo[CatIndex, 4]);
        if (Mng_DailyMission.Instance != null)
        {
            Mng_DailyMission.Instance.AddValue(MissionKind.B_1_GoCat, 1);
        }
        GameData.SaveGameData();
    }


    /// <summary>
    /// -1 until tutorial.GetCat is above 0. After that, the selected cat index under the CAT key,
    /// default 0, is returned if furniture holds an entry with the CAT number and that index.
    /// Otherwise the key is set to -1 and -1 is returned.
    /// </summary>
    public static int AvailableCatIndex
    {
        get
        {
            int catResult = -1;

            if(tutorial.GetCat > 0)
            {
                bool isOwnCurrentSATI = false;
                // index cat
                catResult = PlayerPrefs.GetInt(CV.furniture.CAT.ToString(), 0);
                // Ownership is checked against the furniture list on every read, so a selection
                // that is no longer owned is cleared here.
                for (int i = 0; i < furniture.Count; i++)
                {
                    if (furniture[i].Number == (int)CV.furniture.CAT && furniture[i].Index == catResult)
                    {
                        isOwnCurrentSATI = true;
                        break;
                    }
                }

                // Writes -1 back, so a later read starts from -1 and returns -1 until a cat is
                // selected again.
                if (!isOwnCurrentSATI)
                {
                    PlayerPrefs.SetInt(CV.furniture.CAT.ToString(), -1);
                    catResult = -1;
                }

            }
            return catResult;
        }
        
    }


        
    /// <summary>
    /// Seconds from the cat's return time to now: negative while the cat is away, zero or positive
    /// once it is back. Example: return at 12:10 and now 12:00 give -600.
    /// </summary>
    public static double GetRaminTimeOfCat
    {
        get
        {
            return (GetCurrentServerTime - userinfo.CatReturnTime).TotalSeconds;
        }
    }

    /// <summary>
    /// For the selected cat, when the trip is still running but the time left exceeds that cat's
    /// full trip length, the return time is reset to a full trip from now and saved. Example: a
    /// 30-minute trip (1800 s) with 2400 s left is reset to 30 minutes from now. Remaining times
    /// within the trip length are left as they are.
    /// </summary>
    public static void CheckAvailableCatTimer()
    {
        int catResult = AvailableCatIndex;
        if (catResult >= 0)
        {


            float DtSeconds = (float) GetRaminTimeOfCat;
        
            // Only a running trip, where the value is negative, is checked. A finished trip is
            // left for the reward code to handle.
            if( DtSeconds < 0){
                //음수값인 경우만
                float totalTime = CV.CatRewardInfo[catResult, 4] * 60f;

                // The minutes from the table are turned into seconds (× 60) to compare with the
                // seconds left.
                if (Mathf.Abs(DtSeconds) > totalTime)
                {
                    userinfo.CatReturnTime = GetCurrentServerTime.AddMinutes((double)CV.CatRewardInfo[catResult, 4]);
                    GameData.SaveGameData();
                }
            
            }            
        }
    }

    


    /// <summary>
    /// On the first call of a new server day, records today and sets both invite counters to 0.
    /// Further calls on the same day change nothing.
    /// </summary>
    public static void CheckInitDailyInvite()
    {
        if(IsDayFirstInvite){
            SetLastInviteDate();
            userinfo.InviteCount.set(0);
            userinfo.InviteBonusCash.set(0);
        }
    }

    /// <summary>
    /// Compares dates only: both times go through a yyyyMMdd round trip, which drops the time of
    /// day. True when today's server date is later than the last invite date. Example: last at
    /// 23:59 and now 00:01 the next day give one day, so true. A last date in the future gives a
    /// negative span, so false.
    /// </summary>
    static bool IsDayFirstInvite
    {
        get
        {
            bool Response = false;

            TimeSpan span= DateTime.ParseExact(GetCurrentServerTime.ToString("yyyyMMdd"), "yyyyMMdd", null) - DateTime.ParseExact(userinfo.LastInviteTime.ToString("yyyyMMdd"), "yyyyMMdd", null);
            
			// TotalDays of two midnights is a whole number, so the test is true from the first
			// second of the next server day.
			if(span.TotalDays > 0){
                
                Response = true;
            }


            return Response;
        }

    }

    /// <summary>
    /// Stores midnight of today's server date as the last invite time, then saves the game so the
    /// stamp persists.
    /// </summary>
    static void SetLastInviteDate()
    {
        userinfo.LastInviteTime = DateTime.ParseExact(GetCurrentServerTime.ToString("yyyyMMdd"), "yyyyMMdd", null);
        SaveGameData();
    }

    /// <summary>
    /// Adds an ID with an expiry of the current server date's midnight plus 7 days, in 14-digit
    /// form, to the list in "FBInvite", unless the ID is already listed. Example: an ID added at
    /// any time on day D expires at D+7 00:00:00. The game is saved in every case, even when
    /// nothing was added.
    /// </summary>
    public static void AddFBInviteID(string FBID)
    {

        string globalHashData = PlayerPrefs.GetString("FBInvite", string.Empty);
		
		// An empty key starts from an empty list, and InitFBInviteID writes that list to
		// PlayerPrefs at once.
		if (string.IsNullOrEmpty(globalHashData)) {
			globalHashData = InitFBInviteID;
		}
		
		Hashtable globalTable = JSON.JsonDecode(globalHashData) as Hashtable;
        // Data that does not decode to a table is replaced with a fresh empty list rather than
        // rejected.
        if (globalTable == null)
        {
            globalHashData = InitFBInviteID;
            globalTable = JSON.JsonDecode(globalHashData) as Hashtable;
        }        

        if (globalTable != null)
        {
            ArrayList globalList = (ArrayList)globalTable["FBInvite"];
            if (globalList != null)
            {
                bool isInsert = true;

                // Each stored entry is compared by its "I" field as a string; an entry without "I"
                // throws.
                for (int i = 0; i < globalList.Count; i++)
                {
                    Hashtable itemTable = (Hashtable)globalList[i];

                    if (string.Equals(FBID, itemTable["I"].ToString())){
                        isInsert = false;
                        break;
                    }
                }

                if (isInsert)
                {
                    Hashtable newTable = new Hashtable();
                    newTable["I"] = FBID;
                    // The date round trip drops the time of day, so every invite added on one
                    // server day expires at the same moment.
                    newTable["T"] = (DateTime.ParseExact(GetCurrentServerTime.ToString("yyyyMMdd"), "yyyyMMdd", null)).AddDays(7).ToString("yyyyMMddHHmmss");
                    globalList.Add(newTable);

                    globalTable["FBInvite"] = globalList;

                    globalHashData = JSON.JsonEncode(globalTable);
                    
                    PlayerPrefs.SetString("FBInvite", globalHashData);

                }
            }
        }
        // Saves the game so that "FBInvite" travels in the save table as "P_FBI".
        SaveGameData();
    }
    
    /// <summary>
    /// True when the ID is in the "FBInvite" list. An empty key gives false and, unlike
    /// AddFBInviteID, writes nothing.
    /// </summary>
    public static bool IsExistInFBInviteID(string FBID)
    {

        string globalHashData = PlayerPrefs.GetString("FBInvite", string.Empty);

        if(string.IsNullOrEmpty(globalHashData )){
            return false;
        }

        bool isInsert = false;

        Hashtable globalTable = JSON.JsonDecode(globalHashData) as Hashtable;
        if (globalTable != null)
        {
            ArrayList globalList = (ArrayList)globalTable["FBInvite"];
            if (globalList != null)
            {

                for (int i = 0; i < globalList.Count; i++)
                {
                    Hashtable itemTable = (Hashtable)globalList[i];

                    if (string.Equals(FBID, itemTable["I"].ToString()))
                    {
                        isInsert = true;
                        break;
                    }
                }
            }
        }

        return isInsert;
    }
    
	/// <summary>
	/// A getter with a side effect: every read overwrites "FBInvite" with {"FBInvite":[]} and
	/// returns that string. Reading it in a log or debugger therefore erases the invite list.
	/// </summary>
	private static string InitFBInviteID
	{
		get
		{
			Hashtable saveHashTable = new Hashtable();
			ArrayList globalList = new ArrayList();
			saveHashTable["FBInvite"] = globalList;
			
			string data = JSON.JsonEncode(saveHashTable);
			PlayerPrefs.SetString("FBInvite", data);
			
			return data;
		}
	}

    /// <summary>
    /// Removes invites whose expiry has passed by server time. It writes the list back only when at
    /// least one entry was removed, and does not call SaveGameData, so the save table picks up the
    /// change on the next save.
    /// </summary>
    public static void CheckRemoveInviteID()
    {

        string globalHashData = PlayerPrefs.GetString("FBInvite", string.Empty);
        
        if(string.IsNullOrEmpty(globalHashData )){
            return ;
        }

        Hashtable globalTable = JSON.JsonDecode(globalHashData) as Hashtable;
        if (globalTable != null)
        {
            ArrayList globalList = (ArrayList)globalTable["FBInvite"];
            if (globalList != null)
            {
                bool isRemove = false;
                // Restarts the scan after each removal because RemoveAt shifts later entries down.
                // The outer loop ends after a full pass that removes nothing, so n expired entries
                // take n + 1 passes.
                while (true)
                {
                    bool isCheck = true;

                    for (int i = 0; i < globalList.Count; i++)
                    {
                        Hashtable itemTable = (Hashtable)globalList[i];
                        DateTime limitData = DateTime.ParseExact(itemTable["T"].ToString(), "yyyyMMddHHmmss", null);
                        // An expiry equal to the current time gives 0 seconds and is kept; only
                        // expiries strictly in the past are removed.
                        if((limitData- GetCurrentServerTime).TotalSeconds < 0){
                            isRemove = true;
                            
                            globalList.RemoveAt(i);
                            isCheck = false;
                            break;
                        }
                    }

                    if (isCheck) break;
                }

                // The string is re-encoded only after removals, so an unchanged list leaves the
                // stored text exactly as it was.
                if (isRemove)
                {
                    globalTable["FBInvite"] = globalList;

                    globalHashData = JSON.JsonEncode(globalTable);
                    
                    PlayerPrefs.SetString("FBInvite", globalHashData);
                }
            }
        }
    }
    
}
