using System.Collections.Generic;

/// <summary>
/// 关卡解锁等级; each level icon registers its unlock level here.
/// </summary>
public class LevelUnLockData
{
    private static LevelUnLockData _instance;

    public static LevelUnLockData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LevelUnLockData();
            }
            return _instance;
        }
    }

    Dictionary<SceneEnum.SceneIndex, int> unLockLevels = new Dictionary<SceneEnum.SceneIndex, int>();

    /// <summary>
    /// 记录关卡解锁等级; a level added again keeps its latest value.
    /// </summary>
    public void AddLevel(SceneEnum.SceneIndex sceneIndex, int unLockLevel)
    {
        unLockLevels[sceneIndex] = unLockLevel;
    }
}
