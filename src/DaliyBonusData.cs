/*
 * Works out the daily bonus streak by comparing the saved collection day with the day of
 * ConnectInternet.instance.connectTime. GetInstance loads both saved values once, and each
 * property setter writes its change straight back. CollectDailyBonus reads the current index and
 * value, then records that index and today's day number, after which CanCollectBonus is false and
 * GetCurBonusIndex returns 0 until the day changes.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using LitJson;

/// <summary>
/// Daily bonus state kept in PlayerPrefs: the day number and streak index of the last collection.
/// </summary>
public class DaliyBonusData {
    private static DaliyBonusData instance;

    private int lastCollectBonusDay;
    private int lastCollectBonusIndex;


    public const int MaxCollectIndex = 7;

    public int LastCollectBonusDay
    {
        get
        {
            return lastCollectBonusDay;
        }
        set
        {
            lastCollectBonusDay = value;
            PlayerPrefs.SetInt("DaliyBonusData_LastCollectBonusDay", lastCollectBonusDay);
        }
    }
    public int LastCollectBonusIndex
    {
        get
        {
            return lastCollectBonusIndex;
        }
        set
        {
            lastCollectBonusIndex = value;
            PlayerPrefs.SetInt("DailyBonusData_LastCollectBonusIndex",lastCollectBonusIndex);
        }
    }

    public static DaliyBonusData GetInstance()
    {
        if (instance == null)
        {
            instance = new DaliyBonusData();
            instance.lastCollectBonusDay = PlayerPrefs.GetInt("DaliyBonusData_LastCollectBonusDay",0);
            instance.lastCollectBonusIndex = PlayerPrefs.GetInt("DailyBonusData_LastCollectBonusIndex",0);
        }
        return instance;
    }


    public int GetCurBonusIndex()
    {
        // Example: index 3 collected yesterday gives 4; index 7 yesterday wraps to 1; a gap of two
        // or more days resets to 1; a negative gap, with the time earlier than the saved day,
        // keeps this default of 1.
        int index = 1;

        DateTime now = ConnectInternet.instance.connectTime;
        int intervalDay = DayNumber(now) - GetInstance().LastCollectBonusDay;
        if (intervalDay == 0)
        {
            index = 0;//已领取
        }else if (intervalDay == 1)
        {
            index = GetInstance().LastCollectBonusIndex + 1;

            if (index > MaxCollectIndex)
            {
                index = 1;
            }
        }else if (intervalDay > 1)
        {
            index = 1;
        }


        return index;
    }

    public bool CanCollectBonus()
    {

        DateTime now = ConnectInternet.instance.connectTime;
        // Only a same-day match blocks collection, so any other day, even an earlier one, allows
        // it.
        if (GetInstance().LastCollectBonusDay == DayNumber(now))
        {
            return false;
        }


        return true;
    }

    public float GetCurRewardValue()
    {
        int index = GetCurBonusIndex();
        return GetBonusValueWithDayIndex(index);
    }

    public float CollectDailyBonus()
    {

        // Called on a day already collected, this gives index 0 and value 0 and saves index 0, so
        // the next day's streak restarts at 1.
        int index = GetCurBonusIndex();
        DateTime now = ConnectInternet.instance.connectTime;
        float value = GetBonusValueWithDayIndex(index);

        GetInstance().LastCollectBonusIndex = index;
        GetInstance().LastCollectBonusDay = DayNumber(now);
        return value;
    }

    /// <summary>
    /// Days counted from year 1, so intervals hold across new year and a year's absence.
    /// </summary>
    static int DayNumber(DateTime day)
    {
        return (int)(day.Date.Ticks / TimeSpan.TicksPerDay);
    }

    public float GetBonusValueWithDayIndex(int index)
    {
        
        // Index 0 yields 0; index 7 yields 35000.
        return index * 5000;
    }

	
}
