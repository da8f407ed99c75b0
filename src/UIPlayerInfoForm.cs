/*
 * Shows the player's ID, name and logo from PlayerData and opens a child panel for choosing a
 * logo. The logo image follows the message PlayerData broadcasts when its logo index is set, so a
 * pick in the chooser shows here at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using DG.Tweening.Core;

/// <summary>
/// 玩家信息面板
/// </summary>
public class UIPlayerInfoForm : MonoBehaviour
{
    public static UIPlayerInfoForm instance;
    public Button closeButton;

    public Text playerID;//玩家id
    public Text playerName;//玩家名字
    public Image playerLogo;
    //更换玩家logo
    public Button chooseLogo;

    //玩家称号
    public Text userTitle;
    public GameObject chooseLogoForm;

    private void Awake()
    {
        instance = this;
        // Subscribed in Awake and removed in OnDestroy, so the broadcast never calls into a
        // destroyed form.
        Messenger.AddListener<int>(PlayerData.playerLogoIndexStr, OnLogoChanged);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<int>(PlayerData.playerLogoIndexStr, OnLogoChanged);
    }

    // Use this for initialization
    void Start()
    {
        InitForm();
    }

    private void OnLogoChanged(int index)
    {
        // The index argument is unused: the setter has already refreshed PlayerLogoSpi, including
        // the fallback to sprite 0.
        playerLogo.sprite = PlayerData.Instance.PlayerLogoSpi;
    }

    void InitForm()
    {

        closeButton.onClick.AddListener(CloseForm);

        playerID.text = PlayerData.Instance.PlayerID.ToString();
        playerName.text = PlayerData.Instance.PlayerName.ToString();
        playerLogo.sprite = PlayerData.Instance.PlayerLogoSpi;


        chooseLogo.onClick.AddListener(ShowChooseLogoForm);
    }

    /// <summary>
    /// 显示玩家信息面板
    /// </summary>
    public static void ShowForm()
    {
        UIComForms.instance.ShowUIMask(0.6f);
        Sound.instances.PlayEffect("wood_hatch_open");
        LoadPrefab.LoadUI("UIUserInfoForm", UIComForms.instance.transform);
    }

    public void CloseForm()
    {
        UIComForms.instance.CloseMask(0.2f);
        Sound.instances.PlayEffect("wooddoor_close");
        // The mask fades over 0.2 seconds while the form shrinks over 0.35, and then the form is
        // destroyed.
        transform.DOScale(0.0f, 0.35f).OnComplete(() => Destroy(gameObject));

    }

    public void ShowChooseLogoForm()
    {
        Sound.instances.PlayEffect("set_totem");
        chooseLogoForm.SetActive(true);
    }

    public void CloseChooseLogoForm()
    {
        chooseLogoForm.SetActive(false);
    }
}
