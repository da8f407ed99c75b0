/*
 * Shows the daily bonus panel with each streak day's reward and today's state. ShowForm is the
 * static entry that dims the screen and loads the prefab, whose Start wires the buttons and calls
 * InitForm to fill the day slots, the day number, the current reward and either the collect button
 * or the check-tomorrow text. Collecting pays the reward into GameData, flies coins toward the
 * lobby credits text and switches the panel to its already-collected state.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DailyBonusForm : MonoBehaviour {

    public static DailyBonusForm instance;
    public Button closeButton;
    public Button collectButton;
    public Text curRewardValueText;
    public Text curDay;
    public Text checkTommorrow;

    public Transform bonusesTrans;
    public Transform anm;
    public GameObject collectAnm;

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () {
        collectButton.onClick.AddListener(CollectDailyBonus);
        closeButton.onClick.AddListener(CloseForm);

        InitForm();
	}

    void InitForm()
    {
        // Slots are children named 1 to MaxCollectIndex; slot 3, for example, shows 15000 credits,
        // since each day pays its index times 5000.
        for (int index = 1; index <= DaliyBonusData.MaxCollectIndex; index++)
        {
            bonusesTrans.FindChild(index.ToString()).GetComponentInChildren<Text>().text = DaliyBonusData.GetInstance().GetBonusValueWithDayIndex(index).ToString("n0") + "\ncredits";
        }

        curDay.text = "DAY " + DaliyBonusData.GetInstance().GetCurBonusIndex().ToString() + ":";

        if (DaliyBonusData.GetInstance().CanCollectBonus())
        {
            checkTommorrow.gameObject.SetActive(false);
            collectButton.gameObject.SetActive(true);
        }
        else
        {
            collectButton.gameObject.SetActive(false);
            checkTommorrow.gameObject.SetActive(true);
        }
        curRewardValueText.text = DaliyBonusData.GetInstance().GetCurRewardValue().ToString("n2");

        // Index 0 means today is already collected, so the highlight is hidden instead of being
        // placed on a slot.
        if(DaliyBonusData.GetInstance().GetCurBonusIndex() > 0)
        {
            anm.transform.localPosition = bonusesTrans.FindChild(DaliyBonusData.GetInstance().GetCurBonusIndex().ToString()).localPosition;
        }else
        {
            anm.gameObject.SetActive(false);
        }
    }

    public static void ShowForm()
    {
        UIComForms.instance.ShowUIMask(0.6f);
        LoadPrefab.LoadUI("DailyBonusForm", UIComForms.instance.transform);
        Sound.instances.PlayEffect("wooddoor_open", 1);
    }
    public void CloseForm()
    {
        UIComForms.instance.CloseMask(0.2f);
        Sound.instances.PlayEffect("wooddoor_close", 1);

        transform.DOScaleY(0, 0.2f).OnComplete(() => {
            GameObject.Destroy(gameObject);
        });
    }

    public void CollectDailyBonus()
    {
        // Checked again here so a repeat press cannot pay twice for the same day.
        if (DaliyBonusData.GetInstance().CanCollectBonus())
        {
            float rewardValue = DaliyBonusData.GetInstance().CollectDailyBonus();
            GameData.GetCredits(rewardValue);
            curRewardValueText.text = "0.00";

            Sound.instances.PlayEffect("UI_Colloect", 1);
            AnmCoin.instance.ShowCoinAnm(anm.transform,LobbyUIButton.instance.totalCreditsText.transform,30,3f,true);

            collectButton.gameObject.SetActive(false);
            checkTommorrow.gameObject.SetActive(true);
            collectAnm.SetActive(true);
            // The collected effect takes the highlight's position before the highlight is hidden.
            collectAnm.transform.localPosition = anm.transform.localPosition;
            anm.gameObject.SetActive(false);
        }
    }

}
