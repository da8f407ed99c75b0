/*
 * Integer counterpart of SaveFloat, persisted in PlayerPrefs and broadcast on its key. Unlike
 * SaveFloat, it exposes the previous value through oldData.
 */
using UnityEngine;

public class SaveInt
{
    private string key;
    private int pdata;
    public int oldData;

    public string Key
    {
        get { return key; }
    }

    public int data
    {
        get { return pdata; }
        set
        {
            oldData = pdata;
            pdata = value;
            // The broadcast happens before the save, so a listener that reads PlayerPrefs during
            // the callback still sees the previous value.
            Messenger.Broadcast<int, int>(key, oldData, pdata);
            PlayerPrefs.SetInt(key, pdata);
        }
    }

    public SaveInt(string pkey, int defValue)
    {
        key = pkey;
        pdata = PlayerPrefs.GetInt(key, defValue);
        Messenger.AddListener<int, int>(key, LogChange);
        Debug.Log(key + "--->" + pdata);
    }
    void LogChange(int oldValue,int value)
    {
        Debug.Log(key + oldValue + "--->变化为:" + value);
    }

    /// <summary>
    /// 监听数值的改变
    /// </summary>
    /// <param name="callback"></param>
    public void OnValueChange(Callback<int,int>callback)
    {
        // Listeners receive (old, new) for every assignment, including one that does not change
        // the value.
        Messenger.AddListener<int,int>(key, callback);
    }
}
