/*
 * Builds the objects of each level the example plays when Engine loads one through Build, and
 * keeps the main scripts in static fields for Program to click and read. Obj and Objs make bare
 * objects, Add and Button attach a script, and Fill gives a script's empty public engine fields
 * objects of their own. Build runs before Engine wires the new level, so every field set here is
 * in place before any Awake, OnEnable or Start reads it.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part of a scene: builds the levels the example plays, joining the game's scripts as
/// their scenes join them, and fills the fields the inspector would fill.
/// </summary>
public static class Scenes
{
    public static MainMenuButtons startButton;
    public static CompareCar compareCar;
    public static CarUserControl player, opponent;
    public static GareShiftLightsController shiftLights;
    public static TimerLightController startLights;
    public static CarGuiScript gauges;
    public static GameGUIButtons launch, shift, nitro;
    /// <summary>
    /// This counter is only ever increased, so each button, across all levels, takes the next
    /// 100-pixel slot. In the example Start sits at x 0, Launch at 100, Shift at 200 and Nitrus at
    /// 300.
    /// </summary>
    static int buttons;
    public static WinLossController winLoss;
    public static GameWinController rewards;

    public static void Build(string level)
    {
        // GameStats is tested before the Game prefix, which it also starts with; swapped, the
        // stats screen would be built as a race. Any other name builds nothing.
        if (level == "LevelSelect")
            LevelSelect();
        else if (level == "GameStats")
            GameStats();
        else if (level.StartsWith("Game"))
            Game();
    }

    public static GameObject Obj(string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        // Objects are not yet wired while a level is built, so making one inactive here sends no
        // OnDisable.
        go.SetActive(active);
        return go;
    }

    public static GameObject[] Objs(string name, int count, bool active = true)
    {
        GameObject[] objs = new GameObject[count];
        for (int i = 0; i < count; i++)
            objs[i] = Obj(name + i, active);
        return objs;
    }

    /// <summary>A new object holding the script, its empty fields filled as by the inspector.</summary>
    public static T Add<T>(string name) where T : Component, new()
    {
        return Fill(Obj(name).AddComponent<T>());
    }

    /// <summary>An on-screen button: the script with its GUITexture and AudioSource.</summary>
    public static T Button<T>(string name) where T : Component, new()
    {
        GameObject go = Obj(name);
        go.AddComponent<GUITexture>().pixelInset = new Rect(100 * buttons++, 0, 100, 100);
        go.AddComponent<AudioSource>();
        return Fill(go.AddComponent<T>());
    }

    /// <summary>
    /// Sets each public field still empty to a new object named after the field: a GameObject, an
    /// engine component on an object of its own, or a texture or clip. Scripts are left to the caller.
    /// </summary>
    public static T Fill<T>(T script) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields())
        {
            Type t = f.FieldType;
            // Fields the caller already set are kept, which is why Game and GameStats assign
            // theirs before calling Fill. Static fields belong to the type and are skipped.
            if (f.GetValue(script) != null || f.IsStatic)
                continue;
            if (t == typeof(GameObject))
                f.SetValue(script, Obj(f.Name));
            else if (t == typeof(Transform))
                f.SetValue(script, Obj(f.Name).transform);
            else if (t == typeof(Texture2D) || t == typeof(AudioClip))
                f.SetValue(script, Activator.CreateInstance(t));
            else if (typeof(Component).IsAssignableFrom(t) && !typeof(MonoBehaviour).IsAssignableFrom(t))
                f.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(Obj(f.Name), null));
        }
        return script;
    }

    /// <summary>The garage's list of cars: names, prices and base stats of three cars.</summary>
    public static CarInfo Cars()
    {
        CarInfo carInfo = Add<CarInfo>("CarInfo");
        carInfo.carNames = new[] { "Street", "Muscle", "Super" };
        // The cars are built inactive, one per car. Their tags "0", "1" and "2" equal the index of
        // each car's entry in the arrays below.
        carInfo.cars = Objs("Car", 3, false);
        for (int i = 0; i < 3; i++)
            carInfo.cars[i].tag = i + "";
        carInfo.carsPrices = new[] { 0, 1500, 4000 };
        carInfo.accelrations = new[] { 60, 70, 80 };
        carInfo.topSpeeds = new[] { 60, 72, 85 };
        carInfo.handlings = new[] { 55, 65, 75 };
        return carInfo;
    }

    static void LevelSelect()
    {
        compareCar = Add<CompareCar>("CompareCar");
        compareCar.carInfo = Cars();
        startButton = Button<MainMenuButtons>("Start");
        startButton.btns = MainMenuButtons.HomeUIBtn.StartGame;
    }

    public static CarUserControl Car(string tag, float lane)
    {
        GameObject car = Obj(tag);
        // CarUserControl reads this tag: "Player" scales its car by the saved player stats, and
        // any other tag by the AI stats.
        car.tag = tag;
        // Lane is the z offset. The cars drive along -x, so lanes 0 and 4 keep them side by side.
        car.transform.position = new Vector3(0, 0, lane);
        car.AddComponent<CarController>();
        return car.AddComponent<CarUserControl>();
    }

    static GameGUIButtons GameButton(GameGUIButtons.GUIButtons kind)
    {
        GameGUIButtons button = Button<GameGUIButtons>(kind.ToString());
        button.guiButtons = kind;
        // This needs shiftLights already built, so Game makes it before the buttons.
        button.gearShiftController = shiftLights;
        return button;
    }

    static void Game()
    {
        player = Car("Player", 0);
        player.gameObject.AddComponent<ParticleSystem>();
        opponent = Car("AIPlayer", 4);
        // The cars start at x 0 and move towards -x, so the finish lies 400 units ahead.
        Obj("RaceEndPoint").transform.position = new Vector3(-400, 0, 0);
        GameTimer timer = Add<GameTimer>("GameTimer");
        timer.gameObject.AddComponent<GUIText>();

        shiftLights = Obj("ShiftLights").AddComponent<GareShiftLightsController>();
        shiftLights.blueGlow = Objs("BlueGlow", 4);
        shiftLights.timer = timer;
        shiftLights.goodShift = Obj("GoodShift", false);
        shiftLights.lateShift = Obj("LateShift", false);
        shiftLights.earlyShift = Obj("EarlyShift", false);
        Fill(shiftLights);
        launch = GameButton(GameGUIButtons.GUIButtons.Launch);
        shift = GameButton(GameGUIButtons.GUIButtons.Shift);
        nitro = GameButton(GameGUIButtons.GUIButtons.Nitrus);

        startLights = Obj("StartLights").AddComponent<TimerLightController>();
        startLights.gameTimer = timer;
        startLights.redLights = Objs("RedLight", 3);
        startLights.greenLights = Objs("GreenLight", 3, false);
        // Launch is created above; built in the other order, this would store null.
        startLights.gameButtons = launch;
        startLights.getReady = Obj("GetReady", false);

        gauges = Add<CarGuiScript>("Gauges");
        gauges.gearShift = shiftLights;
    }

    static void GameStats()
    {
        winLoss = Obj("WinLoss").AddComponent<WinLossController>();
        winLoss.winWindow = Obj("WinWindow", false);
        winLoss.lossWindow = Obj("LossWindow", false);
        rewards = Obj("Rewards").AddComponent<GameWinController>();
        // These are parallel arrays of six values, rising by 500 coins and 50 dollars per entry.
        rewards.stageCoins = new[] { 0, 500, 1000, 1500, 2000, 2500 };
        rewards.stageDollars = new[] { 0, 50, 100, 150, 200, 250 };
        rewards.levelCoinReward = 50;
        rewards.levelDollarReward = 10;
        rewards.rewardMuliplyer = 5;
        rewards.rewardWindow = Obj("RewardWindow", false);
        Fill(rewards);
    }
}
