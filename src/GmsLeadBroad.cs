/*
 * Wraps the Social API to open the leaderboard UI and report scores to the leaderboards whose ids
 * are kept in the three constants. Instance lazily creates the object, but both methods are static
 * and do not need it.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class GmsLeadBroad
{
    private static GmsLeadBroad _instance;

    /// <summary>
    /// 当前credits的uid
    /// </summary>
    public const string curCreditsUid = GPGSIds.leaderboard_dqtb1;
    public const string totalCreditsUid = GPGSIds.leaderboard_zzld1;
    public const string achiUid = GPGSIds.leaderboard_cjpm;
    static System.Action<bool> hc;

    public static GmsLeadBroad Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GmsLeadBroad();
                _instance.Init();
            }
            return _instance;
        }
    }

    public void Init()
    {
    }

    /// <summary>
    /// 显示排行榜
    /// </summary>
    public static void ShowLeadBraod()
    {
        // Goes through whichever Social platform is active, which is Play Games once
        // GooglePlayGameServerInit2 has activated it.
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// 刷新排行榜
    /// </summary>
    public static void PostScore(string uid, float score)
    {
        // The cast to long drops the fraction, so 1234.9 is reported as 1234. The result passed to
        // the callback is ignored.
        Social.ReportScore((long)score, uid, 
            (bool suc) =>
        {
        });
    }
}
