using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A level's top bar: credits and bet texts, and the buttons that leave the level or open its forms.
/// </summary>
public class LevelUIButtons : MonoBehaviour
{
    public static LevelUIButtons instance;

    /// <summary>
    /// 总金额 (rolled by its AnmTextUI)
    /// </summary>
    public Text totalCreditsText;

    /// <summary>
    /// 当前下注
    /// </summary>
    public Text betText;

    public Button backButton;
    public Button betButton;
    public Button payTableButton;
    public Button collectionButton;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        totalCreditsText.GetComponent<AnmTextUI>().MyValue = GameData.gameData.TotalCredits;
        LockTheBet();

        backButton.onClick.AddListener(() => {
            GameManager.instance.LoadLobby();
        });
        betButton.onClick.AddListener(() => {
            Sound.instances.PlayEffect("wooddoor_open");
            LoadPrefab.LoadUI("ChooseYourBetForm", UIComForms.instance.transform);
        });
        payTableButton.onClick.AddListener(() => {
            LoadPrefab.LoadUI<PayTableForm>("PayTableForm", UIComForms.instance.transform).ShowForm();
        });
        collectionButton.onClick.AddListener(CollectionSysForm.ShowForm);
    }

    /// <summary>
    /// Rolls the credits text from what it shows to the current total.
    /// </summary>
    public void PlayTotalCreditsAnm()
    {
        totalCreditsText.GetComponent<AnmTextUI>().DoDeltaChange(GameData.gameData.TotalCredits);
    }

    /// <summary>
    /// Shows the bet that the next paid spin costs.
    /// </summary>
    public void LockTheBet()
    {
        betText.text = GameData.gameData.CurBet.ToString("n0");
    }
}
