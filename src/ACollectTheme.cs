/*
 * Groups the collection chips of one scene into a panel with a single reward button. Awake gathers
 * the ACollectChip components below this object and caches the button's Image and child Text.
 * Start gives each chip its sprite and this panel's scene index, then refreshes it. ShowData turns
 * the button on only when every chip's stored count is above zero. A click adds up the stored chip
 * values, zeroes each chip's value and count through CollectionSys, refreshes the display and pays
 * a randomised reward based on that sum. Counts and values are read fresh from CollectionSys on
 * every check.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class ACollectTheme : MonoBehaviour
{
    /// <summary>
    /// 场景索引
    /// </summary>
    public SceneEnum.SceneIndex sceneIndex = SceneEnum.SceneIndex.Level01;


    /// <summary>
    /// Theme的图片
    /// </summary>
    public List<Sprite> chipSpis = new List<Sprite>();

    /// <summary>
    /// 所有的Chips
    /// </summary>
    public List<ACollectChip> allChips = new List<ACollectChip>();

    /// <summary>
    /// 收集奖励按钮
    /// </summary>
    public Button collectRewardButton;

    Image collectRewardButtonImg;

    Text collectRewardText;

    void Awake()
    {
        // The list is refilled from the hierarchy. GetComponentsInChildren without arguments finds
        // only chips on active objects, so a chip that is inactive at Awake is left out of every
        // later check and payout.
        allChips.Clear();
        allChips.AddRange(GetComponentsInChildren<ACollectChip>());
        // collectRewardButton must be assigned in the Inspector before Awake. ShowData dims the
        // button's own Image and the first Text under it together.
        collectRewardButtonImg = collectRewardButton.GetComponent<Image>();
        collectRewardText = collectRewardButton.GetComponentInChildren<Text>();
    }
    // Use this for initialization
    void Start()
    {
        Init();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        collectRewardButton.onClick.AddListener(ClickCollectButton);
        foreach (var lootItem in allChips)
        {
            // chipSpis is indexed by the chip's loot index as an int, so it needs an entry at
            // every index used by a child chip. For example, a chip set to Index9 needs at least
            // ten sprites. The sprite is set before InitChip sets the logo's alpha.
            lootItem.logo.sprite = chipSpis[lootItem.lootIndexInt];
            // This panel's scene replaces whatever each chip had, so all chips read and write keys
            // for the same scene.
            lootItem.sceneIndex = this.sceneIndex;
            lootItem.InitChip();
        }
    }

    public void ShowData()
    {
        // Init does not call this, so the button keeps its scene state until some caller runs
        // ShowData.
        if (CanCollectReward())
        {
            collectRewardButton.enabled = true;
            collectRewardText.SetAlpha(1);
            collectRewardButtonImg.SetAlpha(1);
        }
        else
        {
            collectRewardText.SetAlpha(0.5f);
            collectRewardButtonImg.SetAlpha(0.5f);
            collectRewardButton.enabled = false;
        }
    }

    /// <summary>
    /// 判断是否可以收集奖励
    /// </summary>
    /// <returns></returns>
    public bool CanCollectReward()
    {
        // An empty chip list falls through and returns true. A single chip with a count of zero or
        // less blocks the reward.
        foreach (var lootItem in allChips)
        {
            if (lootItem.GetChipNum() <= 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 得到最小Chips 值
    /// </summary>
    /// <returns></returns>
    public float GetMinChipValue()
    {
        // Starting at infinity means the first chip's value always wins. With no chips the result
        // stays Mathf.Infinity.
        float minValue = Mathf.Infinity;
        foreach (var lootItem in allChips)
        {
            minValue = Mathf.Min(minValue, lootItem.GetChipValue());
        }
        return minValue;
    }
    /// <summary>
    /// 得到最大Chips 值
    /// </summary>
    /// <returns></returns>
    public float GetMaxChipValue()
    {
        // Starting at 0 means no chips, or only negative values, yield 0. Values 3, 7 and 5 give
        // 7.
        float maxValue = 0;
        foreach (var lootItem in allChips)
        {
            maxValue = Mathf.Max(maxValue, lootItem.GetChipValue());
        }
        return maxValue;
    }

    public void ClickCollectButton()
    {
        if (this.CanCollectReward())
        {
            float totalBet = 0;
            foreach (var lootItem in allChips)
            {
                // The value is read before the next line zeroes it; swapping the two would add
                // nothing. Stored values 10, 20 and 30 give totalBet 60.
                totalBet += lootItem.GetChipValue();
                CollectionSys.instance.SetALootValue(sceneIndex, lootItem.lootIndex, 0, 0);
                // InitChip re-reads the zeroed count, so the chip shows 0 and its logo drops to
                // 0.25 alpha.
                lootItem.InitChip();
            }
            ShowData();
            GetTheReward(totalBet);
        }

    }

    /// <summary>
    /// Reward is value times a float drawn from 2 to 5. Diamonds are value times 0 to 0.1,
    /// truncated to an int. A value of 60 gives 120 to 300 credits and 0 to 6 diamonds. Any value
    /// below 10 always gives 0 diamonds.
    /// </summary>
    public void GetTheReward(float value)
    {
        //奖励值
        float rewardValue = value * Random.Range(2f, 5f);
        //得到奖励的钻石值
        int diamondNum = (int)(value * Random.Range(0, 0.1f));

        GameData.WinCredits(rewardValue);

        GameData.gameData.TotalDiamonds += diamondNum;

        // Either UI may be absent in the current scene, so each is checked before use.
        if (LevelUIButtons.instance)
        {
            LevelUIButtons.instance.PlayTotalCreditsAnm();
        }
        if (LobbyUIButton.instance != null)
        {
            // The overload taking a start value counts the lobby total up from 0 to the new total
            // in 50 steps (2.5 × 20).
            LobbyUIButton.instance.totalCreditsText.GetComponent<AnmTextUI>()
                .DoDeltaChange(GameData.gameData.TotalCredits, 0,2.5f);
        }

        // The form receives the same credit and diamond amounts that were just added.
        CollectionSysForm.instance.ShowLootRewardForm(rewardValue,diamondNum);
    }
}
