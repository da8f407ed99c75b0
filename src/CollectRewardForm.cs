/*
 * Popup whose Awake stores it in a static field; Awake runs only once the object has been active.
 * ShowRewardForm and CloseRewardForm only toggle the GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectRewardForm : MonoBehaviour
{
    public static CollectRewardForm instance;

    public Button closeButton;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void InitForm()
    {

    }

    public void ShowRewardForm()
    {
        gameObject.SetActive(true);
    }

    public void CloseRewardForm()
    {
        gameObject.SetActive(false);
    }
}
