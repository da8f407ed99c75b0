/*
 * Exposes the most recently awakened instance through a static field; its other methods are empty.
 */
using UnityEngine;

public class MonoTools : MonoBehaviour
{
    public static MonoTools instance;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
