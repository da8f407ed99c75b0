/*
 * Opens the daily bonus form by handing DailyBonusForm.ShowForm to ConnectInternet.GetInternetTime
 * as its callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowDailyBonusButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<Button>().onClick.AddListener(ShowDailyBonusForm);
	}

    void ShowDailyBonusForm()
    {
        ConnectInternet.instance.GetInternetTime(DailyBonusForm.ShowForm, true);
    }
}
