using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 大厅关卡图标面板
/// </summary>
public class LobbyUILevelIcons : MonoBehaviour
{
    public static LobbyUILevelIcons instance;

    public Button rateUsButton;//评价

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        rateUsButton.onClick.AddListener(ShowRateForm);
    }

    /// <summary>
    /// 打开评价窗口
    /// </summary>
    void ShowRateForm()
    {
        // The rate window destroys itself when closed, so it is gone until the lobby loads again.
        if (RateApp.instance == null)
        {
            return;
        }
        UIComForms.instance.ShowUIMask(0.6f);
        RateApp.instance.StartRate();
    }
}
