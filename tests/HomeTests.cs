/*
 * Exercises the home and level-select menus through MainMenuButtons and UserCurrency. Each test
 * makes a button of one HomeUIBtn kind, plays a frame, clicks, then checks loaded levels, window
 * positions or flags, sound state and saved keys. Page opens, quitting and analytics are read from
 * the captured log.
 */
using UnityEngine;
using Xunit;
using Btn = MainMenuButtons.HomeUIBtn;

public class HomeTests : SceneTest
{
    static MainMenuButtons Menu(Btn kind)
    {
        return Button<MainMenuButtons>(kind.ToString(), b => b.btns = kind);
    }

    [Fact]
    public void CurrencyShowsNewGameValuesThenSavedOnes()
    {
        UserCurrency currency = Scenes.Add<UserCurrency>("Currency");
        Play();
        // A new profile shows 100 coins, 2000 dollars and level 1.
        Assert.Equal(new[] { "100", "2000", "Level 1" }, Texts(currency.coins, currency.dollars, currency.level));
        PlayerPrefs.SetInt(GC.TotalCoins, 7);
        PlayerPrefs.SetInt(GC.Level, 4);
        currency = Scenes.Add<UserCurrency>("Currency");
        Play();
        // After 7 coins and level 4 are saved, a new display shows them and the dollars are
        // unchanged.
        Assert.Equal(new[] { "7", "2000", "Level 4" }, Texts(currency.coins, currency.dollars, currency.level));
    }

    [Fact]
    public void SoundButtonTurnsSoundOffAndOnAndIsRemembered()
    {
        MainMenuButtons sound = Menu(Btn.Sound);
        Play();
        Assert.True(sound.bgSound.isPlaying);
        Click(sound);
        Assert.Equal(0, PlayerPrefs.GetInt(GC.Sound));
        Assert.False(sound.bgSound.isPlaying);
        MainMenuButtons reopened = Menu(Btn.Sound);
        Play();
        // A new sound button made after muting starts silent and shows its selected texture, so
        // the off state comes from the saved key.
        Assert.False(reopened.bgSound.isPlaying);
        Assert.Same(reopened.selectr_texture, reopened.guiTexture.texture);
        Click(sound);
        Assert.Equal(1, PlayerPrefs.GetInt(GC.Sound));
        Assert.True(sound.bgSound.isPlaying);
    }

    [Fact]
    public void WindowButtonsSwitchAndTweenTheWindows()
    {
        foreach (Btn kind in new[] { Btn.Switch, Btn.SwitchMenuLeft, Btn.SwitchMenuRight, Btn.SlideIn, Btn.SlideOutLeft, Btn.SlideOutRight })
        {
            MainMenuButtons button = Menu(kind);
            // The other window starts at x = 1, so a slide to 0 shows up.
            button.otherWindow.transform.position = new Vector3(1, 0, 0);
            Play();
            Click(button);
            // 1.1 s lets the window tweens finish.
            Engine.Run(1.1f);
            float owned = button.windowOwned.transform.position.x;
            if (kind == Btn.Switch)
                Assert.Equal(new[] { false, true }, new[] { button.windowOwned.activeSelf, button.otherWindow.activeSelf });
            else
                Assert.Equal(0f, button.otherWindow.transform.position.x);
            // The owned window ends at x = -1 for the Left kinds, 1 for the Right kinds and 0
            // otherwise.
            Assert.Equal(kind.ToString().EndsWith("Left") ? -1f : kind.ToString().EndsWith("Right") ? 1f : 0f, owned);
        }
    }

    [Fact]
    public void LevelAndPageButtonsLoadOpenAndQuitAndEachStartLogsTheScreen()
    {
        Scenes.Add<GoogleAnalytics>("Analytics");
        foreach (var (kind, level) in new[] { (Btn.Play, "Motorcycle"), (Btn.BackToGaradge, "Garage"), (Btn.Pause, "Home"), (Btn.BackToHome, "Home") })
        {
            MainMenuButtons button = Menu(kind);
            Play();
            Click(button);
            Assert.Equal(level, Application.loadedLevelName);
        }
        MainMenuButtons restart = Menu(Btn.Restart);
        Play();
        Click(restart);
        // The implicit bool of a Unity object makes this assert that the button no longer exists
        // after the reload.
        Assert.False(restart);
        Assert.Equal("Home", Application.loadedLevelName);
        Click(Menu(Btn.More));
        Click(Menu(Btn.Like));
        // Escape is held down for the next frame and is expected to quit.
        Input.keysDown.Add(KeyCode.Escape);
        Play();
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer", log.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details", log.ToString());
        Assert.Contains("Quit", log.ToString());
        Assert.Contains("Analytics screen: Main Screen", log.ToString());
    }

    [Fact]
    public void StartGameAsksForABetterCarAtHigherLevels()
    {
        // Each case gives the level, current car and whether Start loads: car 0 passes at level 9
        // but not 10, car 1 passes at 22 but not 23, and car 2 passes at 23.
        foreach (var (level, car, loads) in new[] { (9, 0, true), (10, 0, false), (22, 1, true), (23, 1, false), (23, 2, true) })
        {
            PlayerPrefs.SetInt(GC.Level, level);
            PlayerPrefs.SetInt(GC.CurrentCar, car);
            Engine.Open("LevelSelect");
            MainMenuButtons start = Scenes.startButton;
            start.otherWindow.transform.position = new Vector3(1, 0, 0);
            Frame();
            Click(start);
            Engine.Run(1.1f);
            Assert.Equal(loads ? "Game" + car : "LevelSelect", Application.loadedLevelName);
            // A successful start loads "Game" plus the car index and leaves the other window at x
            // = 1. A refused one stays on LevelSelect and slides the window to 0.
            Assert.Equal(loads ? 1f : 0f, start.otherWindow.transform.position.x);
        }
    }
}
