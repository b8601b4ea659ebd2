/*
 * Plays whole races through Program, from the start screen to GameStats, and reads the saved win
 * flag and times. Seconds turns a saved "a:b" time into a + b/10, so "7:4" gives 7.4.
 */
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
    static float Seconds(string key)
    {
        string[] parts = PlayerPrefs.GetString(key).Split(':');
        return int.Parse(parts[0]) + int.Parse(parts[1]) / 10f;
    }

    [Fact]
    public void PlayerLaunchingAtOnceAndShiftingOnGreenWins()
    {
        Program.ToStart();
        Assert.Equal("Game0", Application.loadedLevelName);
        Program.Race(0f, false);
        Assert.Equal("GameStats", Application.loadedLevelName);
        // The -1 default keeps a missing flag apart from a loss, which is 0.
        Assert.Equal(1, PlayerPrefs.GetInt(GC.GameWinStatus, -1));
        Assert.True(Seconds(GC.PlayerTime) > 5 && Seconds(GC.PlayerTime) < Seconds(GC.OpponentTime));
    }

    [Fact]
    public void OpponentWinsWhenThePlayerLaunchesLate()
    {
        Program.ToStart();
        Program.Race(5f, false);
        Assert.Equal(0, PlayerPrefs.GetInt(GC.GameWinStatus, -1));
        Assert.True(Seconds(GC.OpponentTime) < Seconds(GC.PlayerTime));
    }

    // Counts the frames in which the player's gear change is held below top gear.
    class HeldGears : MonoBehaviour
    {
        public int frames;

        void Update()
        {
            CarController car = GetComponent<CarController>();
            // Only frames below top gear count, since there is no higher gear to shift into from
            // the top one.
            if (car.isGearHeld && car.GearNum < car.NumGears - 1)
                frames++;
        }
    }

    [Fact]
    public void ShiftingOnEachGreenIsNeverLateAndBeatsNeverShifting()
    {
        Program.ToStart();
        HeldGears held = Scenes.player.gameObject.AddComponent<HeldGears>();
        Program.Race(0f, false);
        Assert.Equal(0, held.frames);
        float shifting = Seconds(GC.PlayerTime);
        Program.ToStart();
        Program.Race(0f, false, false);
        // The race with the extra false must be slower than the race that shifts on each green.
        Assert.True(Seconds(GC.PlayerTime) > shifting);
    }
}
