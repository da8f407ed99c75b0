/*
 * Reward popup that shows an unlocked achievement's name, icon and rewards once Init is called.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 解锁成就奖励界面
/// </summary>
public class AchiRewardForm : MonoBehaviour
{

    public Image    achiLogo;
    public Text     achiNameText;
    public Text     rewardCreditsText;
    public Text     rewardDiamondsText;
    public Text     rewardExpText;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Init(AActiveAchi activeAchi)
    {
        achiNameText.text = activeAchi.myAchiData.achiName.ToString();
        achiLogo.sprite = activeAchi.myAchiData.achiLogo;

        // "n0" rounds to a whole number with group separators, e.g. 1234.6 becomes "1,235" under
        // an English culture.
        rewardCreditsText.text = activeAchi.myAchiData.achiRewardCredits.ToString("n0");
        // Diamonds and experience are written only when they are at least 1; otherwise those Text
        // fields keep whatever the prefab holds.
        if (activeAchi.myAchiData.achiRewardDiamonds >= 1)
        {
            rewardDiamondsText.text = activeAchi.myAchiData.achiRewardDiamonds.ToString("n0");
        }
        if (activeAchi.myAchiData.achiRewardExp >= 1)
        {
            rewardExpText.text = activeAchi.myAchiData.achiRewardExp.ToString("n0");
        }
    }

}
