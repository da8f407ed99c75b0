/*
 * Drives the spin button: a click starts a round through LevelCTL when its state is None, and
 * holding for one second switches to auto spin, which starts a round at once and again each time
 * the state returns to None. Awake subscribes handlers to LevelCTL states, so round starts count
 * auto spins, ASpinStart marks a spin as begun, and free-spin states turn the button to its
 * free-spin face and update the remaining-spins tips and bar. The shared flags isSpining,
 * isFristAutoSpin and isAutoSpinSuccess decide whether a press cancels auto spin and whether the
 * next None starts another round.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class UISpin : MonoBehaviour, IPointerDownHandler, IPointerUpHandler,IPointerExitHandler{
    public static UISpin instance;
    public enum SpinType
    {
        NormalSpin,
        AutoSpin
    }
    public SpinType mySpinType = SpinType.NormalSpin;

    Button spinButton;
    Image spinImg;

    public Text spinText;
    public Text autoSpinTips;
    public Image spinMask;

    public GameObject spinPart;

    public GameObject freeSpinPart;

    public GameObject autoSpinPart;
    public GameObject freeSpinTips;
    public Text freeSpinTipTotalTimes;
    public Text freeSpinTipCurTimes;
    public Image freeSpinProgressBar;

    public Sprite freeSpinSpi;
    public Sprite autoSpinSpi;

    bool isFreeSpinStart;
    /// <summary>
    /// Absorbs the click the Button raises when a long press is released, so that release does not
    /// cancel the auto spin it just started.
    /// </summary>
    bool isFristAutoSpin;

    bool isSpining;
    bool isPressing;
    float pressingTime = 0;
    int autoSpinTimes = 0;
    
    /// <summary>
    /// Set on ASpinStart; if a round reaches None without it, ARoundNone treats the spin as never
    /// having run and leaves auto spin.
    /// </summary>
    bool isAutoSpinSuccess;
	
    void Awake(){
        instance = this;
        InitSpinButton();
        AddListen();
    }

	void Start () {
		
	}
    void Update()
    {
        if(isPressing)
        {
            pressingTime += Time.deltaTime;
            // After one second isPressing is cleared first, so LongPressButton fires once per
            // hold; releasing earlier resets the timer to 0 on the next frame.
            if(pressingTime >= 1f)
            {
                isPressing = false;
                LongPressButton();
            }
        }else
        {
            pressingTime = 0;
        }
    }

    void AddListen()
    {
        LevelCTL.ListenStateType (LevelCTL.LevelStateType.ARoundStart, ARoundStart);
		LevelCTL.ListenStateType (LevelCTL.LevelStateType.FreeSpinComb, FreeSpinComb);
		LevelCTL.ListenStateType (LevelCTL.LevelStateType.StartFreeSpin, () => {
			ShowFreeSpinPart ();
		});
		LevelCTL.ListenStateType (LevelCTL.LevelStateType.FristFreeSpin, () => {
			// Delayed 2 seconds through Invoke by name, so the method name FristFreeSpin must stay
			// as written.
			Invoke("FristFreeSpin",2f);
		});
		LevelCTL.ListenStateType (LevelCTL.LevelStateType.PlayRoundWinAnm, PlayRoundWinAnm);
		LevelCTL.ListenStateType (LevelCTL.LevelStateType.None, ARoundNone);

        LevelCTL.ListenStateType (LevelCTL.LevelStateType.ASpinStart, ASpinStart);
    }

    void ASpinStart()
    {
        isAutoSpinSuccess = true;
    }

    void PlayRoundWinAnm()
    {
    }

    void ARoundStart()
    {
        if (mySpinType == SpinType.AutoSpin)
        {
            autoSpinTimes ++;
        }
    }

    void InitSpinButton()
    {
        spinButton = GetComponent<Button>();
        spinImg = GetComponent<Image>();
        spinButton.onClick.AddListener(ClickSpinButton);
        freeSpinTips.SetActive(false);
    }
    void ClickSpinButton()
    {
        Sound.instances.PlayEffect("button_gear", 1);
        // A click starts a round only from None; during a round it matters only in auto spin,
        // where it cancels.
        if(LevelCTL.instance.GetCurStateType() == LevelCTL.LevelStateType.None)
        {
            // Turning spinPart off and on gives its components a fresh disable and enable on every
            // click.
            spinPart.SetActive(false);
            spinPart.SetActive(true);
            LevelCTL.instance.ARoundStart();
            autoSpinTips.text = "";
            isSpining = true;
        }else if(isSpining && mySpinType == SpinType.AutoSpin)
        {
            CancelAutoSpin();
        }
    }

    void LongPressButton()
    {
        // Checked again because the state may have left None during the one-second hold.
        if(LevelCTL.instance.GetCurStateType() == LevelCTL.LevelStateType.None)
        {
            mySpinType = SpinType.AutoSpin;
            // The button turns edge-on at 90 degrees, swaps its text and jumps to 270, then turns
            // on to 360, so the label changes while it cannot be seen.
            transform.DORotate(new Vector3(90,0,0), 0.4f, RotateMode.FastBeyond360).SetEase(Ease.Linear)
                .OnComplete(() => {
                spinText.text = "AUTO SPIN";
                    autoSpinTips.text = "AUTO SPIN: ON";
                transform.localRotation = Quaternion.Euler(270,0,0);
                transform.DORotate(new Vector3(360,0,0), 0.4f, RotateMode.FastBeyond360).SetEase(Ease.Linear);
                autoSpinPart.SetActive(true);

            });
            isFristAutoSpin = true;

            LevelCTL.instance.ARoundStart();
            isSpining = true;
        }
    }

    void CancelAutoSpin()
    {
        autoSpinTimes = 0;
        // The mode returns to normal only on a cancel that finds isFristAutoSpin already cleared.
        if(isFristAutoSpin)
        {
            isFristAutoSpin = false;
        }else
        {
            mySpinType = SpinType.NormalSpin;
            spinText.text = "SPIN";
            autoSpinTips.text = "";
        }

        // While free spins remain, the label shows FREESPIN, overriding any SPIN text set just
        // above.
        if(LevelCTL.instance.roundResult.nextFreeSpinTimes > 0)
        {
            spinText.text = "FREESPIN";
            autoSpinTips.text = "";
        }
    }

    public void ShowFreeSpinPart()
    {
        if(LevelCTL.instance.roundResult.nextFreeSpinTimes > 0)
        {
            // The factor 1f makes the division floating-point; 3 of 10 free spins left fills the
            // bar to 0.3.
            freeSpinProgressBar.GetComponent<AnmImgFillAmount>().PlayAnm(1f * LevelCTL.instance.roundResult.nextFreeSpinTimes / LevelCTL.instance.roundResult.totalFreeSpins,1,0);
            freeSpinTipCurTimes.text = LevelCTL.instance.roundResult.nextFreeSpinTimes.ToString("n0");
        }else
        {
            // With no free spins left, the free-spin panel and tips are hidden and the free-spin
            // flag is cleared.
            freeSpinPart.SetActive(false);
            isFreeSpinStart = false;
            freeSpinTips.SetActive(false);
        }
    }
    public void CloseFreeSpinPart()
    {

    }

    void FristFreeSpin()
    {
        // The scale pulses to 1.3 and back over two yoyo loops before the free-spin panel appears,
        // while a half turn on Y swaps the label edge-on.
        transform.DOScale(1.3f,0.6f).SetLoops(2,LoopType.Yoyo).OnComplete(() => {
            freeSpinPart.SetActive(true);
        });
        transform.DORotate(new Vector3(0,90,0), 0.3f, RotateMode.FastBeyond360).SetEase(Ease.Linear)
            .OnComplete(() => {
            spinText.text = "FREE SPIN";
            transform.localRotation = Quaternion.Euler(0,270,0);
            transform.DORotate(new Vector3(0,360,0), 0.3f, RotateMode.FastBeyond360).SetEase(Ease.Linear);
        });

        // At the first free spin both tips show the same count, since none have been used.
        freeSpinTipTotalTimes.text = LevelCTL.instance.roundResult.nextFreeSpinTimes.ToString("n0");
        freeSpinTipCurTimes.text = LevelCTL.instance.roundResult.nextFreeSpinTimes.ToString("n0");
    }

    void FreeSpinComb()
    {
        freeSpinTips.SetActive(false);
        // Turning it off and on gives the tips a fresh enable even when they are already showing.
        freeSpinTips.SetActive(true);
        freeSpinTipTotalTimes.text = LevelCTL.instance.roundResult.totalFreeSpins.ToString("n0");
        freeSpinTipCurTimes.text = LevelCTL.instance.roundResult.nextFreeSpinTimes.ToString("n0");
        freeSpinProgressBar.GetComponent<AnmImgFillAmount>().PlayAnm(1f * LevelCTL.instance.roundResult.nextFreeSpinTimes / LevelCTL.instance.roundResult.totalFreeSpins,3,0);
    }

    public void SetNormal()
    {
        mySpinType = SpinType.NormalSpin;
        spinText.text = "SPIN";
        autoSpinTips.text = "HOLD FOR AUTO SPIN";
    }

    void ARoundNone()
    {
        // Clearing isFristAutoSpin before CancelAutoSpin makes that cancel return the button fully
        // to normal spin.
        if(!isAutoSpinSuccess)
        {
            isFristAutoSpin = false;
            CancelAutoSpin();
            spinText.text = "SPIN";
            return;
        }

        // Cleared so that the next None needs a fresh ASpinStart.
        isAutoSpinSuccess = false;


        isSpining = false;
        // In auto spin the next round starts from this None handler, which is what chains auto
        // spins one after another.
        if (mySpinType == SpinType.AutoSpin)
        {
            spinText.text = "AUTO SPIN";
            autoSpinTips.text = "AUTO SPIN: ON";
                LevelCTL.instance.ARoundStart();
                isSpining = true;
        }else
        {
            spinText.text = "SPIN";
            autoSpinTips.text = "HOLD FOR AUTO SPIN";
        }
    }

    public void OnPointerDown ( PointerEventData eventData  )
    {
        // Long-press timing starts only from None; a release clears isPressing, and Update then
        // resets the timer.
        if(LevelCTL.instance.GetCurStateType() == LevelCTL.LevelStateType.None)
        {
            isPressing = true;
        }

    }
    public void OnPointerUp ( PointerEventData eventData  )
    {
        isPressing = false;
    }

    public void OnPointerExit ( PointerEventData eventData  )
    {
    }

    public void SetFSTipsTimes(int total,int cur)
    {
        freeSpinTipTotalTimes.text = total.ToString("n0");
        freeSpinTipCurTimes.text = cur.ToString("n0");
    }

}
