using UnityEngine;
using DG.Tweening;

/// <summary>
/// Both callbacks are empty, so this component has no effect at run time.
/// </summary>
public class AnmShakeCam : MonoBehaviour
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
