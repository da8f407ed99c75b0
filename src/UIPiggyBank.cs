/*
 * Shows the piggy bank's saved credits, a fill bar and percentage against the maximum, and a value
 * scaled from the savings. Breaking the bank starts an in-app purchase. On success, the saved
 * credits are granted and shown in the result form, the savings reset to 120000, and each display
 * animates to the new value. On failure, the failure result is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using LitJson;
using UnityEngine.Events;

/// <summary>
/// 存钱罐UI界面
/// </summary>
public class UIPiggyBank : MonoBehaviour
{
    public static UIPiggyBank instance;
    public const string productID = "";
    public Button brkButton;//砸开存钱罐

    public Text creditsText;
    public Text valueText;

    public Text maxSaveCredits;//进度条text
    public Image maxSaveImg;//进度条

    public Button closeButton;


    private void Awake()
    {
        instance = this;
    }


    // Use this for initialization
    void Start()
    {
        InitForm();
    }


    /// <summary>
    /// 初始化当前的积分
    /// </summary>
    void InitForm()
    {
        closeButton.onClick.AddListener(CloseForm);
        brkButton.onClick.AddListener(BreakPiggyBank);
        //初始化存钱罐数值
        creditsText.GetComponent<AnmTextUI>().DoDeltaChange(PiggyBankData.GetInstance().SavedCredits, 0f, 1f);
        //初始化进度条
        maxSaveCredits.GetComponent<AnmTextUI>().DoDeltaChange(PiggyBankData.GetInstance().SavedCredits / PiggyBankData.GetMaxSave() * 100, 0f, 1f);
        // All three readouts come from the savings: with 60000 saved and a maximum of 240000, the
        // bar fills to 0.25, the percentage reads 25, and valueText gets 60000 / 50000 = 1.2.
        maxSaveImg.GetComponent<AnmImgFillAmount>().PlayAnm(PiggyBankData.GetInstance().SavedCredits/PiggyBankData.GetMaxSave(), 1f, 0f);
        valueText.GetComponent<AnmTextUI>().DoDeltaChange(PiggyBankData.GetInstance().SavedCredits / 50000f, 0f, 1f);
    }

    /// <summary>
    /// 显示存钱罐界面
    /// </summary>
    public static void ShowForm()
    {
        UIComForms.instance.ShowUIMask(0.6f);
        Sound.instances.PlayEffect("wooddoor_open");
        // The prefab is loaded under UIComForms, so it lives on that scene-persistent object; its
        // own Awake sets instance.
        LoadPrefab.LoadUI("UIPiggyBank", UIComForms.instance.transform);
    }

    /// <summary>
    /// 关闭存钱罐界面
    /// </summary>
    public void CloseForm()
    {
        UIComForms.instance.CloseMask(0.2f);
        Sound.instances.PlayEffect("wooddoor_close");
        transform.DOScale(0.0f, 0.2f).OnComplete(() => Destroy(gameObject));
    }

    /// <summary>
    /// 砸开存钱罐
    /// </summary>
    private void BreakPiggyBank()
    {
        Sound.instances.PlayEffect("audio_ui_chapter_select");
        UnityIAPManager.BuyProducts(
            ProductIDEnum.piggybank.ToString(), //product ID
            arge =>
            {
                //购买成功
                GameData.GetCredits(PiggyBankData.GetInstance().SavedCredits);
                // Credits are granted and reported before the reset below, so the player gets the
                // saved amount, not 120000.
                ShopManager.BuyResult(true, PiggyBankData.GetInstance().SavedCredits);
                PiggyBankData.GetInstance().SavedCredits = 120000f;
                // Redraws the same readouts as InitForm, using the reset savings.
                creditsText.GetComponent<AnmTextUI>().DoDeltaChange(PiggyBankData.GetInstance().SavedCredits, 0f, 1f);
                valueText.GetComponent<AnmTextUI>().DoDeltaChange(PiggyBankData.GetInstance().SavedCredits / 50000f, 0f, 1f);
                maxSaveCredits.GetComponent<AnmTextUI>().DoDeltaChange(PiggyBankData.GetInstance().SavedCredits / PiggyBankData.GetMaxSave() * 100, 0f, 1f);
                maxSaveImg.GetComponent<AnmImgFillAmount>().PlayAnm(PiggyBankData.GetInstance().SavedCredits / PiggyBankData.GetMaxSave(), 1f, 0f);
            },
            () =>
            {
                //购买失败
                ShopManager.BuyResult(false, ProductIDEnum.piggybank);
            });

    }
}
