/*
 * Sets up Google Play Games at Start. It configures saved games, activates the platform as Unity's
 * Social backend, then signs in the local user. After a successful sign-in it reports the player's
 * current and total gained credits to the leaderboards every ten minutes.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

using UnityEngine.SocialPlatforms;

public class GooglePlayGameServerInit2 : MonoBehaviour
{
    public static GooglePlayGameServerInit2 instance;

    public bool isConnectGooglePlayGames = false;

    // Use this for initialization

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        InitGMSS();
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region 函数
    /// <summary>  
    /// 初始化配置  
    /// </summary>  
    public void InitGMSS()
    {

        PlayGamesClientConfiguration config = new
            PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()//google云端保存  
            .Build();
        // The configuration must be set before Activate, so that saved games are enabled on the
        // instance that Activate installs.
        PlayGamesPlatform.InitializeInstance(config);
        // 激活google gms  
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        // 在游戏开始的时候连接到谷歌  
        ConnectToGoogleServices();
    }

    //连接服务器  
    private void ConnectToGoogleServices()
    {
        if (!isConnectGooglePlayGames)
        {
            // The result is stored whether or not sign-in succeeds, so a failure leaves the flag
            // false for a later attempt.
            UnityEngine.Social.localUser.Authenticate((bool success) =>
            {
                isConnectGooglePlayGames = success;

                if (success)
                {
                    // The method is called by its string name after 1 second and then every 600
                    // seconds, so renaming PostScore breaks this call.
                    InvokeRepeating("PostScore", 1, 600);
                }
            });
        }
    }

    public void PostScore()
    {
        Debug.Log("正在上传分数");
        GmsLeadBroad.PostScore(GmsLeadBroad.curCreditsUid, GameData.gameData.TotalCredits);
        GmsLeadBroad.PostScore(GmsLeadBroad.totalCreditsUid, GameData.gameData.TotalGetCredits);
    }
    #endregion
}
