/*
 * Runs a big-win popup that counts up the win and waits for the player to collect it. Play stores
 * the win and the end callback and starts the counting text, while Start dims the screen, silences
 * the background music and plays an opening win sound. After 2.2 seconds an announcer line is
 * chosen from the win-to-bet ratio, and the collect button first stops the count, then on a second
 * press closes the popup, calls the end callback and destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class BigWinAnm : MonoBehaviour {
	public AnmTextUI winCreditsText;
	public Button collectButton;
    public Text collectButtonText;
    public GameObject coinsAnm;

	float _winCredits;

	UnityAction onEndAct;
    private float bgmVolume;
	void Awake () {
	
	}
	void Start () {
        collectButton.onClick.AddListener(SkipAnm);
        // This dimming is lifted by CloseMask when the credits are collected.
        UIComForms.instance.ShowUIMask(0.9f);
        bgmVolume = Sound.instances.m_bgSound.volume;
        Sound.instances.m_bgSound.volume = 0;
        Invoke("PlaySound",2.2f);

		// When Tools.Probty(0.6f) returns true the bigwinCanon effect plays, otherwise bigwin.
		if (Tools.Probty (0.6f)) {
			Sound.instances.PlayEffect ("bigwinCanon", 1);
		} else {
			Sound.instances.PlayEffect ("bigwin", 1);
		}
    }

    void CoinsAnm()
    {
    }

    void PlaySound()
    {
        // Example: a win of 150 at a bet of 10 gives 15, which plays announcer_great; 200 at that
        // bet gives 20, over 19.95, and plays announcer_awesome.
        float winCreditsX = _winCredits / GameData.gameData.CurBet;
        if(winCreditsX > 19.95f)
        {
            Sound.instances.PlayEffect("announcer_awesome", 1);
        }else if(winCreditsX > 9.95f)
        {
            Sound.instances.PlayEffect("announcer_great", 1);
        }else
        {
            Sound.instances.PlayEffect("announcer_nice", 1);
        }

        // In test mode the popup skips and collects by itself without waiting for a press.
        if (GameManager.instance.testMode)
        {
            SkipAnm();
            CollectCredits();
        }
    }

	/// <summary>
	/// Must be called before any collection, since CollectCredits invokes onEndAct without a null
	/// check.
	/// </summary>
	public void Play(float winCredits,UnityAction endAct)
	{
		onEndAct = endAct;
		_winCredits = winCredits;

		float winCreditsX = winCredits / GameData.gameData.CurBet;
		// The counting text gets the win, 0 and the win-to-bet ratio capped at 20, so a win of 50
		// times the bet passes 20.
		winCreditsText.DoDeltaChange(winCredits, 0, Mathf.Min(20,winCreditsX));
	}

    public void SkipAnm()
    {
        collectButtonText.text = "COLLECT";
        // Swapping listeners makes the same button act as skip on the first press and collect on
        // the second.
        collectButton.onClick.RemoveAllListeners();
        collectButton.onClick.AddListener(CollectCredits);
        Sound.instances.PlayEffect("set_totem", 1);

        winCreditsText.isStop = true;
    }

	void CollectCredits()
	{
        // Unbound at once, so a second press during the shrink collects nothing more.
        collectButton.onClick.RemoveAllListeners();
        transform.FindChild("BetAnm").gameObject.SetActive(false);
        UIComForms.instance.CloseMask(0.3f);
        SoundList.PlayClose();
        transform.DOScaleY(0, 0.3f).OnComplete(() => {
            onEndAct();
            
            Sound.instances.m_bgSound.DOFade(LevelCTL.instance.bgVolum, 2);
            Sound.instances.m_effectSound.Stop();
            GameObject.Destroy(gameObject);
        });
	}
}
