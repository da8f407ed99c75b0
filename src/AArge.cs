/*
 * Carries values for a UI element's click handlers: a float and a string set in the Inspector,
 * plus components that Start finds. UITools' ButtonsAddListener passes this component to a
 * callback, which reads these fields. The component fields stay null until Start has run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
/// <summary>
/// Custom button arge.
/// 
/// </summary>
public class AArge : MonoBehaviour
{
    #region standard args
    /// <summary>
    /// 标准参数 
    /// </summary>
    public float argeFloat;//浮点数
    [HideInInspector]
    public Button button;//按钮arge
    [HideInInspector]
    public Text text;//内置文本arge
    [HideInInspector]
    public Image img;//图片
    [HideInInspector]
    public Slider slider;//滑动条
    #endregion
    /// <summary>
    /// 非标准参数
    /// </summary>
    public GameObject argeGo;
    [HideInInspector]
    public Text argeText;
    [HideInInspector]
    public Image argeImg;

    public string argeString = string.Empty;
    // Use this for initialization
    void Start()
    {
        // GetComponentInChildren checks this object first and then its active children, so each
        // field takes the first match. A field with no match keeps its old value.
        if (GetComponentInChildren<Button>())
        {
            button = GetComponentInChildren<Button>();
        }
        if (GetComponentInChildren<Image>())
        {
            img = GetComponentInChildren<Image>();
        }
        if (GetComponentInChildren<Text>())
        {
            text = GetComponentInChildren<Text>();
        }
        if (GetComponentInChildren<Slider>())
        {
            slider = GetComponentInChildren<Slider>();
        }

        //非标准参数
        if (argeGo)
        {
            if (argeGo.GetComponentInChildren<Text>())
            {
                argeText = argeGo.GetComponentInChildren<Text>();
            }
            if (argeGo.GetComponentInChildren<Image>())
            {
                argeImg = argeGo.GetComponentInChildren<Image>();
            }
        }
    }
}
