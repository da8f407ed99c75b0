/*
 * Plays a scale tween each time the object is enabled. OnEnable first sets a holding scale, then
 * starts a coroutine. After scaleDelayTime the coroutine snaps to setStartScale and tweens to
 * setEndScale over scaleTime using easeType. This happens only if the object is still active when
 * the delay ends.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

/// <summary>
/// 图片缩放动画
/// </summary>
public class AnmScaleV3 : MonoBehaviour
{

    /// <summary>
    /// 延迟时间
    /// </summary>
    public float scaleDelayTime = 0;

    public Ease easeType = Ease.OutBack;
    /// <summary>
    /// 开始播放是否显示UI
    /// </summary>
    public bool isVisibleStart = false;


    /// <summary>
    /// 缩放开始大小
    /// </summary>
    public Vector3 setStartScale = new Vector3(0.5f, 0.5f, 0.5f);
    /// <summary>
    /// 缩放结束大小
    /// </summary>
    public Vector3 setEndScale = Vector3.one;

    public float scaleTime = 0.3f;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnEnable()
    {
        SetScaleData();
        StartCoroutine(StartScale());
    }
    void SetScaleData()
    {
        if (isVisibleStart)
        {
            transform.localScale = setStartScale;
        }
        else
        {
            // With isVisibleStart off, the object sits at zero scale and stays invisible until the
            // delay ends.
            transform.localScale = Vector3.zero;
        }
    }

    IEnumerator StartScale()
    {
        yield return new WaitForSeconds(scaleDelayTime);
        // This skips the tween when the object was deactivated during the delay.
        if (gameObject.activeInHierarchy)
        {
            transform.localScale = setStartScale;
            transform.DOScale(setEndScale, scaleTime).SetEase(easeType);
        }

    }
}
