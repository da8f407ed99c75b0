using UnityEngine;

/// <summary>
/// Names the values a data label can show (UIType); its callbacks are empty.
/// </summary>
public class UIDataShow : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Nested enum, so it is referenced as UIDataShow.UIType.
    /// </summary>
    public enum UIType
    {
        TotalCredits,
        CurLevel,
        CurExp,
    }
}
