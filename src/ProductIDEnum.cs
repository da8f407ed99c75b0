/// <summary>
/// 内购商品ID
/// The member name is the store's product id (ToString is passed to UnityIAPManager).
/// </summary>
public enum ProductIDEnum
{
    /// <summary>
    /// 金币包1
    /// </summary>
    credits50k,
    /// <summary>
    /// 金币包2
    /// </summary>
    credits120k,
    /// <summary>
    /// 金币包3
    /// </summary>
    credits350k,
    /// <summary>
    /// 金币包4
    /// </summary>
    credits800k,
    /// <summary>
    /// 金币包5
    /// </summary>
    credits2m,
    /// <summary>
    /// 存钱罐
    /// </summary>
    piggybank,
}
