/// <summary>
/// 场景枚举
/// The values are the scenes' build indexes, so GameManager's loadScene codes 2 and 3 are Lobby and
/// Campus.
/// </summary>
public class SceneEnum
{
    public enum SceneIndex
    {
        /// <summary>
        /// 启动场景
        /// </summary>
        Start = 0,
        /// <summary>
        /// 过渡场景
        /// </summary>
        Empty = 1,
        /// <summary>
        /// 大厅
        /// </summary>
        Lobby = 2,
        /// <summary>
        /// 校园
        /// </summary>
        Campus = 3,
        /// <summary>
        /// 关卡1
        /// </summary>
        Level01 = 4,
        /// <summary>
        /// 关卡2
        /// </summary>
        Level02 = 5,
    }
}
