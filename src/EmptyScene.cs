using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 过渡场景
/// Every scene switch passes through here; Start loads the scene GameManager asked for.
/// </summary>
public class EmptyScene : MonoBehaviour
{
    void Start()
    {
        // Code 4 means a level scene, whose index GameManager keeps in needLoadLevel.
        if (GameManager.instance.loadScene == 4)
        {
            SceneManager.LoadScene((int)GameManager.instance.needLoadLevel);
        }
        else
        {
            SceneManager.LoadScene(GameManager.instance.loadScene);
        }
    }
}
