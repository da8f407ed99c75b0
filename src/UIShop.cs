/*
 * Runs the credit shop panel. ShowForm darkens the shared mask and loads the shop prefab under
 * UIComForms. The close button fades the mask, then shrinks and destroys the panel. The
 * free-credits button switches to the video ad form.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using DG.Tweening.Core;
/// <summary>
/// 积分商店UI界面
/// </summary>
public class UIShop : MonoBehaviour
{
    public static UIShop instance;
    public Button closeButton;
    public Button freeCreditsButton;

    private void Awake()
    {

        instance = this;


    }

    // Use this for initialization
    void Start()
    {
        InitForm();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 初始化当前的积分
    /// </summary>
    void InitForm()
    {
        closeButton.onClick.AddListener(CloseForm);
        freeCreditsButton.onClick.AddListener(ShowAdForm);

    }

    /// <summary>
    /// 显示积分商店界面
    /// </summary>
    public static void ShowForm()
    {
        UIComForms.instance.ShowUIMask(0.6f);
        Sound.instances.PlayEffect("wooddoor_open");
        LoadPrefab.LoadUI("Shop", UIComForms.instance.transform);
    }

    /// <summary>
    /// 关闭积分商店界面
    /// </summary>
    public void CloseForm()
    {
        UIComForms.instance.CloseMask(0.2f);
        Sound.instances.PlayEffect("wooddoor_close");
        transform.DOScale(0.0f, 0.2f).OnComplete(() => Destroy(gameObject));
    }

    /// <summary>
    /// 显示广告界面
    /// </summary>
    public void ShowAdForm()
    {
        // The shop is only hidden, not destroyed. Its mask is dropped at once because the ad
        // form's ShowForm shows the mask again.
        UIComForms.instance.CloseMask();
        gameObject.SetActive(false);
        UIVedioAdForm.ShowForm();
    }
}
