using UnityEngine.Advertisements;
using UnityEngine.Events;

/// <summary>
/// 广告管理 (Unity Ads, rewarded video)
/// </summary>
public class AdsManager
{
    private static AdsManager _instance;

    public const string rewardedVideo = "rewardedVideo";

    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AdsManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 奖励广告是否准备好
    /// </summary>
    public static bool CheckRewardAds()
    {
        return Advertisement.IsReady(rewardedVideo);
    }

    /// <summary>
    /// 播放奖励广告; act runs only when the ad was watched to the end.
    /// </summary>
    public static void PlayRewardAds(UnityAction act)
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = result =>
        {
            if (result == ShowResult.Finished)
            {
                act();
            }
        };
        Advertisement.Show(rewardedVideo, options);
    }
}
