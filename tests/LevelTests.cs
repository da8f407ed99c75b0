/*
 * Plays rounds in the first level by clicking the spin button and waiting simulated seconds, after
 * narrowing the symbol table the reels draw from, so each round's result is fixed or limited to a
 * few outcomes. The constructor enters the level and keeps the full symbol list so that Reels can
 * filter it afresh on every call. Checks cover credits, experience, piggy-bank savings, loot
 * pieces, free-spin counts, win popups, and the bet and pay-table forms. Credit figures assume a
 * 5000 start and a bet of 20.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Jobs 13-19: rounds in Level01 with the reels narrowed to the symbols a case needs.</summary>
public class LevelTests : GameTest
{
    /// <summary>
    /// A copy of the full table taken on entry; Reels always filters this copy, never the narrowed
    /// live list, so a later call can widen the reels as well as narrow them.
    /// </summary>
    readonly List<ACardProb> allSymbols;

    public LevelTests()
    {
        Click("Level01");
        allSymbols = new List<ACardProb>(CardData.instance.allCardProbs);
        // Clears the output printed while entering the level.
        Printed();
    }

    /// <summary>The reels draw only from these symbols.</summary>
    void Reels(params string[] names)
    {
        // Names not in the table are dropped without error, so a misspelled name leaves the reels
        // with fewer symbols.
        CardData.instance.allCardProbs = allSymbols.FindAll(c => System.Array.IndexOf(names, c.name) >= 0);
    }

    void Spin(float seconds = 2f)
    {
        Click("SpinButton");
        Wait(seconds);
    }

    /// <summary>Skips and collects the big-win popup, then lets the round end.</summary>
    void Collect()
    {
        Click("BigWinAnm/collectButton");
        Click("BigWinAnm/collectButton");
        Wait(1);
    }

    int LootPieces()
    {
        int pieces = 0;
        // Loot indices 0 to 9 inclusive, ten in all.
        for (int i = 0; i <= 9; i++)
        {
            pieces += CollectionSys.instance.GetALootNum(SceneEnum.SceneIndex.Level01, (CollectionSys.LootIndex)i);
        }
        return pieces;
    }

    [Fact]
    public void RoundPaysTheBetGrowsExperienceAndSavingsAndPaysAWin()
    {
        Reels("Bar");
        Spin();
        Assert.Contains("Reels: Bar Bar Bar Bar Bar", Printed());
        // 5000 minus the 20 bet, since five Bars pay nothing; experience grows by the bet, and the
        // piggy bank grows from 120000 by the same 20.
        Assert.Equal(4980f, Data.TotalCredits);
        Assert.Equal(20f, Data.CurExp);
        Assert.Equal(120020f, PiggyBankData.GetInstance().SavedCredits);
        Assert.Equal(LevelCTL.LevelStateType.None, LevelCTL.instance.GetCurStateType());
        // At 1 the round is expected to drop exactly one loot piece.
        CollectionSys.instance.lootProbty = 1;
        Reels("Ten");
        Spin(3);
        // 4980 − 20 + 200: five Tens pay 10 times the bet, the 5X figure in the pay table.
        Assert.Equal(5160f, Data.TotalCredits);
        Assert.Equal("\"5,160.00\"", Shown("LevelUIButtons/totalCreditsText"));
        Assert.Contains("200", Shown("winCreditsTextAnm"));
        Assert.Equal(1, LootPieces());
        Wait(2);
        Assert.Null(Shown("winCreditsTextAnm"));
    }

    [Fact]
    public void SpinWithoutTheCreditsIsRefusedAndOpensTheShop()
    {
        // 10 credits is below the 20 bet, so the spin must leave credits, experience and the round
        // state untouched.
        Data.TotalCredits = 10;
        Spin();
        Assert.Equal(10f, Data.TotalCredits);
        Assert.Equal(0f, Data.CurExp);
        Assert.NotNull(Shown("freeCreditsButton"));
        Assert.Equal(LevelCTL.LevelStateType.None, LevelCTL.instance.GetCurStateType());
    }

    [Fact]
    public void LineIsTheLeadingRunWithWildStandingIn()
    {
        Reels("Queen", "Wild");
        Spin();
        string reels = Regex.Match(Printed(), "Reels: (.*)").Groups[1].Value;
        // If any Queen lands, the line is five Queens with Wilds standing in, paying 16 × 20 = 320
        // for 5300; all Wilds pay 100 × 20 for 6980.
        Assert.Equal(reels.Contains("Queen") ? 5000 - 20 + 16 * 20 : 5000 - 20 + 100 * 20, Data.TotalCredits);
        Collect();
        Reels("Ten", "Jack");
        float before = Data.TotalCredits;
        Spin();
        string[] symbols = Regex.Match(Printed(), "Reels: (.*)").Groups[1].Value.Split(' ');
        // Counts the leading run of equal symbols, capped at five; the pays arrays are indexed by
        // run length, so runs under three pay zero.
        int run = 1;
        while (run < 5 && symbols[run] == symbols[0])
        {
            run++;
        }
        float[] pays = symbols[0] == "Ten" ? new float[] { 0, 0, 0, 2, 5, 10 } : new float[] { 0, 0, 0, 3, 6, 12 };
        Assert.Equal(before - 20 + pays[run] * 20, Data.TotalCredits);
    }

    [Fact]
    public void HoldStartsChainedRoundsAndAClickStopsThem()
    {
        Reels("Bar");
        // A 1.2 s hold starts auto spin; within 10 s at least four rounds must have been paid at
        // 20 each.
        Host.Hold("SpinButton", 1.2f);
        Wait(10);
        Assert.True(Data.TotalCredits <= 5000 - 4 * 20);
        Assert.Equal("\"AUTO SPIN\"", Shown("spinText"));
        Click("SpinButton");
        // The click stops the chaining; the 3 s wait lets the round in play finish before the
        // credits are taken as final.
        Wait(3);
        float credits = Data.TotalCredits;
        Wait(10);
        Assert.Equal(credits, Data.TotalCredits);
        Assert.Equal("\"SPIN\"", Shown("spinText"));
    }

    [Fact]
    public void FreeSpinsAreWonShownPlayedWithoutPayingAndEnded()
    {
        Reels("FreeSpin");
        // Five FreeSpin symbols give 20 free spins, the 5X figure in the pay table.
        Spin(5);
        Assert.Equal(20, LevelCTL.instance.roundResult.nextFreeSpinTimes);
        Assert.Equal("\"20\"", Shown("freeSpinTipCurTimes"));
        Reels("Bar");
        Spin(2);
        // A free round: credits stay at 4980, the count drops to 19 and the bar shows 19 / 20 =
        // 0.95.
        Assert.Equal(4980f, Data.TotalCredits);
        Assert.Equal(19, LevelCTL.instance.roundResult.nextFreeSpinTimes);
        Assert.Contains("fill 0.95", Shown("freeSpinProgressBar"));
        // Forces the last free spin, so the next round ends free-spin mode and removes its panel.
        LevelCTL.instance.roundResult.nextFreeSpinTimes = 1;
        Spin(2);
        Assert.Equal(4980f, Data.TotalCredits);
        Assert.Equal(0, LevelCTL.instance.roundResult.totalFreeSpins);
        Assert.Null(Host.Find("freeSpinPart"));
    }

    [Fact]
    public void BigWinShowsEachTierShakesTheCameraAndThePopupSkipsThenCollects()
    {
        Reels("Ace");
        Transform cam = Host.Find("GameCam").transform;
        Vector3 still = cam.position;
        Click("SpinButton");
        bool shook = false;
        // Steps single frames so that a shake lasting only a few frames cannot fall between two
        // Wait checks.
        for (int frame = 0; frame < 125; frame++)
        {
            Engine.Step();
            shook |= cam.position != still;
        }
        Assert.True(shook);
        Assert.NotNull(Host.Find("bigWinAnm"));
        Wait(3);
        // The tiers follow on a timer: big, then mega about 3 s later, then super 3.5 s after
        // that.
        Assert.NotNull(Host.Find("megaWinAnm"));
        Wait(3.5f);
        Assert.NotNull(Host.Find("superWinAnm"));
        // 5000 − 20 + 1000: five Aces pay 50 times the bet.
        Assert.Equal(5980f, Data.TotalCredits);
        Assert.Equal("\"SKIP\"", Shown("collectButtonText"));
        Click("BigWinAnm/collectButton");
        Assert.Equal("\"1,000.00\"", Shown("BigWinAnm/winCreditsText"));
        Assert.Equal(LevelCTL.LevelStateType.PlayRoundWinAnm, LevelCTL.instance.GetCurStateType());
        // A second press while the popup shrinks collects nothing more.
        Printed();
        // Two short holds while the popup closes must give only one closing sound, so the second
        // press collects nothing.
        Assert.True(Host.Hold("BigWinAnm/collectButton", 0.1f));
        Assert.True(Host.Hold("BigWinAnm/collectButton", 0.1f));
        Wait(2);
        Assert.Single(Regex.Matches(Printed(), "♪ wooddoor_close"));
        Assert.Null(Host.Find("BigWinAnm"));
        Assert.Equal(LevelCTL.LevelStateType.None, LevelCTL.instance.GetCurStateType());
    }

    [Fact]
    public void TapSkipsTheLaterWinTiersAndScattersShowBonusAndJackpot()
    {
        Reels("Ten");
        Spin(2.5f);
        Assert.NotNull(Host.Find("bigWinAnm"));
        // Tapping the mask during the big-win stage keeps the later tiers from appearing.
        Click("anmMask");
        Wait(8);
        Assert.Null(Host.Find("megaWinAnm"));
        Collect();
        Reels("Bonus");
        Spin(1.5f);
        Assert.NotNull(Host.Find("bonusAnm"));
        Wait(1);
        Reels("Jackpot");
        Spin(1.5f);
        Assert.NotNull(Host.Find("jackpotWinAnm"));
        Wait(1);
        // The Ten round nets +180, the Bonus and Jackpot rounds each cost 20, and the jackpot pays
        // 500 × 20, for 15140 in all.
        Assert.Equal(5000f - 20 + 200 - 20 - 20 + 500 * 20, Data.TotalCredits);
    }

    [Fact]
    public void BetStepsWithinTheLevelsBetsAndIsConfirmed()
    {
        // The expected texts show the level's steps as 20, 30 and 50: sub at 20 and add at 50 stay
        // put, so the final sub from 50 confirms 30.
        Click("betButton");
        Click("subBetButton");
        Assert.Equal("\"20\"", Shown("ChooseYourBetForm/betText"));
        Click("addBetButton");
        Assert.Equal("\"30\"", Shown("ChooseYourBetForm/betText"));
        Click("maxBetButton");
        Click("addBetButton");
        Assert.Equal("\"50\"", Shown("ChooseYourBetForm/betText"));
        Click("subBetButton");
        Click("confirmButton");
        Assert.Null(Host.Find("ChooseYourBetForm"));
        Assert.Equal("\"30\"", Shown("LevelUIButtons/betText"));
        Assert.Equal(30f, Data.CurBet);
    }

    [Fact]
    public void PayTableHasARowPerPayingSymbol()
    {
        Click("payTableButton");
        string screen = Host.Look();
        // Nine paying rows; Bar has no row, since it pays nothing.
        Assert.Equal(9, Regex.Matches(screen, "aPayTable\\(Clone\\)/info").Count);
        Assert.Contains("\"\\n3X = 2.00 BET\\n4X = 5.00 BET\\n5X = 10.00 BET\\n\"", screen);
        Assert.Contains("\"\\n3X = 5 FREE SPINS\\n4X = 10 FREE SPINS\\n5X = 20 FREE SPINS\\n\"", screen);
        Assert.Contains("Substitutes for all symbols", screen);
        Assert.DoesNotContain("Bar", screen);
    }

    [Fact]
    public void CompleteSetPaysClearsItselfAndShowsTheReward()
    {
        // Indices 0 to 7 are collected, one short of the set, so the reward stays disabled and
        // Index8 shows a count of 0.
        for (int i = 0; i < 8; i++)
        {
            CollectionSys.instance.CollectALoot(SceneEnum.SceneIndex.Level01, (CollectionSys.LootIndex)i, 10, 1);
        }
        Click("collectionButton");
        Assert.Equal("button disabled", Shown("collectRewardButton"));
        Assert.Equal("\"0\"", Shown("Index8/logoName"));
        Click("CollectionSysForm/closeButton");
        CollectionSys.instance.CollectALoot(SceneEnum.SceneIndex.Level01, CollectionSys.LootIndex.Index8, 10, 1);
        Click("collectionButton");
        Click("collectRewardButton");
        // The set reward is random, between 180 and 450 credits plus up to 8 diamonds, and
        // collecting it empties every piece count.
        float credits = Data.TotalCredits - 5000;
        Assert.InRange(credits, 180f, 450f);
        Assert.InRange(Data.TotalDiamonds, 0f, 8f);
        Assert.Equal("\"0\"", Shown("Index8/logoName"));
        Assert.Equal(0, LootPieces());
        Assert.NotNull(Shown("rewardCreditsText"));
    }

    [Fact]
    public void LootDropsOnlyTheNinePiecesAndWinsOutsideALevelArePaid()
    {
        // 200 drops in the second level: index 0 must turn up and index 9 never, since only nine
        // pieces can drop.
        for (int i = 0; i < 200; i++)
        {
            CollectionSys.instance.WinALoot(SceneEnum.SceneIndex.Level02, 1, 5);
        }
        Assert.True(CollectionSys.instance.GetALootNum(SceneEnum.SceneIndex.Level02, CollectionSys.LootIndex.Index0) > 0);
        Assert.Equal(0, CollectionSys.instance.GetALootNum(SceneEnum.SceneIndex.Level02, CollectionSys.LootIndex.Index9));
        Click("backButton");
        // Back in the lobby after a restart, a win is still paid straight into the total: 5000 +
        // 100.
        Host.Boot();
        GameData.WinCredits(100);
        Assert.Equal(5100f, Data.TotalCredits);
    }
}
