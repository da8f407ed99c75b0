using UnityEngine;

public class AnmSetActive : MonoBehaviour
{
    /// <summary>
    /// 延迟时间
    /// </summary>
    public float delayTime = 2;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        // Called by method name, so renaming SetAC silently stops the auto-hide. Every enable
        // drops a hide still pending and schedules a new one after delayTime.
        CancelInvoke("SetAC");
        Invoke("SetAC", delayTime);
    }

    void SetAC()
    {
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }

    }
}
