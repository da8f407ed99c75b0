/*
 * Drives the lobby as a player would: it clicks buttons by object path, waits simulated time and
 * reads shown text, then checks stored values such as credits, bet and piggy-bank savings.
 * Host.Boot restarts the game, so a check made after it shows that a value was saved and not only
 * held in memory. Paid store answers are switched on with UnityIAPManager.AnswerPaidInTests;
 * without that call, purchases and the piggy-bank break are refused. The expected totals assume a
 * start of 5000 credits and a bet of 20.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>Jobs 1-12: the start and the lobby's forms, driven as a user drives them.</summary>
public class LobbyTests : GameTest
{
    [Fact]
    public void BootLoadsTablesShowsLobbyAndProgressSurvivesRestart()
    {
        Assert.Equal((int)SceneEnum.SceneIndex.Lobby, Engine.currentScene);
        Assert.Equal("\"5,000.00\"", Shown("totalCreditsText"));
        Assert.Equal(20f, Data.CurBet);
        Assert.Equal(3, Data.MaxBetID);
        // 250 on top of 5000 must survive a restart to show 5,250.00.
        GameData.GetCredits(250);
        Host.Boot();
        Assert.Equal("\"5,250.00\"", Shown("totalCreditsText"));
    }

    [Fact]
    public void LockedIconRefusesAndUnlockedOneLoadsItsLevel()
    {
        Assert.Equal("\"Coming Soon\"", Shown("Level02/Tip"));
        Assert.Null(Shown("Level01/Tip"));
        Printed();
        // A locked level plays a refusal sound and leaves the lobby loaded.
        Click("Level02");
        Assert.Contains("♪ audio_ui_unequip", Printed());
        Assert.Equal((int)SceneEnum.SceneIndex.Lobby, Engine.currentScene);
        Click("Level01");
        Assert.Equal((int)SceneEnum.SceneIndex.Level01, Engine.currentScene);
        Assert.Equal(SceneEnum.SceneIndex.Level01, LevelCTL.instance.sceneIndex);
        Click("backButton");
        Assert.Equal((int)SceneEnum.SceneIndex.Lobby, Engine.currentScene);
        GameManager.instance.LoadCampus();
        // The campus load is given a short Wait before it is checked, while the level loads above
        // are checked at once.
        Wait(0.1f);
        Assert.Equal((int)SceneEnum.SceneIndex.Campus, Engine.currentScene);
    }

    [Fact]
    public void DailyBonusPaysTodaysRewardOnce()
    {
        Click("DailyBonusButton");
        Assert.Equal("\"5,000\\ncredits\"", Shown("bonuses/1/value"));
        Assert.Equal("\"35,000\\ncredits\"", Shown("bonuses/7/value"));
        Assert.Equal("\"DAY 1:\"", Shown("curDay"));
        // Day 1 pays 5000, taking the 5000 start to 10000; afterwards the collect button is gone
        // and the tomorrow hint shows.
        Click("DailyBonusForm/collectButton");
        Assert.Equal(10000f, Data.TotalCredits);
        Assert.Null(Shown("DailyBonusForm/collectButton"));
        Assert.NotNull(Shown("checkTommorrow"));
        Click("DailyBonusForm/closeButton");
        Click("DailyBonusButton");
        // Reopened the same day, the index reads 0, meaning nothing can be collected, and a direct
        // collect call then pays nothing.
        Assert.Equal("\"DAY 0:\"", Shown("curDay"));
        Assert.Null(Shown("DailyBonusForm/collectButton"));
        DailyBonusForm.instance.CollectDailyBonus();
        Assert.Equal(10000f, Data.TotalCredits);
    }

    [Fact]
    public void StreakFollowsConsecutiveDaysAndRestartsAfterAGapOrTheSeventh()
    {
        ConnectInternet.instance.GetInternetTime(null, false);
        // Today as a whole day count from DateTime's zero, which is the unit the tests compare
        // LastCollectBonusDay in.
        int today = (int)(ConnectInternet.instance.connectTime.Date.Ticks / System.TimeSpan.TicksPerDay);
        DaliyBonusData bonus = DaliyBonusData.GetInstance();
        bonus.LastCollectBonusDay = today - 1;
        bonus.LastCollectBonusIndex = 3;
        // Last collected yesterday at day 3, so today is day 4, worth 20000.
        Assert.Equal(4, bonus.GetCurBonusIndex());
        Assert.Equal(20000f, bonus.GetCurRewardValue());
        // After day 7 the streak wraps to day 1, a two-day gap also restarts it at 1, and a
        // collect already made today gives 0 with nothing to collect.
        bonus.LastCollectBonusIndex = 7;
        Assert.Equal(1, bonus.GetCurBonusIndex());
        bonus.LastCollectBonusDay = today - 2;
        Assert.Equal(1, bonus.GetCurBonusIndex());
        Assert.True(bonus.CanCollectBonus());
        bonus.LastCollectBonusDay = today;
        Assert.Equal(0, bonus.GetCurBonusIndex());
        Assert.False(bonus.CanCollectBonus());
    }

    [Fact]
    public void PiggyBankShowsSavingsAndTheStoreRefusesToBreakIt()
    {
        Click("piggyBankButton");
        Wait(0.5f);
        // 120000 saved against the level-1 cap of 140000 is 0.857, shown as fill 0.86.
        Assert.Equal("\"120,000\"", Shown("creditsText"));
        Assert.Contains("fill 0.86", Shown("maxSaveImg"));
        Printed();
        Click("brkButton");
        // Without a paid answer the store refuses, so neither credits nor savings change.
        Assert.Contains("store: piggybank not paid", Printed());
        Assert.NotNull(Shown("failedTips"));
        Assert.Null(Shown("successTips"));
        Assert.Equal(5000f, Data.TotalCredits);
        Assert.Equal(120000f, PiggyBankData.GetInstance().SavedCredits);
    }

    [Fact]
    public void PiggyBankIsCappedByLevelAndAPaidBreakPaysTheSavings()
    {
        // At the starting level, savings are capped at 140000; at level 3 the cap is 180000.
        PiggyBankData.AddCredits(100000);
        Assert.Equal(140000f, PiggyBankData.GetInstance().SavedCredits);
        Data.CurLevel = 3;
        PiggyBankData.AddCredits(100000);
        Assert.Equal(180000f, PiggyBankData.GetInstance().SavedCredits);
        UnityIAPManager.AnswerPaidInTests(true);
        Click("piggyBankButton");
        Click("brkButton");
        // Breaking pays the whole 180000 on top of 5000 and resets the savings to 120000.
        Assert.Equal(185000f, Data.TotalCredits);
        Assert.Equal("\"You get 180,000 credits!\"", Shown("successText"));
        Assert.Equal(120000f, PiggyBankData.GetInstance().SavedCredits);
    }

    [Fact]
    public void ShopListsPacksAndTheStoreRefusesAPurchase()
    {
        Click("shopButton");
        foreach (ProductIDEnum id in ShopManager.Instance.productCredits.Keys)
        {
            // The piggybank entry is left out of the row checks.
            if (id != ProductIDEnum.piggybank)
            {
                // Prices show with a dollar sign and two decimals, and credits with thousands
                // separators and no decimals.
                Assert.Equal("\"$" + ShopManager.Instance.productPrices[id].ToString("n2") + "\"", Shown(id + "/productPrice"));
                Assert.Equal("\"" + ShopManager.Instance.productCredits[id].ToString("n0") + "\"", Shown(id + "/productValue"));
            }
        }
        Click("credits50k/buyButton");
        Assert.NotNull(Shown("failedTips"));
        Assert.Equal(5000f, Data.TotalCredits);
        Click("okButton");
        Click("freeCreditsButton");
        Assert.NotNull(Shown("VedioAdForm/watchButton"));
    }

    [Fact]
    public void PaidPurchaseAddsThePacksCredits()
    {
        UnityIAPManager.AnswerPaidInTests(true);
        // Buying the 120k pack from 5000 gives 125000.
        ShopManager.BuyProducts(ProductIDEnum.credits120k);
        Wait(1);
        Assert.Equal(125000f, Data.TotalCredits);
        Assert.Equal("\"You get 120,000 credits!\"", Shown("successText"));
    }

    [Fact]
    public void VideoAdPaysByLevelWithCoinFlightAndTheButtonFollowsReadiness()
    {
        Data.CurLevel = 27;
        Click("adButton");
        // At level 27 the ad reward is 7000, paid after watching, so 5000 + 7000 = 12000, with a
        // coins sound.
        Assert.Equal("\"7000\"", Shown("rewardText"));
        Printed();
        Click("watchButton");
        Wait(3);
        Assert.Equal(12000f, Data.TotalCredits);
        Assert.Contains("♪ coinsLoop", Printed());
        Assert.Null(Shown("VedioAdForm/watchButton"));
        // Once no ad is ready, CheckAd hides the lobby's ad button.
        Advertisement.isReady = false;
        LobbyUIRoot.instance.CheckAd();
        Assert.Null(Shown("adButton"));
    }

    [Fact]
    public void RatingPaysEachRewardOnceAndHighStarsLeadToTheStore()
    {
        Click("rateUsButton");
        Assert.Equal("button disabled", Shown("submitButton"));
        // Submit stays disabled until a star is chosen.
        Click("star4");
        Assert.Equal("button", Shown("submitButton"));
        Click("submitButton");
        // Submitting pays 1000 and the store-page button pays 2000 more and prints the store link;
        // after a restart neither reward is paid again.
        Assert.Equal(6000f, Data.TotalCredits);
        Printed();
        Click("rateInGooglePlayButton");
        Assert.Equal(8000f, Data.TotalCredits);
        Assert.Contains("https://play.google.com/store/apps/details", Printed());
        Host.Boot();
        Click("rateUsButton");
        Click("star5");
        Click("submitButton");
        Click("rateInGooglePlayButton");
        Assert.Equal(8000f, Data.TotalCredits);
        Host.Boot();
        Click("rateUsButton");
        Click("star3");
        Click("submitButton");
        // With three stars the store-page button is not offered.
        Assert.Null(Shown("rateInGooglePlayButton"));
    }

    [Fact]
    public void PlayerInfoShowsIdNameAndTheChosenLogoIsKept()
    {
        Click("userInfoButton");
        Assert.Equal("\"" + PlayerData.Instance.PlayerID + "\"", Shown("playerID"));
        Assert.Equal("\"player" + PlayerData.Instance.PlayerID + "\"", Shown("playerName"));
        // The logo starts at index 0; picking the third clone sets index 3, which is kept across a
        // restart.
        Assert.StartsWith("image 0", Shown("playerLogo"));
        Click("chooseLogo");
        // The five clones share a name; the player's `click PATH N` picks the third.
        Host.Execute("click aLogo(Clone) 3");
        Assert.StartsWith("image 3", Shown("playerLogo"));
        Host.Boot();
        Click("userInfoButton");
        Assert.StartsWith("image 3", Shown("playerLogo"));
    }

    [Fact]
    public void MenuTogglesAreSavedAndObeyedAndBuyCreditsOpensTheShop()
    {
        Click("menuButton");
        Assert.Equal("on", Shown("musicToggle"));
        // With both toggles off the screen reads music off, and closing the menu plays no sound.
        Click("musicToggle");
        Click("soundToggle");
        Assert.Contains("music off", Host.Look());
        Printed();
        Click("LobbyMainMenu/closeButton");
        Assert.DoesNotContain("♪", Printed());
        Host.Boot();
        Assert.Contains("music off", Host.Look());
        Click("menuButton");
        Assert.Equal("off", Shown("soundToggle"));
        // Buy credits closes the menu and opens the shop.
        Click("buyCreditsButton");
        Assert.Null(Shown("musicToggle"));
        Assert.NotNull(Shown("freeCreditsButton"));
    }

    [Fact]
    public void IdleRewardGrowsEachMinuteIsKeptAndCollected()
    {
        // After 119 s the idle reward reads 120 and the screen sleep timeout is the system
        // setting.
        Wait(119);
        Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
        Click("secondRewardButton");
        Assert.Equal("\"120\"", Shown("curRewardText"));
        Host.Boot();
        Click("secondRewardButton");
        Assert.Equal("\"120\"", Shown("curRewardText"));
        Click("UISecondRewardForm/form/collectButton");
        Assert.Equal(5120f, Data.TotalCredits);
        // Collecting adds 120 for 5120, sets the screen never to sleep and disables the collect
        // button.
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal("button disabled", Shown("UISecondRewardForm/form/collectButton"));
    }

    [Fact]
    public void WheelLandsOnAValuePaysItAndCloses()
    {
        Click("turntableButton");
        Click("Turntable/spinButton");
        Wait(12);
        // The gain must be one of the eight wheel values, and the wheel closes by itself within 12
        // s.
        Assert.Contains(Data.TotalCredits - 5000, new float[] { 500, 1000, 2000, 5000, 8000, 10000, 20000, 50000 });
        Assert.Null(Host.Find("Turntable"));
    }

    [Fact]
    public void SignInPostsScoresAndTheBoardsAreShown()
    {
        // Sign-in at boot posts the current 5000 credits to the current-credits board; opening the
        // boards posts it again, along with 1 to the total-credits board.
        Assert.Contains("leaderboard " + GmsLeadBroad.curCreditsUid + ": 5000", Printed());
        Click("leaderboardButton");
        string shown = Printed();
        Assert.Contains("leaderboard " + GmsLeadBroad.curCreditsUid + ": 5000", shown);
        Assert.Contains("leaderboard " + GmsLeadBroad.totalCreditsUid + ": 1", shown);
    }
}
