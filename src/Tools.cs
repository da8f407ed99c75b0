/*
 * Probty returns true with the given probability. ToolIntance lazily creates a ToolsGo object that
 * persists across scenes on first access.
 */
using LitJson;
using System;
using UnityEngine;

public class Tools
{
    private static ToolsGo toolInstance;

    public static bool Probty(float probty)
    {
        // The float range includes both ends. For example, 0.3 gives true about 30% of the time, 0
        // never does, and values above 1 always do.
        return probty > UnityEngine.Random.Range(0f, 1f);
    }

    public static ToolsGo ToolIntance
    {
        get
        {
            // Unity's overloaded null check also treats a destroyed ToolsGo as null, so a new one
            // is created in that case.
            if (toolInstance == null)
            {
                GameObject gameObject = new GameObject("ToolsGo");
                toolInstance = gameObject.AddComponent<ToolsGo>();
            }
            return toolInstance;
        }
    }
}

public sealed class ToolsGo : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

}
