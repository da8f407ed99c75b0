/*
 * Runs a prize wheel. Init lays one label per tableValues entry around the wheel. The spin button
 * picks a random entry and rotates the wheel to it; after the tween, the coroutine credits that
 * amount, flies coins to the lobby total and destroys the wheel. resultValue carries the pick from
 * Play to the coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 游戏结果转盘
/// </summary>
public class Turntable : MonoBehaviour
{
    /// <summary>
    /// 转盘的各种值
    /// </summary>
    public float[] tableValues;
    Transform turntableTrans;
    public Text valueText;
    Text[] valueTexts;
    Button spinButton;
    GameObject spinButtonPart;

    float resultValue;
    public Transform coinsTrans;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        Init();
    }

    void Init()
    {
        int valueCount = tableValues.Length;
        float rateValue = (360.0f / valueCount);
        valueTexts = new Text[valueCount];
        turntableTrans = transform.FindChild("turntable");
        spinButton = transform.FindChild("spinButton").GetComponent<Button>();
        spinButton.onClick.AddListener(Play);
        for (int i = 0; i < valueCount; i++)
        {
            valueTexts[i] = Instantiate<Text>(valueText, turntableTrans, false);
            valueTexts[i].gameObject.SetActive(true);
            valueTexts[i].text = tableValues[i].ToString("n0");
            // Label i sits at i * 360 / count degrees, and the rotation in Play depends on this
            // spacing.
            valueTexts[i].transform.localEulerAngles = new Vector3(0, 0, i * rateValue);
            // Values above 10000 get a yellow-to-red gradient, values up to 5000 get a green
            // bottom, and values in between keep the prefab colors.
            if (tableValues[i] > 10000)
            {
                valueTexts[i].GetComponent<Gradient>().topColor = Color.yellow;
                valueTexts[i].GetComponent<Gradient>().bottomColor = Color.red;
            }
            else if (tableValues[i] <= 5000)
            {
                valueTexts[i].GetComponent<Gradient>().bottomColor = Color.green;
            }
        }
    }

    void ResetGame()
    {

    }

    public void Play()
    {
        // Disabling the Button stops further clicks; it is never re-enabled because the wheel is
        // destroyed after the payout.
        spinButton.enabled = false;
        // Turning each effect off and on again reruns its enable logic, which restarts it.
        turntableTrans.FindChild("spinPart").gameObject.SetActive(false);
        turntableTrans.FindChild("spinPart").gameObject.SetActive(true);
        turntableTrans.FindChild("spinPart2").gameObject.SetActive(false);
        turntableTrans.FindChild("spinPart2").gameObject.SetActive(true);
        transform.FindChild("spinPart").gameObject.SetActive(false);
        transform.FindChild("spinPart").gameObject.SetActive(true);

        int valueCount = tableValues.Length;
        int index = Random.Range(0, valueCount);
        float rateValue = (360.0f / valueCount);
        // Ten full turns backward plus the offset that brings label index to where label 0
        // started; with 8 values and index 3 this is -3600 - 135 = -3735.
        float rotation = (-360f * 10) - rateValue * index;

        resultValue = tableValues[index];
        turntableTrans.DOLocalRotate(new Vector3(0, 0, rotation), 5.5f, RotateMode.FastBeyond360).OnComplete(ShowResult);
    }

    /// <summary>
    /// 展示转盘获得的值
    /// </summary>
    void ShowResult()
    {
        Debug.Log(resultValue);
        transform.FindChild("collectPart").gameObject.SetActive(false);
        transform.FindChild("collectPart").gameObject.SetActive(true);
        StartCoroutine(GetCredits());
    }

    IEnumerator GetCredits()
    {
        yield return new WaitForSeconds(1f);
        //玩家获得金币
        GameData.GetCredits(resultValue);
        AnmCoin.instance.ShowCoinAnm(coinsTrans, LobbyUIButton.instance.totalCreditsText.transform, 30, 3f);
        yield return new WaitForSeconds(4f);
        transform.FindChild("BetAnm").gameObject.SetActive(false);
        Sound.instances.PlayEffect("wooddoor_close");
        UIComForms.instance.CloseMask(0.3f);
        transform.DOScaleY(0.0f, 0.3f).OnComplete(() => Destroy(gameObject));
    }
}
