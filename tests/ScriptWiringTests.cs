/*
 * Checks how the garage, stage selectors, camera end trigger, garage and home buttons, ads and the
 * social sign-in script act on scene objects, prefs and the scores and progress recorded on
 * Social. Tests set prefs, add the scripts and call Play before driving clicks, taps or messages.
 * The two social tests share WonRaceAtLevel12 to reach a signed-in state with one reported race.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptWiringTests : SceneTest
{
    [Fact]
    public void GarageShowsTheCurrentCarAndKeepsIt()
    {
        // Car 2 is marked owned and current; the garage is expected to show its name and stats,
        // activate cars[2] and leave the current car at 2.
        PlayerPrefs.SetInt(GC.HaveCar + 2, 1);
        PlayerPrefs.SetInt(GC.CurrentCar, 2);
        CarInfo info = Scenes.Cars();
        Play();
        Assert.Equal(new[] { "Super", "80%", "85%", "75%" }, Texts(info.carName, info.acceleration, info.topSpeed, info.handling));
        Assert.True(info.cars[2].activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt(GC.CurrentCar));
    }

    /// <summary>
    /// Builds one StageInfo with six rewards and four selectors that share it, each given the
    /// StageGui value of its index, then starts the scene.
    /// </summary>
    static StageSelector[] Stages()
    {
        StageInfo info = Scenes.Add<StageInfo>("StageInfo");
        info.rewardList = new[] { 100, 200, 300, 400, 500, 600 };
        StageSelector[] stages = new StageSelector[4];
        for (int i = 0; i < stages.Length; i++)
            stages[i] = Button<StageSelector>("S" + (i + 1), b => { b.stage = (StageSelector.StageGui)i; b.stageInfo = info; });
        Play();
        return stages;
    }

    [Fact]
    public void PickingAStageSavesItsNumberKeepsTheUnlockedOnesAndLockedOnesDoNothing()
    {
        // With current stage 3, the first three selectors count as unlocked and the fourth as
        // locked.
        PlayerPrefs.SetInt(GC.CurrentStage, 3);
        StageSelector[] stages = Stages();
        Click(stages[2]);
        Assert.Equal(new[] { "Stage 3", "300" }, Texts(stages[2].stageText, stages[2].rewardText));
        // The locked fourth stage neither writes its text nor changes the selected stage from 3.
        Click(stages[3]);
        Assert.Equal("", stages[3].stageText.text);
        Assert.Equal(3, PlayerPrefs.GetInt(GC.SelectedStage));
        Tap(stages[0]);
        Assert.Equal("Stage 1", stages[0].stageText.text);
        // Rebuilding the scene shows the textures: unlocked stages keep normal_texture, the locked
        // one does not, and the new info shows Stage 1, the stage tapped last.
        stages = Stages();
        Assert.Equal(new[] { true, true, true, false }, stages.Select(s => s.guiTexture.texture == s.normal_texture));
        Assert.Equal("Stage 1", stages[0].stageInfo.stageText.text);
    }

    [Fact]
    public void OnlyThePlayerStartsTheCameraEndAnimation()
    {
        CameraAnimation trigger = Scenes.Add<CameraAnimation>("EndTrigger");
        Animation animation = trigger.camera.AddComponent<Animation>();
        Play();
        foreach (string tag in new[] { "AIPlayer", "Player" })
        {
            // The assertion runs before each message, so it also proves the AIPlayer collider did
            // not start the animation.
            Assert.False(animation.IsPlaying("gameEnd"));
            trigger.gameObject.SendMessage("OnTriggerEnter", Collider(tag));
        }
        Assert.True(animation.IsPlaying("gameEnd"));
    }

    [Fact]
    public void GarageMainButtonShowsTheInterstitialAndGoesHome()
    {
        Scenes.Add<CallAds>("admobPrefab").callAdsOnNext = true;
        GarageButtons main = Button<GarageButtons>("Main", b => b.btns = GarageButtons.GarageUIBtn.Main);
        Play();
        Tap(main);
        Assert.Equal("Home", Application.loadedLevelName);
        // Once on the button, once as the ads object is disabled on leaving the level.
        Assert.Equal(3, log.ToString().Split("Interstitial shown").Length);
    }

    // Signs in through LBAndAchScript, then opens the stats of a race won at level 12, which reports it.
    static void WonRaceAtLevel12()
    {
        // The flag is static, so it is reset here to make the sign-in done by this helper
        // observable.
        LBAndAchScript.isSignedIn = false;
        Scenes.Add<LBAndAchScript>("Social");
        Play();
        PlayerPrefs.SetInt(GC.Level, 12);
        PlayerPrefs.SetInt(GC.GameWinStatus, 1);
        Engine.Open("GameStats");
        Frame();
    }

    [Fact]
    public void WonRaceReportsTheNewXpAndTheLevelsAchievement()
    {
        PlayerPrefs.SetInt(GC.UserXp, 100);
        WonRaceAtLevel12();
        Assert.True(LBAndAchScript.isSignedIn);
        // Starting from 100 XP the reported score is 120; without stored XP the next test expects
        // 20.
        Assert.Equal(120, Social.scores[LBAndAchScript.leaderBoardKey]);
        Assert.Equal(LBAndAchScript.Rookie, Social.progress.Keys.Single());
    }

    [Fact]
    public void HomeButtonsShowTheReportedScoreAndAchievement()
    {
        WonRaceAtLevel12();
        Click(Button<MainMenuButtons>("LeaderBoard", b => b.btns = MainMenuButtons.HomeUIBtn.LeaderBoard));
        Click(Button<MainMenuButtons>("Achivements", b => b.btns = MainMenuButtons.HomeUIBtn.Achivements));
        Assert.Contains("Leaderboard " + LBAndAchScript.leaderBoardKey + ": 20", log.ToString());
        Assert.Contains("Achievement " + LBAndAchScript.Rookie + ": 100", log.ToString());
    }

    [Fact]
    public void AchievementsGoOneStepEveryFiveLevelsUpToExpert()
    {
        // Signs in before the unlock calls.
        Social.localUser.Authenticate(success => { });
        // Levels 4, 5 and 50 are expected to unlock Newbie, Novice and Expert in that order, each
        // at 100.
        foreach (int level in new[] { 4, 5, 50 })
        {
            PlayerPrefs.SetInt(GC.Level, level);
            LBAndAchScript.unlockAchivement();
        }
        Assert.Equal(new[] { LBAndAchScript.Newbie, LBAndAchScript.Novice, LBAndAchScript.Expert }, Social.progress.Keys);
        Assert.All(Social.progress.Values, value => Assert.Equal(100, value));
    }

    [Fact]
    public void ToastHandsItsTextToTheHelper()
    {
        CallAds ads = Scenes.Add<CallAds>("Ads");
        Play();
        ads.showToast("No internet or slow internet connection.");
        Assert.Contains(".showToast(No internet or slow internet connection.)", log.ToString());
    }
}
