using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Neither callback does any work, so attaching this component changes nothing at run time.
/// </summary>
public class AnmTest : MonoBehaviour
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
