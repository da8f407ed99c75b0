/*
 * Makes a UI Text count toward a target number. Setting MyValue writes startStr, the number and
 * endStr into the Text. The number uses the .NET numeric format named by myStrType, for example n2
 * for grouped digits with two decimals. Each DoDeltaChange overload turns a duration into 20 steps
 * per second. PlayDelta then shows one step every 0.04 seconds, lands on the exact end value and
 * runs a completion action. So playTime 2.5 gives 50 steps, about 2 seconds of waits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;
public class AnmTextUI : MonoBehaviour
{
    /// <summary>
    /// 文本的小数点
    /// </summary>
    public enum StringType
    {
        /// <summary>
        /// 不保留小数点
        /// </summary>
        n0,
        n1,
        n2,
        n3
    }

    /// <summary>
    /// 转型种类
    /// </summary>
    public StringType myStrType = StringType.n2;

    /// <summary>
    /// 当前数值
    /// </summary>
    float myValue;

    /// <summary>
    /// 当前数值
    /// </summary>
    public float MyValue
    {
        get { return myValue; }
        set
        {
            myValue = value;
            // myText is fetched in Awake, so MyValue can only be set after Awake has run.
            myText.text = startStr + myValue.ToString(strType) + endStr;
        }
    }

    /// <summary>
    /// 文本
    /// </summary>
    private Text myText;

    /// <summary>
    /// 滚动时的动画次数
    /// </summary>
    float playTimes = 25;

    /// <summary>
    /// 开头显示的字符
    /// </summary>
    public string startStr = string.Empty;

    /// <summary>
    /// 结束显示的字符
    /// </summary>
    public string endStr = string.Empty;

    /// <summary>
    /// 是否可以停止跳动
    /// </summary>
    public bool isStop;

    /// <summary>
    /// 字符类型
    /// </summary>
    string strType = string.Empty;

    void Awake()
    {
        myText = GetComponent<Text>();
        // The format string is cached once here. Changing myStrType later does not change
        // formatting.
        strType = myStrType.ToString();
    }

    void OnEnable()
    {

    }


    public void DoDeltaChange(float endValue, float playTime = 1f)
    {
        isStop = false;
        // A playTime under 0.05 gives zero steps. The loop in PlayDelta is then skipped and the
        // text jumps straight to endValue.
        int playTimes = (int)(playTime * 20f);
        // This overload counts from the value currently shown. The others first reset to
        // startValue.
        float deltaValue = (endValue - MyValue) / playTimes;
        StartCoroutine(PlayDelta(MyValue, endValue, playTimes, deltaValue, OnPlayEnd));
    }

    public void DoDeltaChange(float endValue, float startValue, float playTime = 1f)
    {
        isStop = false;
        MyValue = startValue;
        int playTimes = (int)(playTime * 20f);
        float deltaValue = (endValue - MyValue) / playTimes;
        StartCoroutine(PlayDelta(MyValue, endValue, playTimes, deltaValue, OnPlayEnd));
    }

    /// <summary>
    /// act replaces the empty OnPlayEnd. It must be non-null because PlayDelta calls it directly.
    /// </summary>
    public void DoDeltaChange(float endValue, float startValue, UnityAction act, float playTime = 1f)
    {
        isStop = false;
        MyValue = startValue;
        int playTimes = (int)(playTime * 20f);
        float deltaValue = (endValue - MyValue) / playTimes;
        StartCoroutine(PlayDelta(MyValue, endValue, playTimes, deltaValue, act));
    }

    IEnumerator PlayDelta(float startValue, float endValue, int playTimes, float deltaValue, UnityAction act)
    {
        MyValue = startValue;
        for (int i = 0; i < playTimes; i++)
        {
            // isStop is public, so setting it from outside ends the count early. The text still
            // snaps to endValue and act still runs.
            if (isStop)
            {
                break;
            }
            yield return new WaitForSeconds(0.04f);
            // Each step shows the base for step i plus a random part of one step. From 0 to 100
            // over 20 steps, deltaValue is 5, so step 3 shows between 15 and 20.
            MyValue = startValue + i * deltaValue + UnityEngine.Random.Range(0, deltaValue);

        }
        MyValue = endValue;
        act();
    }

    void OnPlayEnd()
    {

    }

}
