using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 成就系统 编辑器自动化
/// </summary>
[CreateAssetMenu(menuName = "_只读配置文件/成就配置文件")]
public class AchiConfig : ScriptableObject
{
    /// <summary>
    /// Serialized achievement table edited in the inspector.
    /// </summary>
    public string achisName = string.Empty;
    /// <summary>
    /// 成就列表
    /// </summary>
    public List<AAChiData> achis = new List<AAChiData>();
}

/// <summary>
/// 成就
/// </summary>
[System.Serializable]
public class AAChiData
{
    public AchiType         achiType;        //成就类别
    public AchiName         achiName;               //成就名称

    public int achiUid;                  //成就ID

    public Sprite           achiLogo;                //成就图标
    public int achiRewardPoint = 0;             //成就奖励点数
    public float achiRewardCredits = 0f;             //成就奖励Credits
    public float achiRewardExp;

    public float achiRewardDiamonds = 0;

    /// <summary>
    /// Progress is clamped to this value and the achievement unlocks when it is reached.
    /// </summary>
    public float maxProgressPoint = 10;    //成就最大进度
}
