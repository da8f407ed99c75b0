/*
 * On each enable, sets the local rotation to the startRotate Euler angles. After delayTime it
 * tweens the local rotation to rotateAngel over rotateTime. FastBeyond360 lets angles above 360
 * produce full turns. OnDisable kills the transform's tweens.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

//单独的简单动画
public class AnmRotate : MonoBehaviour
{
    public float rotateTime;

    public float delayTime;

    public Vector3 rotateAngel;

    public Vector3 startRotate;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        transform.localRotation = Quaternion.Euler(startRotate);
        StartCoroutine(StartRotate());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator StartRotate()
    {
        yield return new WaitForSeconds(delayTime);
        if (gameObject.activeInHierarchy)
        {
            // For example, a start of (0,0,0) with rotateAngel (0,0,720) spins twice around z.
            transform.DOLocalRotate(rotateAngel, rotateTime, RotateMode.FastBeyond360);
        }

    }

    void OnDisable()
    {
        transform.DOKill();
    }
}
