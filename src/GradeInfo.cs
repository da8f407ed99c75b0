/*
 * Serializable data row giving one level's bet ID range and the experience it needs to level up.
 */
using UnityEngine;

/// <summary>
/// 等级信息
/// </summary>
[System.Serializable]
public class GradeInfo
{
    public int level;
    public int minBetID;
    public int maxBetID;
    public float expBet;
    public float levelUpNeedExp;
}
