/*
 * Pays out an unlocked achievement's rewards into GameData and opens the reward window for it.
 * Instance lazily creates the object on first access, and InitData does nothing.
 */
using UnityEngine;

public class AchiData
{
    private static AchiData _instance;
    public static AchiData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AchiData();
                _instance.InitData();
            }
            return _instance;
        }
    }
 
    public void InitData()
    {
    }

    /// <summary>
    /// 实施奖励成就
    /// </summary>
    /// <param name="myAchiData"></param>
    public static void RewardAchi(AActiveAchi myAchiData)
    {
        // GetCredits adds to both TotalCredits and TotalGetCredits, and TotalGetCredits also keeps
        // the screen awake.
        GameData.GetCredits(myAchiData.myAchiData.achiRewardCredits);
        GameData.gameData.TotalDiamonds += myAchiData.myAchiData.achiRewardDiamonds;
        // Adding experience can raise the level through the CurExp setter.
        GameData.gameData.CurExp += myAchiData.myAchiData.achiRewardExp;

        // Instantiates the Resources prefab at "01UI/UI/AchiRewardForm/AchiRewardForm" under
        // UIComForms.instance, then fills it from this achievement.
        GameObject form = LoadPrefab.LoadUI("AchiRewardForm", UIComForms.instance.transform);
        form.GetComponent<AchiRewardForm>().Init(myAchiData);
    }
}
