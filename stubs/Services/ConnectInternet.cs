// Stand-in for the game's ConnectInternet component, which fetched the time from the network:
// here the machine's clock is the network time.
using System;
using UnityEngine;
using UnityEngine.Events;

public class ConnectInternet : MonoBehaviour
{
    public static ConnectInternet instance;

    /// <summary>The time last fetched by GetInternetTime.</summary>
    public DateTime connectTime;

    void Awake()
    {
        instance = this;
    }

    /// <summary>Takes the machine's clock as the network time, then calls done. (No mask is shown:
    /// the answer is immediate.)</summary>
    public void GetInternetTime(UnityAction done, bool showMask)
    {
        connectTime = DateTime.Now;
        if (done != null) done();
    }
}
