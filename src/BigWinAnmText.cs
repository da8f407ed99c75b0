/*
 * Singleton popup that counts a big win up in its Text. PlayBigWinText shows the object and
 * derives a duration from the win measured against the current bet. A coroutine then updates the
 * text every 0.05 seconds until the steps run out or the text's Button calls StopPlay. It finally
 * shows the exact amount.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
public class BigWinAnmText : MonoBehaviour
{
    public static BigWinAnmText instance;

    public Text winText;

    public Image img;

    float playTime;

    int playTimes;
    void Awake()
    {
        instance = this;

        winText.GetComponent<Button>().onClick.AddListener(StopPlay);
    }

    void Start()
    {
        // The object is hidden in Start, after Awake has stored the instance, so it stays
        // reachable while hidden.
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    bool isStop;
    public void StopPlay()
    {
        isStop = true;
    }

    public void CloseAnm()
    {
        gameObject.SetActive(false);
    }

    public void PlayBigWinText(float endValue)
    {
        gameObject.SetActive(true);
        winText.text = string.Empty;
        isStop = false;
        // A win of 500 on a bet of 10 gives 25 seconds and roughly 500 steps of about 1. A win
        // under a tenth of the bet gives zero steps and shows the final value at once.
        playTime = endValue / GameData.gameData.CurBet * 0.5f;
        playTimes = (int)(playTime / 0.05f);
        float delta = endValue / playTimes;
        StartCoroutine(StartPlay(endValue, delta, playTimes));
        // The image widens with the digit count. A win of 1000 scales it to 4 over 0.9 seconds.
        img.transform.DOScaleX(Mathf.Log10(endValue) + 1, 0.9f);
    }
    IEnumerator StartPlay(float endValue, float delta, int playTimes)
    {
        for (int i = 0; i < playTimes; i++)
        {
            if (isStop)
            {
                break;
            }
            yield return new WaitForSeconds(0.05f);
            float curValue = i * delta + Random.Range(0, delta);
            winText.text = curValue.ToString("n0");

        }
        yield return null;
        winText.text = endValue.ToString("n0");
    }
}
