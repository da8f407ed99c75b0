using UnityEngine;
using System;

/// <summary>
/// Saves loot pieces per scene in PlayerPrefs and may drop one on each round-win animation.
/// </summary>
public class CollectionSys : MonoBehaviour
{
    /// <summary>
    /// 战利品枚举
    /// </summary>
    public enum LootIndex
    {
        /// <summary>
        /// 图标1
        /// </summary>
        Index0,
        /// <summary>
        /// 图标2
        /// </summary>
        Index1,

        /// <summary>
        /// 图标3
        /// </summary>
        Index2,

        /// <summary>
        /// 图标4
        /// </summary>
        Index3,

        /// <summary>
        /// 图标5
        /// </summary>
        Index4,

        /// <summary>
        /// 图标6
        /// </summary>
        Index5,

        /// <summary>
        /// 图标7
        /// </summary>
        Index6,

        /// <summary>
        /// 图标8
        /// </summary>
        Index7,

        /// <summary>
        /// 图标9
        /// </summary>
        Index8,

        /// <summary>
        /// Ascension 得到
        /// </summary>
        Index9,
    }

    /// <summary>
    /// 单例
    /// </summary>
    public static CollectionSys instance;

    public const string lootPointsStr = "CollectionSys_LootPoints";

    /// <summary>
    /// 点数
    /// </summary>
    int lootPoints;

    /// <summary>
    /// 刮到的得到道具的概率
    /// </summary>
    public float lootProbty;

    /// <summary>
    /// 点数
    /// </summary>
    public int LootPoints
    {
        get { return lootPoints; }
        set
        {
            int oldValue = lootPoints;
            lootPoints = value;
            PlayerPrefs.SetInt(lootPointsStr, lootPoints);
            // Broadcasts old and new points, using the same string as both event name and
            // PlayerPrefs key.
            Messenger.Broadcast(lootPointsStr, oldValue, lootPoints);
        }
    }

    void Awake()
    {
        instance = this;
        InitCollectSys();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 关卡切换时监听
    /// </summary>
    /// <param name="level"></param>
    void OnLevelWasLoaded(int level)
    {
        // The round-win listener is registered only here, on scene loads.
        AddListeners();
    }
    /// <summary>
    /// 添加监听
    /// </summary>
    public void AddListeners()
    {
        LevelCTL.ListenStateType(LevelCTL.LevelStateType.PlayRoundWinAnm, PlayRoundWinAnm);
    }

    /// <summary>
    /// 初始化系统
    /// </summary>
    void InitCollectSys()
    {

    }

    /// <summary>
    /// 设置某个奖励的数值
    /// </summary>
    /// <param name="sceneIndex"></param>
    /// <param name="lootIndex"></param>
    /// <param name="lootValue"></param>
    public void SetALootValue(SceneEnum.SceneIndex sceneIndex, LootIndex lootIndex, float lootValue, int lootNum)
    {
        // Keys are built from enum member names, for example "LOOTLevel01Index3". Renaming a
        // member orphans its saved value and count. Passing 0, 0 clears a piece.
        PlayerPrefs.SetFloat("LOOT" + sceneIndex.ToString() + lootIndex.ToString(), lootValue);
        PlayerPrefs.SetInt("LOOTNUM" + sceneIndex.ToString() + lootIndex.ToString(), lootNum);
    }

    /// <summary>
    /// 得到某个奖励的奖值
    /// </summary>
    /// <param name="sceneIndex"></param>
    /// <param name="lootIndex"></param>
    public float GetALootValue(SceneEnum.SceneIndex sceneIndex, LootIndex lootIndex)
    {
        // A missing key reads as 0, so unseen pieces count as unowned.
        return PlayerPrefs.GetFloat("LOOT" + sceneIndex.ToString() + lootIndex.ToString(), 0);
    }

    /// <summary>
    /// 得到某个奖励的数值
    /// </summary>
    /// <param name="sceneIndex"></param>
    /// <param name="lootIndex"></param>
    public int GetALootNum(SceneEnum.SceneIndex sceneIndex, LootIndex lootIndex)
    {
        return PlayerPrefs.GetInt("LOOTNUM" + sceneIndex.ToString() + lootIndex.ToString(), 0);
    }

    /// <summary>
    /// 收集一个战利品
    /// </summary>
    /// <param name="sceneIndex">场景的索引</param>
    /// <param name="lootIndex"> Loot的索引</param>
    /// <param name="lootBet">下注的得到的奖励</param>
    /// <param name="num">得到的次数</param>
    public void CollectALoot(SceneEnum.SceneIndex sceneIndex, LootIndex lootIndex, float lootBet, int lootNum)
    {
        // Reads the same "LOOT" key that GetALootValue uses, so both see the same stored value.
        float curLootBet = PlayerPrefs.GetFloat("LOOT" + sceneIndex.ToString() + lootIndex.ToString(), 0);
        int curLootNum = GetALootNum(sceneIndex, lootIndex);
        // The bet adds to the piece's value and each drop adds to its count. Two drops at a bet of
        // 50 give a value of 100 and a count of 2.
        curLootBet += lootBet;
        curLootNum += lootNum;
        PlayerPrefs.SetFloat("LOOT" + sceneIndex.ToString() + lootIndex.ToString(), curLootBet);
        PlayerPrefs.SetInt("LOOTNUM" + sceneIndex.ToString() + lootIndex.ToString(), curLootNum);
    }

    /// <summary>
    /// 中战利品
    /// </summary>
    /// <param name="lootProbty"></param>
    /// <param name="bet"></param>
    public void WinALoot(SceneEnum.SceneIndex sceneIndex, float lootProbty, float bet)
    {
        // Whether a piece drops is decided by Tools.Probty with the given lootProbty.
        if (Tools.Probty(lootProbty))
        {
            // The integer Range excludes 9, so Index0 to Index8 can drop; Index9 is never chosen
            // here.
            CollectALoot(sceneIndex, (LootIndex)UnityEngine.Random.Range(0, 9), bet, 1);
        }
    }

    public void PlayRoundWinAnm()
    {
        // Uses the bet and scene current at the moment of the win animation.
        WinALoot(LevelCTL.instance.sceneIndex, lootProbty, GameData.gameData.CurBet);
    }

    /// <summary>
    /// 收集战利品奖励
    /// </summary>
    /// <param name="sceneIndex"></param>
    public void CollectLootReward(SceneEnum.SceneIndex sceneIndex)
    {

    }
}
