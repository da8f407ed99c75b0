/*
 * Lets the player step the bet index up, down or straight to the maximum before play, and shows
 * the new bet after each change. Every change writes straight to GameData.gameData.CurBetID, so
 * the chosen bet is live before it is confirmed. Confirming lifts the dimming, slides the form off
 * to the right, then locks the bet through LevelUIButtons and destroys the form.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChooseYourBetForm : MonoBehaviour {
    public static ChooseYourBetForm instance;

    public Button addBetButton;
    public Button subBetButton;
    public Button maxBetButton;
    public Text betText;
    public Button confirmButton;

    public void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () {
        BetChanged();
        

        addBetButton.onClick.AddListener(AddBet);
        subBetButton.onClick.AddListener(SubBet);
        maxBetButton.onClick.AddListener(MaxBet);
        confirmButton.onClick.AddListener(ConfirmBet);

        UIComForms.instance.ShowUIMask(0.8f);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void BetChanged()
    {
        betText.text = GameData.gameData.CurBet.ToString("n0");
    }

    public void AddBet()
    {
        if(GameData.gameData.CurBetID != GameData.gameData.MaxBetID)
        {
            // Min caps the step at MaxBetID.
            GameData.gameData.CurBetID = Mathf.Min(GameData.gameData.CurBetID + 1,GameData.gameData.MaxBetID);
            BetChanged();
        }
    }

    public void SubBet()
    {
        // Bet IDs start at 1, so pressing minus at 1 leaves it at 1 but still refreshes the text.
        GameData.gameData.CurBetID = Mathf.Max(1,GameData.gameData.CurBetID - 1);
        BetChanged();
    }

    public void MaxBet()
    {
        if(GameData.gameData.CurBetID != GameData.gameData.MaxBetID)
        {
            GameData.gameData.CurBetID = GameData.gameData.MaxBetID;
            BetChanged();
        }
    }

    public void ConfirmBet()
    {
        UIComForms.instance.CloseMask(0.3f);
        Sound.instances.PlayEffect("audio_ui_mission_select", 1);
        // LockTheBet runs only when the 0.5-second slide ends, in the same callback that destroys
        // the form.
        transform.DOMove(new Vector3(1280,0,0),0.5f).SetEase(Ease.InBack).OnComplete(() => {
            LevelUIButtons.instance.LockTheBet();
            GameObject.Destroy(this.gameObject);
        });
    }
}
