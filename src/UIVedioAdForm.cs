/*
 * Offers credits for watching a rewarded video ad. InitForm sets the reward from the current
 * level. The watch button plays the ad if one is available and grants the reward when AdsManager
 * calls back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using DG.Tweening;
using DG.Tweening.Core;

/// <summary>
/// 广告界面
/// </summary>
public class UIVedioAdForm : MonoBehaviour
{

    public static UIVedioAdForm instance;
    public Button closeButton;
    public Button watchButton;

    public Text rewardText;

    int reward;
    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        InitForm();
    }

    void InitForm()
    {
        closeButton.onClick.AddListener(CloseForm);
        watchButton.onClick.AddListener(WatchAd);
        // Integer division raises the reward by 1000 every 10 levels: level 9 gives 5000, and
        // level 25 gives 5000 + 2 * 1000 = 7000.
        reward = 5000 + GameData.gameData.CurLevel / 10 * 1000;
        rewardText.text = reward.ToString();
    }

    public static void ShowForm()
    {
        UIComForms.instance.ShowUIMask(0.6f);
        Sound.instances.PlayEffect("wooddoor_open");
        LoadPrefab.LoadUI("VedioAdForm", UIComForms.instance.transform);
    }

    public void CloseForm()
    {
        UIComForms.instance.CloseMask(0.2f);
        Sound.instances.PlayEffect("wooddoor_close");
        transform.DOScale(0.0f, 0.2f).OnComplete(() => Destroy(gameObject));
    }

    /// <summary>
    /// 观看广告
    /// </summary>
    public void WatchAd()
    {
        Sound.instances.PlayEffect("button_gear");
        if (AdsManager.CheckRewardAds())
        {
            AdsManager.PlayRewardAds(() =>
            {
                LobbyUIRoot.instance.CheckAd();
                GameData.GetCredits(reward);
                // A destroyed or missing lobby button compares equal to null, so no coins fly.
                if (LobbyUIButton.instance != null)
                {
                    AnmCoin.instance.ShowCoinAnm(LobbyUIButton.instance.adButton.transform, LobbyUIButton.instance.totalCreditsText.transform, 30, 3f);
                }
            });
        }
        // The form closes at once, whether or not an ad was available. The ad callback runs later
        // and reads only reward and the static instances.
        UIComForms.instance.CloseMask();
        Destroy(gameObject);
    }
}
