/*
 * Keeps its object alive across scene loads and calls Messenger.Cleanup when that object is
 * destroyed.
 */
using UnityEngine;

public sealed class MessengerHelper : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void OnDisable()
    {
    }

    public void OnDestroy()
    {
        Messenger.Cleanup();
    }
}
