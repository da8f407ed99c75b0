using UnityEngine;

/// <summary>
/// 倍率信息
/// </summary>
[System.Serializable]
public class BetInfo
{
    public int betID;
    public float betValue;
}
