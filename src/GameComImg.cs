using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 公用图片素材
/// </summary>
public class GameComImg : MonoBehaviour {
    public static GameComImg instance;
    #region LevelIcon
    public List<Sprite> levelIcons = new List<Sprite>();
    #endregion

    // Use this for initialization
    void Awake () {
        instance = this;
    }

    void Start () {
    }
    
    // Update is called once per frame
    void Update () {
    }

    /// <summary>
    /// Maps a scene enum to its icon by the enum's integer value, so levelIcons must be ordered to
    /// match SceneIndex.
    /// </summary>
    public Sprite LoadLevelIcon(SceneEnum.SceneIndex idx)
    {
        int index = (int)idx;
        // Throws if the enum value is at or past the list's count.
        return levelIcons[index];
    }
}
