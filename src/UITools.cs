/*
 * Extension methods that wire every Button in a set to one callback, which receives that button's
 * AArge.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
/// <summary>
/// 统一工具脚本
/// Custom tools
/// </summary>
public static class UITools
{
    #region 脚本定义的事件 Def tools
    public static void ButtonsAddListener(this GameObject go, UnityAction<AArge> act)
    {
        // GetComponentsInChildren leaves out inactive objects by default, so buttons hidden at
        // this point are not wired.
        Button[] btns = go.GetComponentsInChildren<Button>();
        int iNums = btns.Length;
        for (int i = 0; i < iNums; i++)
        {
            // j copies the loop variable so each handler keeps its own button.
            int j = i;
            btns[j].onClick.AddListener(() => {
                // AArge is looked up at click time; a button without one does nothing.
                if (btns[j].GetComponent<AArge>())
                {
                    act(btns[j].GetComponent<AArge>());
                }
            });
        }
    }
    public static void ButtonsAddListener(this Button[] btns, UnityAction<AArge> act)
    {
        int iNums = btns.Length;
        for (int i = 0; i < iNums; i++)
        {
            int j = i;
            btns[j].onClick.AddListener(() => {
                if (btns[j].GetComponent<AArge>())
                {
                    act(btns[j].GetComponent<AArge>());
                }
            });
        }
    }
    #endregion
}
