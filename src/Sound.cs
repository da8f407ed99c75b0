using UnityEngine;

/// <summary>
/// 声音管理
/// Lives on the boot GameManager object: m_bgSound plays the music, m_effectSound the effects.
/// The on/off switches are saved in PlayerPrefs (1 = off), the keys MainMenuInLobby reads.
/// </summary>
public class Sound : MonoBehaviour
{
    public static Sound instances;

    public AudioSource m_bgSound;//背景音乐
    public AudioSource m_effectSound;//音效

    public const string isSoundOffStr = "IsSoundOff";
    public const string isMusicOffStr = "IsMusicOff";

    /// <summary>
    /// 音效关闭
    /// </summary>
    public bool IsSoundOff
    {
        get { return PlayerPrefs.GetInt(isSoundOffStr, 0) == 1; }
        set
        {
            PlayerPrefs.SetInt(isSoundOffStr, value ? 1 : 0);
            if (value)
            {
                m_effectSound.Stop();
            }
        }
    }

    /// <summary>
    /// 音乐关闭
    /// </summary>
    public bool IsMusicOff
    {
        get { return PlayerPrefs.GetInt(isMusicOffStr, 0) == 1; }
        set
        {
            PlayerPrefs.SetInt(isMusicOffStr, value ? 1 : 0);
            m_bgSound.mute = value;
        }
    }

    void Awake()
    {
        instances = this;
        // The saved music switch applies from the start.
        m_bgSound.mute = IsMusicOff;
    }

    /// <summary>
    /// 播放音效 03Sound/name
    /// </summary>
    public void PlayEffect(string name, float vol = 1)
    {
        if (IsSoundOff)
        {
            return;
        }
        PlayEffect(Resources.Load<AudioClip>("03Sound/" + name), vol);
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    public void PlayEffect(AudioClip clip, float vol = 1)
    {
        // A missing clip plays nothing.
        if (IsSoundOff || clip == null)
        {
            return;
        }
        m_effectSound.PlayOneShot(clip, vol);
    }
}
