using UnityEngine;

/// <summary>
/// Root of a level's UI; its instance tells GameData that a level screen is up.
/// </summary>
public class LevelUIRoot : MonoBehaviour
{
    public static LevelUIRoot instance;

    void Awake()
    {
        instance = this;
    }
}
