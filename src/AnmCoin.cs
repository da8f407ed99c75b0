/*
 * Plays a coin burst between two transforms by reusing a fixed pool of particle-system objects
 * collected under aCoinAnm at Start. ShowCoinAnm is reached through the static instance set in
 * Awake and does nothing in GameManager test mode. Otherwise it optionally raises the top mask,
 * starts PlayAnm and schedules the loop sound 0.8 seconds later. PlayAnm launches one coin every
 * 0.06 seconds and closes the mask 0.8 seconds after the last launch.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnmCoin : MonoBehaviour
{
    public static AnmCoin instance;

    public GameObject aCoinAnm;//一个显示、
    public List<Transform> coins = new List<Transform>();//金币ps集合
    private int num;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        foreach (var ani in aCoinAnm.GetComponentsInChildren<ParticleSystem>())//遍历金币动画
        {
            coins.Add(ani.transform);
            ani.gameObject.SetActive(false);
        }
        num = coins.Count;
    }

    public void ShowCoinAnm(Transform startTrans, Transform endTrans, int coinNum = 30, float time = 3, bool ShowMask = true)
    {
        if (GameManager.instance.testMode)
            return;

        if (ShowMask)
            UIComForms.instance.ShowTopestMask();
        StartCoroutine(PlayAnm(startTrans, endTrans, coinNum, time));
        Invoke("PlaySound", 0.8f);
    }

    void PlaySound()
    {
        Sound.instances.PlayEffect("coinsLoop");
    }

    IEnumerator PlayAnm(Transform startTrans, Transform endTrans, int coinNum = 20, float time = 3)
    {
        Vector3 midPos = (endTrans.position + startTrans.position) / 2f;
        //*循环数量，控制播放多少个金币
        int index = 0;
        while (index < coinNum)
        {
            yield return new WaitForSeconds(0.06f);
            // The index wraps over the pool, so with 10 pooled coins and coinNum 30 each pooled
            // object is launched three times.
            PlayAAnm(coins[index % num], midPos, startTrans, endTrans);
            index++;
        }
        yield return new WaitForSeconds(0.8f);
        UIComForms.instance.CloseTopestMask();
    }

    /// <summary>
    /// 播放一个金币动画
    /// </summary>
    /// <param name="trans">Trans.</param>
    private void PlayAAnm(Transform trans, Vector3 midPos, Transform startTrans, Transform endTrans)
    {
        //初始化所有金币数据，播放ase动画
        trans.gameObject.SetActive(false);
        // Deactivating first makes the reactivation take effect even when the coin is still active
        // from an earlier launch.
        trans.gameObject.SetActive(true);
        // These are integer Random.Range calls, so the upper bound is excluded: x is offset by
        // -10..9 and y by -1..0.
        trans.position = startTrans.position + new Vector3(Random.Range(-10, 10), Random.Range(-1, 1), 0);
        // The coin moves in two linear 0.4-second legs. The first goes to a point within 100 units
        // of the midpoint, the second to the end transform's position, and then the coin is
        // hidden.
        trans.DOMove(midPos + new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), 0), 0.4f).SetEase(Ease.Linear).OnComplete(() =>
        {
            trans.DOMove(endTrans.position, 0.4f).SetEase(Ease.Linear).OnComplete(() =>
            {
                trans.gameObject.SetActive(false);
            });
        });
    }
}
