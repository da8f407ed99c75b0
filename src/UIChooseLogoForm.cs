/*
 * Builds a button for each numbered logo sprite, and a click stores that index as the player's
 * logo. Closing hides this panel and also closes the player info form.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;

/// <summary>
/// 展示logo选择面板
/// </summary>
public class UIChooseLogoForm : MonoBehaviour
{
    public Button closeForm;
    public GameObject logos;
    public GameObject aLogo;
    // Use this for initialization
    void Start()
    {
        InitForm();
        closeForm.onClick.AddListener(delegate {
            gameObject.SetActive(false);
            UIPlayerInfoForm.instance.CloseForm();
        });
    }

    // Update is called once per frame
    void Update()
    {

    }

    void InitForm()
    {
        // Starts at 1, so sprite 0, the fallback logo, gets no button. The loop ends at the first
        // index with no sprite: sprites 0 to 5 give buttons 1 to 5.
        int i = 1;

        while(true)
        {
            GameObject go = Instantiate(aLogo, logos.transform, false);
            // The copy keeps the template's local position and scale, whatever the canvas's scale.
            go.transform.SetParent(logos.transform, false);
            go.GetComponent<Image>().sprite = PlayerData.LoadSpi(i);
            if (go.GetComponent<Image>().sprite == null)
            {
                Destroy(go);
                break;
            }
            // A copy for each pass, because capturing i would give every button i's final value.
            int j = i;
            go.GetComponent<Button>().onClick.AddListener(delegate {
                ChooseALogo(j);
            });
            go.SetActive(true);
            i++;
        }
    }

    void ChooseALogo(int index)
    {
        Sound.instances.PlayEffect("action_select");
        PlayerData.Instance.PlayerLogoIndex = index;
    }
}
