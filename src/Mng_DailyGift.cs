/*
 * Runs a once-per-day gift check against server time. Init compares the saved check-in date with
 * the current server time. On a new day it updates the day checker and gift count in
 * GameData.userinfo and opens the gift message box; otherwise it moves on to the next queued
 * popup. SaveCurrentCheckInTime stores today's date as JSON in PlayerPrefs and adds one to the
 * gift count, and SetOnCube grants a cube after a short delay.
 */
using UnityEngine;
using System.Collections;
using System;

public class Mng_DailyGift : MonoBehaviour {

    static Mng_DailyGift s_Instance = null;
    /// <summary>
    /// Looks up the scene object only on first access and caches it; it stays null if no such
    /// object exists.
    /// </summary>
    public static Mng_DailyGift instance {
        get {
            if (s_Instance == null) {
                s_Instance = FindObjectOfType(typeof(Mng_DailyGift)) as Mng_DailyGift;
            }
            return s_Instance;
        }
    }

    public void Init(){
        TimeSpan timeDifference = GameData.GetCurrentServerTime - (LoadLastCheckInTime());
        // Only whole days count. A save made yesterday loads as yesterday's midnight, so at 10:00
        // today the gap is about 1.4 days, which truncates to 1.
        if ((int)timeDifference.TotalDays > 0) {
            PlayerPrefs.SetInt("BatteryPriceScale", 0);
            int timeDifferenceResult = (int)timeDifference.TotalDays + GameData.userinfo.DailyGiftDayChecker.get();
            // Example: a checker of 5 plus a 3-day gap gives 8, so both counters restart at 0
            // before the box opens.
            if (timeDifferenceResult >= 8) {
                GameData.userinfo.DailyGiftDayChecker.set(0);
                GameData.userinfo.DailyGiftCount.set(0);
            }

            Reward(true);

            //타임체크
            if (GameData.userinfo.DailyGiftCount.get() == 0) {
                GameData.userinfo.DailyGiftDayChecker.Add(1);
            } else {
                GameData.userinfo.DailyGiftDayChecker.Add((int)timeDifference.TotalDays);
            }
        } else {
            if(Mng_MessageBoxStack.Instance != null)
            {
                Mng_MessageBoxStack.Instance.ShowNextPopup(false);
            }
        }
    }

    void Reward(bool IsNew) {
        if (Mng_MessageBox.instance != null) {
            Mng_MessageBox.instance.CreateMessageBox_DailyGift(new Vector3(0, 0, -200),IsNew);
        }
    }

    public static DateTime LoadLastCheckInTime() {
        DateTime lastCheckInTime;
        try {
            // Missing or unreadable data falls back to two days before server time, so a first run
            // counts as a new day.
            string savedData = PlayerPrefs.GetString("DailyGift", string.Empty);
            Hashtable ht = Procurios.Public.JSON.JsonDecode(savedData) as Hashtable;
            if (ht != null) {
                lastCheckInTime = DateTime.ParseExact(ht["DailyGift"].ToString(), "yyyyMMdd", null);
            } else {
                lastCheckInTime = GameData.GetCurrentServerTime.AddDays(-2);
            }
        } catch {
            lastCheckInTime = GameData.GetCurrentServerTime.AddDays(-2);
        }
        return lastCheckInTime;
    }

    void CheckDailyGift() {
        FrequencyFunction.OneShotAudio("Sounds/UI/button_click");
        Reward(false);
    }

    public void SaveCurrentCheckInTime() {
        FADebug.Log("CurTime Save");
        GameData.userinfo.DailyGiftCount.Add(1);
        Hashtable ht = new Hashtable();
        // Only the date is kept, so the next check measures from that day's midnight.
        ht["DailyGift"] = GameData.GetCurrentServerTime.ToString("yyyyMMdd");
        string jsonString = Procurios.Public.JSON.JsonEncode(ht);
        PlayerPrefs.SetString("DailyGift", jsonString);
        FADebug.Log(jsonString);
        GameData.SaveGameData();

    }

    public void SetOnCube(CV.CUBE cubeLevel)
    {
        StartCoroutine(WaitEndDailyGift(cubeLevel));

    }
    IEnumerator WaitEndDailyGift(CV.CUBE cubeLevel)
    {
        yield return new WaitForSeconds(0.2f);
        
        if (Mng_Cube.Instance != null)
        {
            Mng_Cube.Instance.Create(cubeLevel);
        }
        AnalyticsManager.Event_GetCube("Daily gift", cubeLevel.ToString());
    }
}
