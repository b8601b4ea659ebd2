/*
 * Runs the post-race stats screen from set prefs and checks the win or loss window, the shown
 * level, XP, stage, rewards, totals and time, the stage-complete window and the ads shown on
 * leaving a level. Stats writes the race prefs before opening GameStats, so each case starts from
 * 100 coins and 2000 dollars.
 */
using UnityEngine;
using Xunit;

public class StatsTests : SceneTest
{
    // The stats screen after a race, with 100 coins and 2000 dollars before it.
    static GameWinController Stats(int winStatus, int level, int stage)
    {
        PlayerPrefs.SetInt(GC.GameWinStatus, winStatus);
        PlayerPrefs.SetInt(GC.Level, level);
        PlayerPrefs.SetInt(GC.CurrentStage, stage);
        PlayerPrefs.SetInt(GC.UserXp, 40);
        PlayerPrefs.SetInt(GC.TotalCoins, 100);
        PlayerPrefs.SetInt(GC.TotalDollars, 2000);
        PlayerPrefs.SetString(GC.PlayerTime, "9:04");
        Engine.Open("GameStats");
        Engine.Run(2.1f);
        return Scenes.rewards;
    }

    static string[] Shown(GameWinController s)
    {
        return Texts(s.levelCount, s.titleLevelCount, s.xpCount, s.stageText, s.coinRewardText, s.dollarRewardText, s.totalCoinsTxt, s.totalDollarsTxt, s.playerTimeText);
    }

    [Fact]
    public void WinAddsALevelXpAndTheLevelsReward()
    {
        GameWinController s = Stats(1, 1, 0);
        Assert.True(Scenes.winLoss.winWindow.activeSelf && !Scenes.winLoss.lossWindow.activeSelf);
        // Level 1 becomes 2; totals are 100 + 60 coins = 160 and 2000 + 10 dollars = 2010.
        Assert.Equal(new[] { "2", "Level 2", "+XP 60", "Stage 0", "60", "10", "160", "2010", "9:04 Sec" }, Shown(s));
        Assert.False(s.stageComplete.gameObject.activeSelf || s.rewardWindow.activeSelf);
        Assert.Equal(0.41f, s.barScaler.localScale.x, 3);
    }

    [Fact]
    public void EveryFifthLevelCompletesAStageUpToStageSix()
    {
        GameWinController s = Stats(1, 4, 1);
        // Reaching level 5 moves stage 1 to 2 and pays 1000 coins and 100 dollars, giving totals
        // of 1100 and 2100.
        Assert.Equal(new[] { "5", "Level 5", "+XP 60", "Stage 2", "1000", "100", "1100", "2100", "9:04 Sec" }, Shown(s));
        Assert.True(s.stageComplete.gameObject.activeSelf && s.rewardWindow.activeSelf);
        Assert.Equal(new[] { "02", "1000" }, Texts(s.rewardWindowStage, s.rewardWindowReward));
        // At level 30 the stage stays capped at 6 and no reward window opens.
        s = Stats(1, 29, 5);
        Assert.Equal(new[] { "30", "Level 30", "+XP 60", "Stage 6", "200", "10", "300", "2010", "9:04 Sec" }, Shown(s));
        Assert.False(s.rewardWindow.activeSelf);
        Assert.Equal(0.01f, s.barScaler.localScale.x, 3);
    }

    [Fact]
    public void LossAddsXpAndTheBaseRewardOnly()
    {
        GameWinController s = Stats(0, 3, 0);
        Assert.True(Scenes.winLoss.lossWindow.activeSelf && !Scenes.winLoss.winWindow.activeSelf);
        // A loss keeps the level at 3 and adds 50 XP and 50 coins.
        Assert.Equal(new[] { "3", "Level 3", "+XP 50", "Stage 0", "50", "10", "150", "2010", "9:04 Sec" }, Shown(s));
        Assert.Equal(0.61f, s.barScaler.localScale.x, 3);
    }

    [Fact]
    public void AdsLoadAtStartAndShowOnLeavingTheLevelExceptTheBannerScene()
    {
        foreach (string level in new[] { "Home", "Football_Match 2" })
        {
            Engine.Open(level);
            Scenes.Add<CallAds>("Ads").callAdsOnNext = true;
            Play();
            Application.LoadLevel("Garage");
            Frame();
        }
        // Exactly one interstitial line is expected across both levels.
        Assert.Single(log.ToString().Split('\n'), line => line.StartsWith("Interstitial shown"));
    }
}
