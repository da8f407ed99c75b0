/// <summary>
/// 内购商品种类
/// </summary>
public enum IAPProducts
{
    /// <summary>
    /// 金币
    /// </summary>
    Credits,
}
