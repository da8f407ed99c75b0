using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 扩展方法
/// </summary>
public static class MyExten
{
    /// <summary>
    /// 设置透明度, keeping the colour's rgb.
    /// </summary>
    public static void SetAlpha(this Graphic graphic, float alpha)
    {
        Color color = graphic.color;
        color.a = alpha;
        graphic.color = color;
    }
}
