using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs a level's rounds: takes the bet, turns five reels, pays line and scatter wins, and
/// announces each step as a state to the listeners of that state.
/// </summary>
public class LevelCTL : MonoBehaviour
{
    public static LevelCTL instance;

    /// <summary>
    /// 关卡状态
    /// </summary>
    public enum LevelStateType
    {
        None,
        ARoundStart,
        ASpinStart,
        PlayRoundWinAnm,
        FristFreeSpin,
        StartFreeSpin,
        FreeSpinComb,
        OnFreeSpinEnd,
        StartBonusGame,
        StartJackpotGame
    }

    /// <summary>
    /// Free spins won and still to play.
    /// </summary>
    public class RoundResult
    {
        public int nextFreeSpinTimes;
        public int totalFreeSpins;
    }

    /// <summary>
    /// 场景索引
    /// </summary>
    public SceneEnum.SceneIndex sceneIndex = SceneEnum.SceneIndex.Level01;

    /// <summary>
    /// 背景音乐音量
    /// </summary>
    public float bgVolum = 0.6f;

    /// <summary>
    /// 镜头震动
    /// </summary>
    public AnmShake gameCam;

    public RoundResult roundResult = new RoundResult();

    /// <summary>
    /// 本轮赢得
    /// </summary>
    public float ARoundWinCredits;

    /// <summary>
    /// 五个滚轴的结果
    /// </summary>
    ACardProb[] reelCards = new ACardProb[5];

    LevelStateType curStateType = LevelStateType.None;

    /// <summary>
    /// Listeners per state. Static so scripts may listen before or after this object wakes; the
    /// table goes with the level's LevelCTL.
    /// </summary>
    static Dictionary<LevelStateType, List<UnityAction>> stateListeners = new Dictionary<LevelStateType, List<UnityAction>>();

    /// <summary>
    /// 轮转时间
    /// </summary>
    const float spinTime = 2f;

    /// <summary>
    /// 大赢倍数
    /// </summary>
    const float bigWinMultiple = 8f;

    bool isBigWinCollected;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Sound.instances.m_bgSound.volume = bgVolum;
    }

    void OnDestroy()
    {
        // Listeners belong to the level's objects, which go with it.
        stateListeners.Clear();
    }

    /// <summary>
    /// Adds a listener of a state; the same delegate is held once.
    /// </summary>
    public static void ListenStateType(LevelStateType stateType, UnityAction act)
    {
        List<UnityAction> acts;
        if (!stateListeners.TryGetValue(stateType, out acts))
        {
            acts = new List<UnityAction>();
            stateListeners.Add(stateType, acts);
        }
        if (!acts.Contains(act))
        {
            acts.Add(act);
        }
    }

    /// <summary>
    /// True for a listener whose object is destroyed.
    /// </summary>
    static bool IsDead(UnityAction act)
    {
        Object target = act.Target as Object;
        return act.Target is Object && target == null;
    }

    public LevelStateType GetCurStateType()
    {
        return curStateType;
    }

    /// <summary>
    /// Enters a state and calls its listeners (a copy, so they may listen or start a round).
    /// </summary>
    void SetStateType(LevelStateType stateType)
    {
        curStateType = stateType;
        List<UnityAction> acts;
        if (stateListeners.TryGetValue(stateType, out acts))
        {
            // A listener of a destroyed object is dropped, not called.
            acts.RemoveAll(IsDead);
            foreach (UnityAction act in new List<UnityAction>(acts))
            {
                if (!IsDead(act))
                {
                    act();
                }
            }
        }
    }

    public void PlayShakeGameCam()
    {
        gameCam.PlayShake();
    }

    /// <summary>
    /// Starts a round when the level is idle; otherwise does nothing.
    /// </summary>
    public void ARoundStart()
    {
        if (curStateType != LevelStateType.None)
        {
            return;
        }
        SetStateType(LevelStateType.ARoundStart);
        StartCoroutine(PlayARound());
    }

    IEnumerator PlayARound()
    {
        GameData data = GameData.gameData;
        bool isFreeSpin = roundResult.nextFreeSpinTimes > 0;
        if (isFreeSpin)
        {
            roundResult.nextFreeSpinTimes--;
            SetStateType(LevelStateType.StartFreeSpin);
        }
        else
        {
            float bet = data.CurBet;
            if (data.TotalCredits < bet)
            {
                // Not enough credits: the shop opens and the round never starts.
                UIShop.ShowForm();
                SetStateType(LevelStateType.None);
                yield break;
            }
            GameData.CostCredits(bet);
            data.CurExp += bet;
            PiggyBankData.AddCredits(bet);
        }
        yield return new WaitForSeconds(0.1f);

        SetStateType(LevelStateType.ASpinStart);
        List<ACardProb> cards = CardData.instance.allCardProbs;
        string names = string.Empty;
        for (int i = 0; i < reelCards.Length; i++)
        {
            reelCards[i] = cards[Random.Range(0, cards.Count)];
            names += (i == 0 ? "" : " ") + reelCards[i].name;
        }
        Debug.Log("Reels: " + names);
        yield return new WaitForSeconds(spinTime);

        float win = GetLineWin() * data.CurBet;

        // Scatters count anywhere on the five reels.
        int freeSpins = (int)ScatterValue(ACardProb.CardType.FreeSpin);
        if (freeSpins > 0)
        {
            bool isPending = isFreeSpin || roundResult.nextFreeSpinTimes > 0;
            roundResult.nextFreeSpinTimes += freeSpins;
            roundResult.totalFreeSpins += freeSpins;
            SetStateType(isPending ? LevelStateType.FreeSpinComb : LevelStateType.FristFreeSpin);
            // UISpin shows its free-spin face about three seconds after the first trigger; the round
            // lasts until then so the next spin finds that face up.
            yield return new WaitForSeconds(isPending ? 1f : 3.5f);
        }
        if (ScatterCount(ACardProb.CardType.Bonus) >= 3)
        {
            SetStateType(LevelStateType.StartBonusGame);
            yield return new WaitForSeconds(1f);
        }
        if (ScatterCount(ACardProb.CardType.Jackpot) >= 3)
        {
            win += ScatterValue(ACardProb.CardType.Jackpot) * data.CurBet;
            SetStateType(LevelStateType.StartJackpotGame);
            yield return new WaitForSeconds(1f);
        }

        if (win > 0)
        {
            ARoundWinCredits = win;
            GameData.WinCredits(win, true);
            AnmClipRoot.PlayWinCreditsTextAnm(0, win);
            Messenger.Broadcast<float, float>("LevelCTL_aSpinWinCreditsStr", 0, win);
            SetStateType(LevelStateType.PlayRoundWinAnm);
            if (win >= data.CurBet * bigWinMultiple)
            {
                // The round waits for the big-win popup to be collected.
                isBigWinCollected = false;
                LoadPrefab.LoadAnm("BigWinAnm", null);
                BigWinAnm[] bigWins = LevelUIAnms.instance.GetComponentsInChildren<BigWinAnm>();
                bigWins[bigWins.Length - 1].Play(win, () => {
                    isBigWinCollected = true;
                });
                while (!isBigWinCollected)
                {
                    yield return null;
                }
            }
            yield return new WaitForSeconds(1f);
        }

        if (isFreeSpin && roundResult.nextFreeSpinTimes <= 0)
        {
            SetStateType(LevelStateType.OnFreeSpinEnd);
            roundResult.totalFreeSpins = 0;
        }
        yield return new WaitForSeconds(0.2f);
        SetStateType(LevelStateType.None);
    }

    /// <summary>
    /// Bet multiple of the leading run from reel 1: one non-special symbol with Wild standing in
    /// for it. Five Wilds pay Wild's own values.
    /// </summary>
    float GetLineWin()
    {
        ACardProb lineCard = null;
        int run = 0;
        foreach (ACardProb card in reelCards)
        {
            if (card.cardType == ACardProb.CardType.Wild)
            {
                run++;
            }
            else if (lineCard == null && !card.isSpecailCard)
            {
                lineCard = card;
                run++;
            }
            else if (card == lineCard)
            {
                run++;
            }
            else
            {
                break;
            }
        }
        if (lineCard == null)
        {
            // Only Wilds: just five of them pay.
            if (run < reelCards.Length)
            {
                return 0;
            }
            lineCard = reelCards[0];
        }
        return lineCard.cardValues[run];
    }

    int ScatterCount(ACardProb.CardType cardType)
    {
        int count = 0;
        foreach (ACardProb card in reelCards)
        {
            if (card.cardType == cardType)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// What that scatter pays for how many of it stand on the reels.
    /// </summary>
    float ScatterValue(ACardProb.CardType cardType)
    {
        int count = ScatterCount(cardType);
        foreach (ACardProb card in reelCards)
        {
            if (card.cardType == cardType)
            {
                return card.cardValues[count];
            }
        }
        return 0;
    }
}
