/*
 * Fades the alpha of an Image and/or a SpriteRenderer on this object each time it is enabled.
 * After delayTime the color is reset to beginColor, and DOFade tweens alpha to endValue over
 * fadeTime. When isEndActive is false, the object deactivates itself once a fade finishes.
 * OnDisable kills the tweens on both components, so a later enable starts again from beginColor.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

//渐隐渐现
public class AnmFade : MonoBehaviour
{
    public bool playOnAwake = true;
    public float delayTime;//延迟开始播放

    public bool isEndActive = true;
    public Color beginColor = Color.white;
    /// <summary>
    /// This is an alpha target from 0 to 1; for example, white beginColor with an endValue of 0
    /// fades out.
    /// </summary>
    public float endValue;
    public float fadeTime = 1f;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        if (playOnAwake)
        {
            StartCoroutine(StartPlayFade());
        }
        else
        {
            // Only this enable is skipped; the flag is restored, so later enables fade.
            playOnAwake = true;
        }
    }

    IEnumerator StartPlayFade()
    {
        yield return new WaitForSeconds(delayTime);
        // The fade is skipped if the object is no longer active when the delay ends.
        if (gameObject.activeInHierarchy)
        {
            PlayFade();
        }
    }

    void PlayFade()
    {
        if (transform.GetComponent<Image>())
        {
            transform.GetComponent<Image>().color = beginColor;
            transform.GetComponent<Image>().DOFade(endValue, fadeTime).OnComplete(() =>
                {
                    if (!isEndActive)
                    {
                        this.gameObject.SetActive(false);
                    }
                });
        }

        // Each component is handled on its own. An object with both fades both, and an object with
        // neither does nothing.
        if (transform.GetComponent<SpriteRenderer>())
        {
            transform.GetComponent<SpriteRenderer>().color = beginColor;
            transform.GetComponent<SpriteRenderer>().DOFade(endValue, fadeTime).OnComplete(() =>
                {
                    if (!isEndActive)
                    {
                        this.gameObject.SetActive(false);
                    }
                });
        }
    }

    void OnDisable()
    {
        if (transform.GetComponent<Image>())
        {
            transform.GetComponent<Image>().DOKill();
        }

        if (transform.GetComponent<SpriteRenderer>())
        {
            transform.GetComponent<SpriteRenderer>().DOKill();
        }
    }

}
