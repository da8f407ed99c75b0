using UnityEngine;
using System.Collections;
using DG.Tweening;
public class AnmShake : MonoBehaviour
{
    /// <summary>
    /// 震动模式
    /// </summary>
    public enum ShakeType
    {
        /// <summary>
        /// 摆动
        /// </summary>
        Position = 0,

        /// <summary>
        /// 扭动
        /// </summary>
        Rotation = 2,
        /// <summary>
        /// 伸缩
        /// </summary>
        Scale = 3

    }

    /// <summary>
    /// 摆动方式
    /// </summary>
    public ShakeType shakeType = ShakeType.Position;

    /// <summary>
    /// 延迟时间
    /// </summary>
    public float delayTime = 0;

    /// <summary>
    /// 是否吸附到整数值
    /// </summary>
    public bool snapping = false;

    /// <summary>
    /// 开始是否播放震动
    /// </summary>
    public bool playOnAwake = true;

    /// <summary>
    /// 震动时间
    /// </summary>
    public float shakeTime = 0.5f;

    /// <summary>
    /// 变动力度
    /// </summary>
    public Vector3 shakeStrength = Vector3.one;

    /// <summary>
    /// 震动频率 次数 0-100
    /// </summary>
    public int vibRato = 10;

    /// <summary>
    /// 震动均匀度  0-180
    /// </summary>
    public int ramdom = 90;

    void OnEnable()
    {
        // When playOnAwake is false, only the first enable is skipped. The flag is then set to
        // true, so every later enable shakes.
        if (playOnAwake)
        {
            StartCoroutine(StartPlayShake());
        }
        else
        {
            playOnAwake = true;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 外部调用播放
    /// </summary>
    public void PlayShake()
    {
        // Uses the same delay and shakeType as the automatic play. Calling it again while a shake
        // runs starts another tween alongside it.
        StartCoroutine(StartPlayShake());
    }

    /// <summary>
    /// 开始播放震动
    /// </summary>
    IEnumerator StartPlayShake()
    {
        yield return new WaitForSeconds(delayTime);
        // The delay may outlast the object's activation, so check before starting the tween.
        if (gameObject.activeInHierarchy)
        {
            switch (shakeType)
            {
                case ShakeType.Position:
                    PlayShakePosition();
                    break;
                case ShakeType.Rotation:
                    PlayShakeRotation();
                    break;
                case ShakeType.Scale:
                    PlayShakeScale();
                    break;
            }
        }

    }

    /// <summary>
    /// 播放震动摆动
    /// </summary>
    void PlayShakePosition()
    {
        transform.DOShakePosition(shakeTime, shakeStrength, vibRato, ramdom, snapping);
    }

    void PlayShakeRotation()
    {
        // Rotation and scale shakes use a fixed vibrato of 10 and randomness of 90. vibRato,
        // ramdom and snapping affect only the position shake.
        transform.DOShakeRotation(shakeTime, shakeStrength, 10, 90);
    }

    void PlayShakeScale()
    {
        transform.DOShakeScale(shakeTime, shakeStrength, 10, 90);
    }

    void OnDisable()
    {
        // Kills tweens without completing them. The transform keeps whatever offset it had at the
        // moment of disabling.
        transform.DOKill(false);
    }
}
