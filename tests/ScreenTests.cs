/*
 * Drives dialog, info, stage-info, compare-car and level-loader screens and checks the text,
 * active windows, time scale and saved prefs each one leaves. Each test builds its objects, calls
 * Play before clicking or tapping, then asserts; the dialog test repeats that build, play and
 * click cycle for each button kind.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Ok = ButtonOk.OKBtn;

public class ScreenTests : SceneTest
{
    /// <summary>
    /// Names the ButtonOk after its kind and sets sell to that kind, so Dialog(Ok.Pause) yields a
    /// pause button.
    /// </summary>
    static ButtonOk Dialog(Ok kind)
    {
        return Button<ButtonOk>(kind.ToString(), b => b.sell = kind);
    }

    [Fact]
    public void DialogButtonsCloseThePauseAndLoadWithTimeRunning()
    {
        ButtonOk ok = Dialog(Ok.OK), cancel = Dialog(Ok.Cancel), pause = Dialog(Ok.Pause), resume = Dialog(Ok.Resume);
        // Resume shares the pause button's window and UI cameras, so the later assertions see
        // resume undo what pause did.
        resume.windowOwned = pause.windowOwned;
        resume.UiCameras = pause.UiCameras;
        Play();
        Click(ok);
        Click(cancel);
        Assert.False(ok.windowOwned.activeSelf || cancel.windowOwned.activeSelf);
        // The window is switched off first, so its being active after the pause click shows that
        // the click opened it.
        pause.windowOwned.SetActive(false);
        Click(pause);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(pause.windowOwned.activeSelf && !pause.UiCameras.activeSelf);
        Click(resume);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(!pause.windowOwned.activeSelf && pause.UiCameras.activeSelf);
        PlayerPrefs.SetInt(GC.CurrentCar, 2);
        // With current car 2 set above, Main is expected to load Home and Restart to load Game2.
        foreach (var (kind, level) in new[] { (Ok.Main, "Home"), (Ok.Restart, "Game2") })
        {
            // Pausing first sets the time scale to 0, so the later check for 1 shows that Main and
            // Restart restore it before loading.
            Click(Dialog(Ok.Pause));
            ButtonOk button = Dialog(kind);
            Play();
            Click(button);
            Assert.Equal(level, Application.loadedLevelName);
            Assert.Equal(1f, Time.timeScale);
            Assert.True(button.loadingWindow.activeSelf);
        }
    }

    [Fact]
    public void InAppInfoButtonsCloseTheInfoWindowOnATouch()
    {
        foreach (InAppInfo.InAppInfoBtn kind in new[] { InAppInfo.InAppInfoBtn.OK, InAppInfo.InAppInfoBtn.Cancel })
        {
            InAppInfo button = Button<InAppInfo>("Info", b => b.sell = kind);
            button.infoText.text = "old";
            Play();
            Assert.Equal("", button.infoText.text);
            Tap(button);
            Assert.False(button.infoGui.activeSelf);
        }
    }

    [Fact]
    public void StageInfoShowsTheStageAndItsRewardUpToStageSix()
    {
        // Stage 2 shows rewardList[2], which is 300; stage 7 is shown as Stage 6 with a reward of
        // 0.
        foreach (var (stage, shown) in new[] { (2, new[] { "Stage 2", "300" }), (7, new[] { "Stage 6", "0" }) })
        {
            PlayerPrefs.SetInt(GC.CurrentStage, stage);
            StageInfo info = Scenes.Add<StageInfo>("StageInfo");
            info.rewardList = new[] { 100, 200, 300, 400, 500, 600 };
            Play();
            Assert.Equal(shown, Texts(info.stageText, info.rewardText));
        }
    }

    [Fact]
    public void CompareCarShowsAndSavesThePlayersAndTheOpponentsStats()
    {
        PlayerPrefs.SetInt(GC.Level, 4);
        PlayerPrefs.SetInt(GC.CurrentCar, 1);
        PlayerPrefs.SetInt(GC.Accelertion + 1, 75);
        Engine.Open("LevelSelect");
        Frame();
        CompareCar c = Scenes.compareCar;
        // The player's acceleration comes from the 75 stored for car 1; the other five percentages
        // are expected without any prefs set for them.
        Assert.Equal(new[] { "75%", "72%", "65%", "68%", "70%", "63%" }, Texts(c.AccPlayer, c.SpeedPlayer, c.HandlingPlayer, c.AccPAI, c.SpeedAI, c.HandlingAI));
        Assert.Equal(new[] { 75, 72, 65 }, new[] { GC.Accelertion, GC.Speed, GC.Handling }.Select(key => PlayerPrefs.GetInt(key + 1)));
        Assert.Equal(new[] { 68f, 70f, 63f }, new[] { GC.AIBaseAccelertion, GC.AIBaseSpeed, GC.AIBaseHandling }.Select(key => PlayerPrefs.GetFloat(key + 1)));
    }

    [Fact]
    public void LevelLoaderInstantiatesItsObjectsAndRemovesItself()
    {
        LevelLoaderScript loader = Scenes.Add<LevelLoaderScript>("Loader");
        loader.gameObjects = Scenes.Objs("Prefab", 2);
        Play();
        Assert.NotNull(GameObject.Find("Prefab1(Clone)"));
        Assert.Equal("100%", loader.loadingText.text);
        Assert.Equal(-1f, loader.loadingWindow.transform.position.x);
        // A destroyed Unity object compares to false, so this checks that the loader removed its
        // own game object.
        Assert.False(loader.gameObject);
    }
}
