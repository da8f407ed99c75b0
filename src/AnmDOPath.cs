/*
 * Moves the object along a DOTween path each time it is enabled. Awake fixes the reset position
 * and freezes pathList into the path array once, adding endTransform's position when that is
 * assigned. The reset position starts as the object's own position, is overridden by startPos when
 * setStartPos is set, and is overridden last by startTranform. OnEnable waits delayTime and starts
 * the tween. OnDisable kills the tween and snaps the object back to the reset position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG;
using DG.Tweening;
using UnityEngine.UI;

public class AnmDOPath : MonoBehaviour
{
    public bool playOnAwake = true;

    public float delayTime;
    public float playTime;
    public int loopTimes;
    public Ease easeType = Ease.Linear;
    public LoopType loopType = LoopType.Yoyo;
    public PathType pathType = PathType.Linear;

    public bool setStartPos;

    public Vector3 startPos;

    public Transform startTranform;

    public Transform endTransform;

    public List<Vector3> pathList;//路径数组


    private Vector3 myStartPosition;
    private Vector3[] path;
    private Tweener tweener;


    void Awake()
    {
        myStartPosition = transform.position;
        if (setStartPos)
        {
            myStartPosition = startPos;
        }
        if (startTranform != null)
        {
            myStartPosition = startTranform.position;
        }
        if (endTransform != null)
        {
            pathList.Add(endTransform.position);
        }
        path = pathList.ToArray();
    }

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
            StartCoroutine(PlayPathWithdelay());
        }
        else
        {
            // With playOnAwake off, only this enable skips playing; the flag is set back, so every
            // later enable plays.
            playOnAwake = true;
        }
    }
    void OnDisable()
    {
        // Kill(false) stops the tween without jumping to its end, so the position written next is
        // the one that remains.
        tweener.Kill(false);
        transform.position = myStartPosition;
    }


    //延迟一会播放动画
    public IEnumerator PlayPathWithdelay()
    {
        yield return new WaitForSeconds(delayTime);
        PlayPathNow();
    }

    public void PlayPathNow()
    {
        if (gameObject != null && gameObject.activeInHierarchy)
        {
            // The path resolution is 10. In DOTween a loopTimes of -1 loops forever, and Yoyo with
            // 2 loops runs out and back.
            tweener = transform.DOPath(path, playTime, pathType, PathMode.Full3D, 10).SetLoops(loopTimes, loopType).SetEase(easeType).OnComplete(OnPlayEnd);
        }
    }

    //动画播放结束时调用
    public void OnPlayEnd()
    {

    }
}
