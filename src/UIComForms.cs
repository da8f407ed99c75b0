/*
 * Owns the shared dark mask and the topmost mask that sit behind pop-up forms. The static instance
 * is set in Awake and kept across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 底层的面板
/// 包括遮罩面板
/// 最高等级遮罩面板
/// </summary>

public class UIComForms : MonoBehaviour
{
    public static UIComForms instance;

    public GameObject mask;
    public GameObject topestMask;
    public GameObject ComingSoon;
    Image maskImg;


    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        // maskImg is cached here, so ShowUIMask needs Start to have run.
        maskImg = mask.GetComponent<Image>();
        CloseMask();
    }

    void Update()
    {

    }

    public void ShowUIMask(float alpha)
    {
        mask.SetActive(true);
        maskImg.color = new Color(0, 0, 0, alpha);
    }

    public void CloseMask()
    {
        mask.SetActive(false);
    }

    /// <summary>
    /// Fades the mask's alpha to 0 over time, then deactivates it. ShowUIMask sets the alpha again,
    /// so the next show is visible.
    /// </summary>
    public void CloseMask(float time)
    {
        mask.GetComponent<Image>().DOColor(new Color(0, 0, 0, 0), time).OnComplete(() => mask.SetActive(false));
    }

    public void ShowTopestMask(float alpha = 0)
    {
        topestMask.SetActive(true);
        MyExten.SetAlpha(topestMask.GetComponent<Image>(), alpha);
    }

    public void CloseTopestMask()
    {
        topestMask.SetActive(false);
    }

    public void ShowComingSoon()
    {

    }

        public Transform topRight;
        public Transform leftBottom;
}
