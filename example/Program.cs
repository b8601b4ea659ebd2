using System;
using UnityEngine;

/// <summary>
/// Plays one race as a player would, from the level select to the stats screen, with the engine's
/// part done by the stand-in engine.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Engine.Reset();
        Engine.BuildLevel = Scenes.Build;
        ToStart();
        Console.WriteLine("Racing in " + Application.loadedLevelName);
        Race(0f, true);
        Engine.Run(2.5f);

        GameWinController stats = Scenes.rewards;
        Console.WriteLine("Player time:   " + stats.playerTimeText.text);
        Console.WriteLine("Opponent time: " + stats.oponentTimeText.text);
        Console.WriteLine("Result:        " + (Scenes.winLoss.winWindow.activeSelf ? "win" : "loss"));
        Console.WriteLine("Rewards:       " + stats.coinRewardText.text + " coins, " + stats.dollarRewardText.text + " dollars");
        Console.WriteLine("Totals:        " + stats.totalCoinsTxt.text + " coins, " + stats.totalDollarsTxt.text + " dollars");
        Console.WriteLine("Level:         " + stats.levelCount.text + ", " + stats.stageText.text);
        Console.WriteLine("XP:            " + stats.xpCount.text);
    }

    /// <summary>The level select saves the stats through CompareCar; its Start button loads the race.</summary>
    public static void ToStart()
    {
        Engine.Open("LevelSelect");
        Engine.Frame(0.02f);
        Click(Scenes.startButton);
        Engine.Frame(0.02f);
    }

    public static void Click(Component button)
    {
        button.gameObject.SendMessage("OnMouseUp");
    }

    /// <summary>
    /// Runs the race until the stats screen loads: Launch once the lights allow it and the delay has
    /// passed, Shift each time the green light comes on if asked, and Nitro at the first green if asked.
    /// </summary>
    public static void Race(float launchDelay, bool useNitro, bool useShift = true)
    {
        float readyAt = -1;
        bool wasGreen = false;
        for (int i = 0; i < 10000; i++)
        {
            Engine.Frame(0.02f);
            if (Application.loadedLevelName == "GameStats")
                return;
            if (Scenes.launch.isReady && readyAt < 0)
                readyAt = Time.time;
            if (readyAt >= 0 && Time.time - readyAt >= launchDelay && Scenes.launch.gameObject.activeSelf)
                Click(Scenes.launch);
            bool green = Scenes.shiftLights.greenGlow.activeSelf;
            if (green && !wasGreen)
            {
                if (useShift)
                    Click(Scenes.shift);
                if (useNitro)
                    Click(Scenes.nitro);
                useNitro = false;
            }
            wasGreen = green;
        }
    }
}
