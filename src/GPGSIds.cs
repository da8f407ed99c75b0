/// <summary>
/// Google Play Games 资源ID (排行榜)
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// 当前金币榜
    /// </summary>
    public const string leaderboard_dqtb1 = "CgkIqL7u8ZoZEAIQAQ";
    /// <summary>
    /// 总获得金币榜
    /// </summary>
    public const string leaderboard_zzld1 = "CgkIqL7u8ZoZEAIQAg";
    /// <summary>
    /// 成就排名
    /// </summary>
    public const string leaderboard_cjpm = "CgkIqL7u8ZoZEAIQAw";
}
