/*
 * Tests the game's rules: experience turning into levels and unlocks, the level cap, one-time
 * achievement payouts, saved values that report changes and persist, and on-screen texts that
 * follow broadcast messages. The assertions rely on each test starting at level 1 with 5000
 * credits.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 20-22: levels, achievements and the saved values that announce their changes.</summary>
public class RulesTests : GameTest
{
    [Fact]
    public void ExperienceRaisesSeveralLevelsAtOnceWithMoreBetsSavingsAndIcons()
    {
        // Each level costs 500 times the current level, so 1700 pays 500 and 1000 for two levels
        // and leaves 200.
        Data.CurExp += 500 + 1000 + 200;
        Assert.Equal(3, Data.CurLevel);
        Assert.Equal(200f, Data.CurExp);
        Assert.Equal(5, Data.MaxBetID);
        Assert.Equal(180000f, PiggyBankData.GetMaxSave());
        Assert.Equal("\"Coming Soon\"", Shown("Level02/Tip"));
        Data.CurExp += 1500 + 2000;
        Assert.Equal(5, Data.CurLevel);
        // The level 5 unlock only replaces the tip with a button after a reboot.
        Host.Boot();
        Assert.Null(Shown("Level02/Tip"));
        Assert.Equal("button", Shown("Level02"));
    }

    [Fact]
    public void LevelStopsAt120AndExperienceThenFreezes()
    {
        Data.CurLevel = 119;
        // At level 119 the next level costs 119 * 500, so only the extra 100 carries over.
        Data.CurExp += 119 * 500 + 100;
        Assert.Equal(120, Data.CurLevel);
        Assert.Equal(100f, Data.CurExp);
        // At level 120, further experience is dropped and higher levels are clamped to 120.
        Data.CurExp += 100000;
        Assert.Equal(100f, Data.CurExp);
        Data.CurLevel = 200;
        Assert.Equal(120, Data.CurLevel);
    }

    [Fact]
    public void AchievementUnlocksOnceAtItsMaximumAndPaysWithThePopup()
    {
        AAChiData data = new AAChiData();
        data.achiUid = 7;
        data.achiName = AchiName.SpinMaster;
        data.maxProgressPoint = 10;
        data.achiRewardCredits = 1000;
        data.achiRewardDiamonds = 5;
        data.achiRewardExp = 600;
        AActiveAchi achi = new AActiveAchi(data);
        achi.CurAchiProgress = 4;
        Assert.False(achi.IsUnlocked);
        Assert.Equal(5000f, Data.TotalCredits);
        // Going past the maximum clamps progress to 10 and pays once; the 600 experience passes
        // level 1's 500 threshold.
        achi.CurAchiProgress = 12;
        Assert.True(achi.IsUnlocked);
        Assert.Equal(10f, achi.CurAchiProgress);
        Assert.Equal(6000f, Data.TotalCredits);
        Assert.Equal(5f, Data.TotalDiamonds);
        Assert.Equal(2, Data.CurLevel);
        Assert.Equal("\"1,000\"", Shown("rewardCreditsText"));
        Assert.Equal("\"5\"", Shown("rewardDiamondsText"));
        Assert.Equal("\"600\"", Shown("rewardExpText"));
        achi.CurAchiProgress = 20;
        Assert.Equal(6000f, Data.TotalCredits);
        // After the wait the popup is closed, and a new wrapper over the same data sees the saved
        // unlock.
        Wait(4);
        Assert.Null(Shown("rewardCreditsText"));
        Assert.True(new AActiveAchi(data).IsUnlocked);
    }

    [Fact]
    public void SavedValuesAnnounceOldAndNewAndAreKept()
    {
        SaveFloat f = new SaveFloat("TestFloat", 2f);
        string heard = "";
        f.AddListen((old, now) => heard += old + ">" + now + " ");
        f.data = 5;
        SaveInt i = new SaveInt("TestInt", 1);
        i.OnValueChange((old, now) => heard += old + ">" + now);
        i.data = 3;
        // Each listener gets the previous value, then the new one.
        Assert.Equal("2>5 1>3", heard);
        // A new instance with the same key loads the saved value instead of its default.
        Assert.Equal(5f, new SaveFloat("TestFloat", 0).data);
        Assert.Equal(3, new SaveInt("TestInt", 0).data);
    }

    [Fact]
    public void ShownValuesFollowTheirMessages()
    {
        Text plain = Build.Text("plain", null);
        GameDataShow.ShowTotalCredits(plain);
        Text rolled = Build.Text("rolled", null);
        GameDataShow.ShowComFloatText("TestMess", rolled, 3f, true, 0.5f);
        Assert.Equal("5,000.00", plain.text);
        GameData.GetCredits(25);
        Messenger.Broadcast<float, float>("TestMess", 3f, 7f);
        // The plain text updates at once, while the rolled text reaches 7 only after a wait.
        Assert.Equal("5,025.00", plain.text);
        Wait(1);
        Assert.Equal("7.00", rolled.text);
    }
}
