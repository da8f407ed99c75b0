using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

using System.IO;
using System.Collections.Generic;
using LitJson;

using System.Security.Cryptography;

/// <summary>
/// Lives in the boot scene; every scene switch goes through the Empty scene, which is expected to
/// read loadScene.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    /// <summary>
    /// 是否新游戏
    /// </summary>
    public bool isNewGame;
    /// <summary>
    /// 测试模式
    /// </summary>
    public bool testMode;
    /// <summary>
    /// 屏幕不睡眠时间
    /// </summary>
    public float myScreenSleepTime;
    /// <summary>
    /// 防睡眠时间
    /// </summary>
    public float screenSleepTime;
    [HideInInspector]
    public SceneEnum.SceneIndex needLoadLevel = SceneEnum.SceneIndex.Level01;//需要加载的场景
    [HideInInspector]
    public int loadScene = 2;//用loadScene 转换scene

    // Use this for initialization
    void Awake()
    {
        // Wipes all saved progress before any data is read, so it must run before InitGame.
        if (isNewGame)
        {
            PlayerPrefs.DeleteAll();
        }
        instance = this;
        InitGame();
    }

    void Start()
    {
    }

    void Update()
    {
        myScreenSleepTime -= Time.deltaTime;

        if (myScreenSleepTime < 0)
        {
            myScreenSleepTime = screenSleepTime;
            // Gives sleep back to the OS once the countdown runs out.
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    /// <summary>
    /// 初始化Game
    /// </summary>
    void InitGame()
    {
        // The table loads are only started here; InitOver runs without waiting for them to finish.
        StartCoroutine(GameData.gameData.LoadLevelInfo());
        StartCoroutine(GameData.gameData.LoadBetInfo());

        // Calling ToString just touches each singleton so it is created now.
        AdsManager.Instance.ToString();
        UnityIAPManager.Instance.ToString();
        ShopManager.Instance.ToString();

        InitOver();
    }

    void InitOver()
    {
        loadScene = 2;
        SceneManager.LoadScene((int)SceneEnum.SceneIndex.Empty);
    }

    /// <summary>
    /// 场景加载
    /// </summary>
    /// <param name="level"></param>
    public void LoadLevel(SceneEnum.SceneIndex level)
    {
        needLoadLevel = level;

        // Code 4 means a level scene, 2 the lobby, 3 the campus; the Empty scene acts on it.
        loadScene = 4;
        SceneManager.LoadScene((int)SceneEnum.SceneIndex.Empty);
    }

    /// <summary>
    /// 加载大厅
    /// </summary>
    public void LoadLobby()
    {
        loadScene = 2;
        SceneManager.LoadScene((int)SceneEnum.SceneIndex.Empty);
    }


    /// <summary>
    /// 加载校园
    /// </summary>
    public void LoadCampus()
    {
        loadScene = 3;
        SceneManager.LoadScene((int)SceneEnum.SceneIndex.Empty);
    }


    /// <summary>
    /// 加载图片到铺盖
    /// </summary>
    /// <param name="idx"></param>
    /// <param name="image"></param>
    /// <returns></returns>
    public static IEnumerator LoadImage(SceneEnum.SceneIndex idx, Image image)
    {
        // Reads from the StreamingAssets folder, which every player build keeps as files.
        string path = "04Img/LevelIcon/" + idx.ToString() + ".png";

        path = GetFilePath(path);
        WWW www = new WWW(path);
        while (!www.isDone)
        {
            yield return www;
        }
        Texture2D texture = www.texture;

        Sprite sp = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        image.sprite = sp;
    }

    public static string GetFilePath(string fileName)
    {
        string path = Application.streamingAssetsPath + "/" + fileName;
        // WWW takes a URL; only Android's streaming path comes with its scheme (jar:file://).
        if (!path.Contains("://"))
        {
            path = "file://" + path;
        }

        return path;
    }

}
