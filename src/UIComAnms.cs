using UnityEngine;

/// <summary>
/// 公共动画
/// </summary>
public class UIComAnms : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
