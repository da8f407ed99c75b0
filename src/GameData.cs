/*
 * Lazily created singleton for player currency, experience, level and bet. Every setter writes its
 * value to PlayerPrefs under its own key constant, and several also broadcast on that key through
 * Messenger. InitData reads the saved values back. LoadLevelInfo and LoadBetInfo fill the grade
 * and bet tables from JSON in StreamingAssets, and LevelUPNeedExp, MaxBetID, CurBet and
 * GetCurMaxBet index into those tables, so they need the coroutines to have finished first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using UnityEngine.UI;

public class GameData
{
    /// <summary>
    /// 单件
    /// </summary>
    private static GameData _instance;
    /// <summary>
    /// 总Credits
    /// </summary>
    public const string totalCreditsStr = "GameData_TotalCredits";

    private float totalCredits;
    public float TotalCredits
    {
        get { return totalCredits; }
        set
        {
            float oldValue = totalCredits;
            totalCredits = value;
            PlayerPrefs.SetFloat(GameData.totalCreditsStr, totalCredits);
            // Listeners receive the old and new totals, and the message key is the same string as
            // the PlayerPrefs key.
            Messenger.Broadcast<float, float>(GameData.totalCreditsStr, oldValue, totalCredits);
        }
    }

    public const string totalDiamondsStr = "GameData_TotalDiamonds";
    private float totalDiamonds;
    public float TotalDiamonds
    {
        get { return totalDiamonds; }
        set
        {
            totalDiamonds = value;
            PlayerPrefs.SetFloat(GameData.totalDiamondsStr, totalDiamonds);
        }
    }

    /// <summary>
    /// Loaded and logged as soon as GameData is constructed, before InitData runs.
    /// </summary>
    public SaveFloat totalExp = new SaveFloat("GameData_TotalExp", 0f);

    public const string curExpStr = "GameData_CurExp";
    private float curExp;
    public float CurExp
    {
        get { return curExp; }
        set
        {
            // At level 120 or above, the assigned experience is dropped entirely rather than
            // stored.
            if (curLevel >= 120)
            {
                return;
            }
            curExp = value;
            // Levels up for as long as the experience covers the need; with 100 needed at each
            // level and 250 given, the level rises twice and 50 stays as curExp.
            while (curExp >= this.LevelUPNeedExp)
            {//经验超过升级所需经验 降级升级值 升级
                curExp = curExp - this.LevelUPNeedExp;
                this.CurLevel++;
            }
            PlayerPrefs.SetFloat(GameData.curExpStr, curExp);
            Messenger.Broadcast(GameData.curExpStr);
        }
    }
    public float LevelUPNeedExp
    {
        get
        {
            // Indexed by list position with curLevel, not by the level field of GradeInfo.
            return gradeInfoList[this.curLevel].levelUpNeedExp;
        }
    }

    public const string curLevelStr = "GameData_CurLevel";
    private int curLevel = 1;
    public int CurLevel
    {
        get { return curLevel; }
        set
        {
            curLevel = value;
            // Any value above 119 becomes 120; for example, 125 is saved as 120.
            if (curLevel > 119)
            {
                curLevel = 120;
            }
            PlayerPrefs.SetInt(GameData.curLevelStr, curLevel);
            Messenger.Broadcast(GameData.curLevelStr);
        }
    }

    public const string curBetStr = "GameData_CurBet";

    public float CurBet
    {
        // CurBetID is a position in betInfoList, filled in JSON order.
        get { return betInfoList[CurBetID].betValue; }
    }

    public int MaxBetID
    {
        get { return gradeInfoList[this.curLevel].maxBetID; }
    }

    public const string CurBetIDStr = "GameData_CurBetID";
    private int curBetID = 1;
    public int CurBetID
    {
        get { return curBetID; }
        set
        {
            // Stored and broadcast as given, with no comparison against MaxBetID.
            curBetID = value;
            PlayerPrefs.SetInt(GameData.CurBetIDStr, curBetID);
            Messenger.Broadcast(GameData.CurBetIDStr);
        }
    }


    public const string TotalGetCreditsStr = "GameData_TotalGetCredits";
    private float totalGetCredits;
    /// <summary>
    /// 累计获取总金额
    /// </summary>
    public float TotalGetCredits
    {
        get { return totalGetCredits; }
        set
        {
            // Gaining credits keeps the screen awake and restarts GameManager's countdown;
            // GameManager.Update returns sleep to the system setting when that countdown runs out.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            GameManager.instance.myScreenSleepTime = GameManager.instance.screenSleepTime;

            totalGetCredits = value;
            PlayerPrefs.SetFloat(GameData.TotalGetCreditsStr, totalGetCredits);
        }
    }

    public const string TotalWinCreditsStr = "GameData_TotalWinCredits";
    private float totalWinCredits;
    /// <summary>
    /// 累计获利金额
    /// </summary>
    public float TotalWinCredits
    {
        get { return totalWinCredits; }
        set
        {
            totalWinCredits = value;
            PlayerPrefs.SetFloat(GameData.TotalWinCreditsStr, totalWinCredits);
        }
    }

    public const string TotalCostCreditsStr = "GameData_TotalCostCredits";
    private float totalCostCredits;
    /// <summary>
    /// 累计花费金额
    /// </summary>
    public float TotalCostCredits
    {
        get { return totalCostCredits; }
        set
        {
            totalCostCredits = value;
            PlayerPrefs.SetFloat(GameData.TotalCostCreditsStr, totalCostCredits);
        }
    }



    public static GameData gameData
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameData();
                _instance.InitData();
            }
            return _instance;
        }
    }

    public static void GetCredits(float credits)
    {
        // Both totals go through their setters, so each saves itself and TotalCredits also
        // broadcasts.
        gameData.TotalCredits += credits;
        gameData.TotalGetCredits += credits;
    }

    /// <summary>
    /// 获得credits
    /// </summary>
    /// <param name="credits"></param>
    public static void WinCredits(float credits, bool isShowNow = false)
    {
        gameData.TotalCredits += credits;
        gameData.TotalWinCredits += credits;

        // Short-circuits, so LevelUIRoot.instance is only read when the win is shown now.
        if (isShowNow && LevelUIRoot.instance.gameObject != null)
        {
            LevelUIButtons.instance.PlayTotalCreditsAnm();
        }
    }

    public static void CostCredits(float credits)
    {
        gameData.TotalCredits -= credits;
        gameData.TotalCostCredits += credits;

        // Unlike WinCredits, this always reads LevelUIRoot.instance.
        if (LevelUIRoot.instance.gameObject != null)
        {
            LevelUIButtons.instance.PlayTotalCreditsAnm();
        }
    }

    private List<GradeInfo> gradeInfoList = new List<GradeInfo>();
    private List<BetInfo> betInfoList = new List<BetInfo>();


    public void InitData()
    {
        // Defaults for a fresh save: bet ID 1, level 1, 5000 credits, and 1 for each of the three
        // running totals.
        curBetID = PlayerPrefs.GetInt(GameData.CurBetIDStr, 1);

        curExp = PlayerPrefs.GetFloat(GameData.curExpStr, 0f);
        curLevel = PlayerPrefs.GetInt(GameData.curLevelStr, 1);

        totalCredits = PlayerPrefs.GetFloat(GameData.totalCreditsStr, 5000.0f);
        totalGetCredits = PlayerPrefs.GetFloat(GameData.TotalGetCreditsStr, 1.0f);
        totalWinCredits = PlayerPrefs.GetFloat(GameData.TotalWinCreditsStr, 1.0f);
        totalCostCredits = PlayerPrefs.GetFloat(GameData.TotalCostCreditsStr, 1.0f);

        // Limits a loaded level to 120, just as the CurLevel setter does.
        curLevel = Mathf.Min(120, curLevel);
    }


    public IEnumerator LoadBetInfo()
    {
        string path = GetFilePath("Info/BetNum");

        WWW www = new WWW(path);
        yield return www;

        if (www.isDone && www.bytes.Length > 0)
        {
            // Skips the first three bytes, the length of a UTF-8 byte order mark, before decoding.
            string str = System.Text.Encoding.UTF8.GetString(www.bytes, 3, www.bytes.Length - 3);

            JsonData jd = JsonMapper.ToObject(str);

            // Each element of the JSON array is appended, so a second run adds the entries again
            // after the first set.
            for (int i = 0; i < jd.Count; i++)
            {
                BetInfo bi = new BetInfo();

                bi.betID = int.Parse(jd[i]["betID"].ToString());
                bi.betValue = float.Parse(jd[i]["betValue"].ToString());

                betInfoList.Add(bi);
            }
        }

        yield return null;
    }

    public IEnumerator LoadLevelInfo()
    {
        string path = GetFilePath("Info/GradeInfo");

        WWW www = new WWW(path);
        yield return www;

        if (www.isDone && www.bytes.Length > 0)
        {
            string str = System.Text.Encoding.UTF8.GetString(www.bytes, 3, www.bytes.Length - 3);

            JsonData jd = JsonMapper.ToObject(str);

            for (int i = 0; i < jd.Count; i++)
            {
                GradeInfo gi = new GradeInfo();

                gi.level = int.Parse(jd[i]["level"].ToString());
                gi.minBetID = int.Parse(jd[i]["minBetID"].ToString());
                gi.maxBetID = int.Parse(jd[i]["maxBetID"].ToString());
                gi.levelUpNeedExp = float.Parse(jd[i]["levelUpNeedExp"].ToString());
                gradeInfoList.Add(gi);
            }
        }
        yield return null;
    }

    void OnGradeInfoLoaded()
    {
    }

    public static float GetCurMaxBet()
    {
        // Reads _instance directly, so GameData.gameData must have been accessed beforehand.
        return _instance.betInfoList[_instance.MaxBetID].betValue;

    }

    public static string GetFilePath(string fileName)
    {
        // Turns "Info/BetNum" into the streaming assets path plus "/Info/BetNum.json", with no URL
        // scheme added.
        return Application.streamingAssetsPath + "/" + fileName + ".json";
    }
}
