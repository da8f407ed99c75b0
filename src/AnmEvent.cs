/*
 * Provides handlers that forward animation moments as Messenger broadcasts or destroy the object.
 * The sound, camera-shake and credits handlers have empty bodies.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AnmEvent : MonoBehaviour
{

    public AnmEvent()
    {

    }
    public void _PlaySoundEffect(string soundName)
    {


    }
    public void _PlaySoundBg(string bgmName)
    {

    }

    public void _ShakeCam()
    {

    }

    public void _PlayWinCreditsValue()
    {
     
    }

    


    //发送信息   参数类别之间以|分割    格式：MessClass|MessBody
    public void _SendMess(string messAnmParama)
    {
        // For example, "Win|Big" broadcasts Win with the argument Big. A string without '|'
        // broadcasts itself with no argument, and anything after a second '|' is ignored.
        string[] paras = messAnmParama.Split('|');
        string messClass = string.Empty;
        string messAnm = string.Empty;
        var paraNum = paras.Length;
        if (paraNum > 0)  //发送信息
        {
            messClass = paras[0];
            if (paraNum > 1)
            {
                messAnm = paras[1];
                Messenger.Broadcast(messClass, messAnm);
            }
            else
            {
                Messenger.Broadcast(messClass);
            }
        }
    }

    //通知该动画完毕  一般用于动画循环播放时特有事件
    public void _AnmPlayEnd(string anmName)
    {
        //检查是否有预定义的
        if (String.IsNullOrEmpty(anmName))
        {
            // An empty name falls back to the object's name, so AnmClipPlayEnd listeners still
            // receive an identifier.
            anmName = this.gameObject.name;
        }
        Messenger.Broadcast("AnmClipPlayEnd", anmName);
    }

    //销毁该动画
    public void _DestroyAnmClip()
    {
        Destroy(gameObject);
    }
}
