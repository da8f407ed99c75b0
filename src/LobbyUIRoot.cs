/*
 * Shows the lobby's ad button only while AdsManager.CheckRewardAds returns true, checked once at
 * Start and again on each CheckAd call.
 */
using UnityEngine;

/// <summary>
/// 大厅UI根节点
/// </summary>
public class LobbyUIRoot : MonoBehaviour
{
    public static LobbyUIRoot instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        CheckAd();
    }

    /// <summary>
    /// 广告按钮只在有广告时显示
    /// </summary>
    public void CheckAd()
    {
        // This relies on LobbyUIButton.instance, which its Awake sets before any Start runs.
        LobbyUIButton.instance.adButton.gameObject.SetActive(AdsManager.CheckRewardAds());
    }
}
