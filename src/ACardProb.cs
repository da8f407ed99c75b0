using UnityEngine;

/// <summary>
/// One reel symbol of a level: its kind, its picture and what it pays by how many stand in a line.
/// </summary>
public class ACardProb : MonoBehaviour
{
    /// <summary>
    /// 图标种类
    /// </summary>
    public enum CardType
    {
        Normal,
        Bar,
        Wild,
        FreeSpin,
        Bonus,
        Jackpot
    }

    public CardType cardType = CardType.Normal;

    /// <summary>
    /// Special symbols (Wild and the scatters) pay by their own rule, not as a line.
    /// </summary>
    public bool isSpecailCard;

    /// <summary>
    /// 图标图片
    /// </summary>
    public Sprite cardSpi;

    /// <summary>
    /// Pays indexed by how many stand in the line, 0 to 5: bet multiples, or free spins for FreeSpin.
    /// </summary>
    public float[] cardValues = new float[6];
}
