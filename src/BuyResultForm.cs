/*
 * Shows the outcome of a credit purchase. Callers pick an overload of ShowFormText, which shows
 * either the success tips or the failure tips and writes the credit amount. The OK button fades
 * the shared mask, plays a sound, shrinks the form and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;

/// <summary>
/// 购买积分后结果展示
/// </summary>
public class BuyResultForm : MonoBehaviour
{
    public Button okButton;
    public GameObject successTips;
    public GameObject failedTips;
    public Text successText;
    // Use this for initialization
    void Start()
    {
        UIComForms.instance.ShowUIMask(0.7f);
        okButton.onClick.AddListener(CloseForm);
    }
    public void ShowFormText(bool isSuccess, ProductIDEnum id)
    {
        // The lookup runs before isSuccess is checked, so the id must be in productCredits even on
        // failure.
        int value = ShopManager.Instance.productCredits[id];
        successTips.SetActive(isSuccess);
        failedTips.SetActive(!isSuccess);
        if (isSuccess)
        {
            successText.text = "You get " + value.ToString("n0") + " credits!";
        }
    }
    public void ShowFormText(bool isSuccess, float value)
    {
        // The cast drops the fraction, so 1234.9 shows as "1,234".
        int integerValue = (int)value;
        successTips.SetActive(isSuccess);
        failedTips.SetActive(!isSuccess);
        if (isSuccess)
        {
            successText.text = "You get " + integerValue.ToString("n0") + " credits!";
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    void CloseForm()
    {
        UIComForms.instance.CloseMask(0.2f);
        Sound.instances.PlayEffect("wooddoor_close");
        transform.DOScale(0.0f, 0.35f).OnComplete(() => Destroy(gameObject));

    }

}
