using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Collection form of the current level: one ACollectTheme with its loot pieces, and the panel that
/// shows what a complete set paid.
/// </summary>
public class CollectionSysForm : MonoBehaviour
{
    public static CollectionSysForm instance;

    public Button closeButton;

    /// <summary>
    /// 收集主题
    /// </summary>
    public ACollectTheme collectTheme;

    /// <summary>
    /// 奖励面板 (hidden until a set is collected)
    /// </summary>
    public CollectRewardForm collectRewardForm;
    public Text rewardCreditsText;
    public Text rewardDiamondsText;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        closeButton.onClick.AddListener(CloseForm);
        collectRewardForm.closeButton.onClick.AddListener(collectRewardForm.CloseRewardForm);
        StartCoroutine(ShowThemeData());
    }

    /// <summary>
    /// Waits one frame so the theme's Start has given its chips the scene first.
    /// </summary>
    IEnumerator ShowThemeData()
    {
        yield return null;
        collectTheme.ShowData();
    }

    /// <summary>
    /// Loads the form; the theme reads the current level's pieces when it starts.
    /// </summary>
    public static void ShowForm()
    {
        UIComForms.instance.ShowUIMask(0.6f);
        Sound.instances.PlayEffect("wood_hatch_open", 1);
        CollectionSysForm form = LoadPrefab.LoadUI<CollectionSysForm>("CollectionSysForm", UIComForms.instance.transform);
        form.collectTheme.sceneIndex = LevelCTL.instance.sceneIndex;
    }

    public void CloseForm()
    {
        UIComForms.instance.CloseMask();
        Sound.instances.PlayEffect("wooddoor_close", 1);
        Destroy(gameObject);
    }

    /// <summary>
    /// Shows the reward panel with the credits and diamonds a complete set paid.
    /// </summary>
    public void ShowLootRewardForm(float credits, int diamonds)
    {
        rewardCreditsText.text = credits.ToString("n0");
        rewardDiamondsText.text = diamonds.ToString("n0");
        collectRewardForm.ShowRewardForm();
        Sound.instances.PlayEffect("UI_Colloect", 1);
    }
}
