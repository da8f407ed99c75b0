using UnityEngine;

public class AnmClipRoot : MonoBehaviour
{

    public static AnmClipRoot instance;
   //老主题
    public GameObject winCreditsTextAnm;//赢得的名字综合

    /// <summary>
    /// Static calls go through the last AnmClipRoot to awaken.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void PlayAnmClip(string clipName)
    {
        switch (clipName)
        {
        }
    }
   


    /// <summary>
    /// 播放赢赞名字缩放
    /// </summary>
    /// <param name="startValue">Start value.</param>
    /// <param name="endValue">End value.</param>
    /// <param name="playTime">Play time.</param>
    public static void PlayWinCreditsTextAnm(float startValue, float endValue, float playTime = 1f)
    {
        // Needs an awakened AnmClipRoot and an AnmTextUI on winCreditsTextAnm; the object is
        // activated before the change starts.
        instance.winCreditsTextAnm.gameObject.SetActive(true);
        // endValue is passed before startValue.
        instance.winCreditsTextAnm.GetComponent<AnmTextUI>().DoDeltaChange(endValue, startValue, playTime);
    }
   
}
