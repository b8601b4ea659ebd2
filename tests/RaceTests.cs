using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
    static float Seconds(string key)
    {
        string[] parts = PlayerPrefs.GetString(key).Split(':');
        return int.Parse(parts[0]) + int.Parse(parts[1]) / 10f;
    }

    // The level select saves the level-1 stats through CompareCar; its Start button loads Game0.
    static void ToStart()
    {
        Engine.Open("LevelSelect");
        Frame();
        Click(Scenes.startButton);
    }

    [Fact]
    public void PlayerLaunchingAtOnceAndShiftingOnGreenWins()
    {
        ToStart();
        Assert.Equal("Game0", Application.loadedLevelName);
        Program.Race(0f, false);
        Assert.Equal("GameStats", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt(GC.GameWinStatus, -1));
        Assert.True(Seconds(GC.PlayerTime) > 5 && Seconds(GC.PlayerTime) < Seconds(GC.OpponentTime));
    }

    [Fact]
    public void OpponentWinsWhenThePlayerLaunchesLate()
    {
        ToStart();
        Program.Race(5f, false);
        Assert.Equal(0, PlayerPrefs.GetInt(GC.GameWinStatus, -1));
        Assert.True(Seconds(GC.OpponentTime) < Seconds(GC.PlayerTime));
    }
}
