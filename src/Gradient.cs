using UnityEngine;

/// <summary>
/// 文字渐变特效
/// Text effect shading its text from topColor at the top to bottomColor at the bottom.
/// </summary>
public class Gradient : MonoBehaviour
{
    public Color topColor = Color.white;
    public Color bottomColor = Color.black;
}
