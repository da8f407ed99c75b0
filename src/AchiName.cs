/// <summary>
/// 成就名称
/// </summary>
public enum AchiName
{
    /// <summary>
    /// 转动大师
    /// </summary>
    SpinMaster,
}
