/*
 * Editor asset that holds a list of BetInfo entries, created from the asset menu.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(menuName = "_只读配置文件/倍率信息")]
public class BetInfoConfigs : ScriptableObject
{
    public List<BetInfo> bets = new List<BetInfo>();
}
