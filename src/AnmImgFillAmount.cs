/*
 * Animates an Image's fillAmount from startValue to endValue over playTime with easeType, after
 * delayTime. This runs whenever the object is enabled or PlayAnm is called. PlayAnm overwrites
 * endValue, playTime and delayTime, so those values carry into later enables.
 */
using System.Collections;
using DG;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AnmImgFillAmount : MonoBehaviour
{
    public float delayTime;

    public float startValue;

    public float startPlayValue;

    public float playTime = 1f;

    public float endValue = 1f;

    public bool playOnAwake = true;

    public Ease easeType = Ease.Linear;

    void OnEnable()
    {
        if (playOnAwake)
        {
            StartCoroutine(StartPlayFillAmount());
        }
        else
        {
            // Only this enable is skipped; later enables play again.
            playOnAwake = true;
        }
    }

    /// <summary>
    /// For example, PlayAnm(0.5f, 2f) fills from startValue to half over 2 seconds and sets
    /// delayTime back to 0.
    /// </summary>
    public void PlayAnm(float end,float time,float delayTime=0)
    {
        endValue = end;
        playTime = time;
        this.delayTime = delayTime;
        StartCoroutine(StartPlayFillAmount());
    }

    IEnumerator StartPlayFillAmount()
    {
        yield return new WaitForSeconds(delayTime);
        if (gameObject.activeInHierarchy)
        {
            PlayFillAmount();
        }
    }

    void PlayFillAmount()
    {
        // Without an Image on this object nothing is tweened. Each play runs from startValue.
        if (GetComponent<Image>())
        {
                GetComponent<Image>().fillAmount = startValue;
                GetComponent<Image>().DOFillAmount(endValue, playTime).SetEase(easeType);
        }
    }
}
