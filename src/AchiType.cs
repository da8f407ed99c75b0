/// <summary>
/// 成就类别
/// </summary>
public enum AchiType
{
    /// <summary>
    /// 转动次数
    /// </summary>
    Spin,
}
