using System.Collections;
using UnityEngine;
using DG.Tweening;

// 运动模式
public class AnmScale : MonoBehaviour
{
    public float scaleDelayTime; //延迟时间

    public bool isVisibleStart; //初始大小为原大小

    public float setStartScale = 0.5f;//设置开始大小

    public float setEndScale = 1f;//设置结束大小

    public float scaleTime = 0.3f;//动画持续时间

    public int loopTimes = 1;//动画循环次数,-1为循环播放

    public Ease easeType = Ease.OutBack;//运动方式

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

    /// <summary>
    /// 初始化大小
    /// </summary>
    private void SetScaleData()
    {
        // During the delay the object shows at setStartScale, or at zero if isVisibleStart is off.
        if (isVisibleStart)
        {
            transform.localScale = setStartScale * Vector3.one;
        } else
        {
            transform.localScale = Vector3.zero;
        }
    }

    IEnumerator StartScale()
    {
        yield return new WaitForSeconds(scaleDelayTime);
        if (gameObject.activeInHierarchy)
        {
            transform.localScale = setStartScale * Vector3.one;
            // Yoyo loops: loopTimes 2 grows to setEndScale and shrinks back, and -1 repeats
            // forever.
            transform.DOScale(setEndScale, scaleTime).SetEase(easeType).SetLoops(loopTimes, LoopType.Yoyo);
        }
    }

    void OnDisable()
    {
        // Stops the tween, endless ones too, so the next enable starts a single one.
        transform.DOKill();
    }

}
