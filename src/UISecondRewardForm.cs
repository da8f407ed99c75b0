/*
 * Builds up an idle reward while this component updates and lets the player collect it as credits.
 * Every 60 seconds of scaled time, both the collectable and lifetime totals rise by 60 and are
 * saved to PlayerPrefs through the properties. Init reloads them from the same keys.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 每秒奖励面板
/// </summary>
public class UISecondRewardForm : MonoBehaviour
{
    public static UISecondRewardForm instance;

    public GameObject form;
    float curReward;
    float totalReward;
    public Text curRewardText;
    public Text totalRewardText;
    public Button collectButton;
    public Button closeButton;

    float timer = 0f;

    public float CurReward
    {
        get 
        {
            return curReward;
        }
        set
        {
            curReward = value;
            PlayerPrefs.SetFloat("UISecondRewardForm_CurReward", curReward);
        }
    }

    public float TotalReward
    {
        get
        {
            return totalReward;
        }
        set
        {
            totalReward = value;
            PlayerPrefs.SetFloat("UISecondRewardForm_TotalReard", totalReward);
        }
    }

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Init();
    }
    /// <summary>
    /// 每分钟结算
    /// </summary>
    void Update()
    {
        timer += Time.deltaTime;
        if(timer >= 60f)
        {
            // Resetting to 0 drops any overshoot, so a frame that ends at 60.5 seconds loses half
            // a second.
            timer = 0;
            CurReward += 60;
            TotalReward += 60;
        }
    }

    void Init()
    {
        // Assigned to the fields directly, so loading does not write the values back.
        curReward = PlayerPrefs.GetFloat("UISecondRewardForm_CurReward");
        totalReward = PlayerPrefs.GetFloat("UISecondRewardForm_TotalReard");
        collectButton.onClick.AddListener(CollectReward);
        closeButton.onClick.AddListener(CloseForm);
    }

    public void ShowForm()
    {
        UIComForms.instance.ShowUIMask(0.6f);
        form.SetActive(true);
        curRewardText.text = curReward.ToString("n0");
        totalRewardText.text = totalReward.ToString("n0");
        // Disabling the Button component blocks collecting when there is nothing to collect.
        collectButton.enabled = curReward > 0;
    }

    public void CloseForm()
    {
        form.SetActive(false);
        UIComForms.instance.CloseMask();
    }

    void CollectReward()
    {
        GameData.GetCredits(curReward);
        // Set through the property, so the zero is saved too.
        CurReward = 0;
        curRewardText.text = "0";
        collectButton.enabled = curReward > 0;
    }
}
