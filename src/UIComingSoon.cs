/*
 * Shows and hides a coming-soon panel together with a top mask set to 0.6 alpha; the panel hides
 * itself in Start, so it must start active in the scene for Awake to set instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIComingSoon : MonoBehaviour {
    public static UIComingSoon instance;

    public GameObject topestMask;

    public Button closeButton;

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () {
        closeButton.onClick.AddListener(CloseComingSoon);
        gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowComingSoon()
    {
        topestMask.SetActive(true);
        topestMask.GetComponent<Image>().SetAlpha(0.6f);
        gameObject.SetActive(true);
    }

    public void CloseComingSoon()
    {
        topestMask.gameObject.SetActive(false);
        
        Sound.instances.PlayEffect("wooddoor_close", 1);
        gameObject.SetActive(false);
    }
}
