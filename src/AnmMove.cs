/*
 * Moves the object from a start position to an end position, in local or world space, each time it
 * is enabled. Awake computes both endpoints once, and each defaults to the current position.
 * OnEnable snaps the object to the start and, after moveDelayTime, tweens it to the end with
 * easeType over moveTime. Because Awake runs only once, later changes to the fields or to the
 * object's position do not change the endpoints.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

//动画只能应用于UI上，与newgui同级
public class AnmMove : MonoBehaviour
{

    public bool isLocalMove = true;

    public float moveDelayTime;//延迟开始播放

    public bool isRelativeMove;//是否相对位置，（新位置相当于现位置加绝对坐标）

    public bool setEndPos ;//是否赋值结束位置坐标，如果2为false则运动

    public bool setStartPos = true;//是否赋值开始位置坐标，如果2为false则运动

    public Ease easeType = Ease.OutBack;//默认移动方式

    /// <summary>
    /// 移动参数
    /// </summary>
    private Vector3 startMovePos;

    private Vector3 endMovePos;

    public float moveTime = 0.3f;//移动时间
    public Vector3 startPos;//开始位置
    public Vector3 endPos;//结束位置

    // Use this for initialization
    void Awake()
    {
        if (isLocalMove)
        {
            startMovePos = transform.localPosition;
            endMovePos = transform.localPosition;
        }
        else
        {//使用世界坐标运动
            startMovePos = transform.position;
            endMovePos = transform.position;
        }
        if (setStartPos)
        {
            startMovePos = startPos;
            // Relative offsets apply only to local moves; in world mode startPos is used as an
            // absolute position. For example, a local position of (0,100,0) with startPos
            // (0,-50,0) gives a start of (0,50,0).
            if (isRelativeMove && isLocalMove)
            {
                startMovePos = transform.localPosition + startPos;
            }
        }
        // With setEndPos false, the end is the position at Awake, so a set start makes the object
        // move back to where it began.
        if (setEndPos)
        {
            endMovePos = endPos;
            if (isRelativeMove && isLocalMove)
            {
                endMovePos = transform.localPosition + endPos;
            }
        }
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        SetStartData();
        StartCoroutine(StartMove());
    }

    /// <summary>
    /// 初始化位置
    /// </summary>
    private void SetStartData()
    {
        if (isLocalMove)
        {
            transform.localPosition = startMovePos;
        }
        else
        {
            transform.position = startMovePos;
        }
    }

    IEnumerator StartMove()
    {
        yield return new WaitForSeconds(moveDelayTime);
        // The tween is skipped if the object became inactive during the delay.
        if (gameObject.activeInHierarchy)
        {
            if (isLocalMove)
            {
                transform.DOLocalMove(endMovePos, moveTime).SetEase(easeType);
            }
            else
            {
                transform.DOMove(endMovePos, moveTime).SetEase(easeType);
            }
        }
    }
}
