/*
 * Float persisted in PlayerPrefs under one key, which also serves as its Messenger message key. It
 * loads from PlayerPrefs when constructed. Each assignment saves the new value, then broadcasts
 * (old, new).
 */
using UnityEngine;

public class SaveFloat
{
    private string key;
    private float pdata;
    private float oldData;

    public string Key
    {
        get { return key; }
    }

    public float data
    {
        get { return pdata; }
        set
        {
            oldData = pdata;
            pdata = value;
            // The value is saved before listeners are notified, so any listener that reads
            // PlayerPrefs sees the new value.
            PlayerPrefs.SetFloat(key, pdata);
            Messenger.Broadcast<float, float>(key, oldData, pdata);

        }
    }

    public SaveFloat(string pkey, float defValue)
    {
        key = pkey;
        pdata = PlayerPrefs.GetFloat(key, defValue);
        // Each instance logs its own changes, and every SaveFloat built on the same key adds one
        // more logging listener.
        Messenger.AddListener<float, float>(key, LogChange);
        Debug.Log(key + "--->" + pdata);
    }

    void LogChange(float old, float value)
    {
        Debug.Log(key+"--->变化为:" + value);
    }

    /// <summary>
    /// 监听值的改变
    /// 该值改变时始终监听
    /// </summary>
    public void AddListen(Callback<float, float> callback)
    {
        Messenger.AddListener(key, callback);
    }
}
