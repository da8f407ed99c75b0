/*
 * Binds a UGUI Text to a float value: it writes the current value once, then subscribes to a
 * Messenger key so that later broadcasts of (old, new) update the text. With animation on, an
 * AnmTextUI component is added if it is missing, and its DoDeltaChange animates from the old value
 * to the new one.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameDataShow
{
    public static void ShowTotalCredits(Text text, bool isAnm = false, float anmTime = 1)
    {
        if (isAnm)
        {
            if (text.GetComponent<AnmTextUI>() == null)
            {
                text.gameObject.AddComponent<AnmTextUI>();
                text.GetComponent<AnmTextUI>().myStrType = AnmTextUI.StringType.n2;//添加逗号
            }
            // The first display animates from 0 to the current total.
            text.GetComponent<AnmTextUI>().DoDeltaChange(GameData.gameData.TotalCredits, 0, anmTime);
        }
        else
        {
            text.text = GameData.gameData.TotalCredits.ToString("n2");
        }

        // Each call adds one more listener that holds onto this Text, and nothing here removes it.
        Messenger.AddListener<float, float>(GameData.totalCreditsStr, (oldValue, value) =>
        {
            if (isAnm)
            {
                // Animates toward the live TotalCredits rather than the broadcast value, counting
                // from the broadcast old value.
                text.GetComponent<AnmTextUI>().DoDeltaChange(GameData.gameData.TotalCredits, oldValue, anmTime);
            }
            else
            {
                text.text = value.ToString("n2");
            }
        }
        );
    }

    public static void ShowTotalCreditsWithTime(Text text, float time,float startValue )
    {

    }

    public static void ShowCurExpText(Text text, bool isAnm = false, float anmTime = 1)
    {
    }


    /// <summary>
    /// 通用浮点值显示
    /// </summary>
    /// <param name="mess">消息码</param>
    /// <param name="text">UGUI Text</param>
    /// <param name="initValue">初始值</param>
    /// <param name="isAnm">是否有动画</param>
    /// <param name="anmTime">动画时长</param>
    public static void ShowComFloatText(string mess, Text text, float initValue, bool isAnm = false, float anmTime = 1)
    {
        // Works with any key broadcast as (float, float), such as the keys used by SaveFloat.
        if (isAnm)
        {
            if (text.GetComponent<AnmTextUI>() == null)
            {
                text.gameObject.AddComponent<AnmTextUI>();
                text.GetComponent<AnmTextUI>().myStrType = AnmTextUI.StringType.n2;//添加逗号
            }
            text.GetComponent<AnmTextUI>().DoDeltaChange(initValue, 0, anmTime);
        }
        else
        {
            text.text = initValue.ToString("n2");
        }

        Messenger.AddListener<float, float>(mess, (oldValue, value) =>
        {
            if (isAnm)
            {
                text.GetComponent<AnmTextUI>().DoDeltaChange(value, oldValue, anmTime);
            }
            else
            {
                text.text = value.ToString("n2");
            }
        }
        );
    }
}
