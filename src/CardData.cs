using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The symbols of the current level; every reel draws from allCardProbs.
/// </summary>
public class CardData : MonoBehaviour
{
    public static CardData instance;

    /// <summary>
    /// 所有图标
    /// </summary>
    public List<ACardProb> allCardProbs = new List<ACardProb>();

    void Awake()
    {
        instance = this;
    }
}
