/*
 * Wires each lobby button to the form it opens and shows the total credits when the lobby starts.
 * Awake stores this component in the static instance, and Unity runs every scene object's Awake
 * before any Start, so LobbyUIRoot.Start can reach adButton through it. Most buttons call a static
 * ShowForm, but the per-second reward goes through its form's instance and the turntable is opened
 * by this class.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 大厅按钮
/// </summary>
public class LobbyUIButton : MonoBehaviour
{
    public static LobbyUIButton instance;

    public Text totalCreditsText;//总金币

    public Button adButton;//看广告
    public Button piggyBankButton;//存钱罐
    public Button userInfoButton;//玩家信息
    public Button menuButton;//菜单
    public Button shopButton;//商店
    public Button secondRewardButton;//每秒奖励
    public Button turntableButton;//转盘
    public Button leaderboardButton;//排行榜

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        GameDataShow.ShowTotalCredits(totalCreditsText, true);

        adButton.onClick.AddListener(UIVedioAdForm.ShowForm);
        piggyBankButton.onClick.AddListener(UIPiggyBank.ShowForm);
        userInfoButton.onClick.AddListener(UIPlayerInfoForm.ShowForm);
        menuButton.onClick.AddListener(MainMenuInLobby.ShowForm);
        shopButton.onClick.AddListener(UIShop.ShowForm);
        secondRewardButton.onClick.AddListener(delegate
        {
            // This form is reached through its static instance, so that instance must be set by
            // the time the button is clicked.
            UISecondRewardForm.instance.ShowForm();
        });
        turntableButton.onClick.AddListener(ShowTurntable);
        leaderboardButton.onClick.AddListener(GmsLeadBroad.ShowLeadBraod);
    }

    /// <summary>
    /// 显示转盘
    /// </summary>
    void ShowTurntable()
    {
        UIComForms.instance.ShowUIMask(0.6f);
        LoadPrefab.LoadUI("Turntable", UIComForms.instance.transform);
    }
}
