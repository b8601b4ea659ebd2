/*
 * Checks the race scene's on-screen parts: start lights, gauges and shift lights, nitro, touch
 * shifting, the camera and top-view image, the buildings mover and car colours. Most tests open
 * Game0 and reach its objects through Scenes, while the rest add one component and Play it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceScreenTests : SceneTest
{
    static bool[] Active(GameObject[] objs)
    {
        return objs.Select(o => o.activeSelf).ToArray();
    }

    [Fact]
    public void StartLightsTurnGreenEachSecondThenReleaseTheCars()
    {
        Engine.Open("Game0");
        TimerLightController lights = Scenes.startLights;
        Frame();
        // After the first frame one green is lit and two reds remain.
        Assert.Equal(new[] { true, false, false }, Active(lights.greenLights));
        Assert.Equal(new[] { false, true, true }, Active(lights.redLights));
        Engine.Run(2.1f);
        Assert.Equal(new[] { true, true, true }, Active(lights.greenLights));
        // 2.1 s later all three greens are lit and "get ready" shows, yet the cars are still held.
        Assert.True(lights.getReady.activeSelf);
        Assert.False(Scenes.player.isRunning || Scenes.launch.isReady);
        Engine.Run(1f);
        Assert.True(Scenes.player.isRunning && Scenes.opponent.isRaceStarted && Scenes.launch.isReady);
        // One more second releases both cars and arms launch, and the light controller itself no
        // longer exists.
        Assert.False(lights.getReady.activeSelf || lights);
        Assert.StartsWith("1:0", Scenes.shiftLights.timer.guiText.text);
    }

    // The race released and the player launched.
    static CarController Launched()
    {
        Engine.Open("Game0");
        // 3.1 s outlasts the light sequence, and the launch click then starts the player.
        Engine.Run(3.1f);
        Click(Scenes.launch);
        return Scenes.player.GetComponent<CarController>();
    }

    [Fact]
    public void GaugesShowSpeedGearAndRevsAndLightTheBand()
    {
        CarController car = Launched();
        GareShiftLightsController lights = Scenes.shiftLights;
        while (car.RevsFactor < 0.5f)
            Frame();
        CarGuiScript gauges = Scenes.gauges;
        // Speed text is CurrentSpeed × 2.237 with no decimals; for example, 20 shows as "45".
        Assert.Equal(new[] { string.Format("{0:0}", car.CurrentSpeed * 2.237f), "1" }, Texts(gauges.carSpeed, gauges.carGear));
        // The needle angle is 94 − 188 × revs, so revs of 0.5 give 0.
        Assert.Equal(94 - 188 * car.RevsFactor, gauges.pin.localRotation.eulerAngles.z, 3);
        // At half revs two of the four blue lights are lit.
        Assert.Equal(new[] { true, true, false, false }, Active(lights.blueGlow));
        while (!lights.greenGlow.activeSelf)
            Frame();
        Assert.Equal(new[] { true, true, true, true }, Active(lights.blueGlow));
        Engine.Run(0.3f);
        Assert.False(lights.greenGlow.activeSelf || lights.blueGlow[0].activeSelf);
        // Within 0.3 s of the green the car is in gear 2, and the green and blue lights are off.
        Assert.Equal("2", gauges.carGear.text);
    }

    [Fact]
    public void NitroOnceForFiveSecondsAndShiftOffGreenIsEarly()
    {
        CarController car = Launched();
        Click(Scenes.nitro);
        Assert.True(Scenes.player.isNitro && Scenes.player.GetComponent<ParticleSystem>().isPlaying);
        Engine.Run(5f);
        // Nitro lasts five seconds, and a second click does not restart it.
        Click(Scenes.nitro);
        Assert.False(Scenes.player.isNitro);
        Engine.Run(1f);
        Click(Scenes.shift);
        float speed = car.CurrentSpeed;
        // A shift a second later, away from the green, is marked early and holds the speed for the
        // next half second.
        Assert.True(Scenes.shiftLights.earlyShift.activeSelf);
        Engine.Run(0.5f);
        Assert.Equal(speed, car.CurrentSpeed);
    }

    [Fact]
    public void AShiftOnAnIPhoneCountsOnceThoughTheFingerLiftsAfterTheGreen()
    {
        Launched();
        GareShiftLightsController lights = Scenes.shiftLights;
        while (!lights.greenGlow.activeSelf)
            Frame();
        Engine.Run(0.5f);
        // The finger goes down 0.5 s into the green and lifts 0.6 s later; on iPhone this must
        // count once, as good, and not again as early.
        Tap(Scenes.shift, 0.6f, RuntimePlatform.IPhonePlayer);
        Assert.True(lights.goodShift.activeSelf);
        Assert.False(lights.earlyShift.activeSelf);
    }

    [Fact]
    public void CameraAndTopViewImageFollowTheirTargets()
    {
        CameraFollow2D cam = Scenes.Add<CameraFollow2D>("Camera");
        CarTopViewImage image = Scenes.Add<CarTopViewImage>("TopViewImage");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.target.position = image.car.position = new Vector3(5, 2, 3);
        Play();
        // The camera keeps its own z of -10 and takes the target's x and y, while the image copies
        // the car's whole position.
        Assert.Equal(new Vector3(5, 2, -10), cam.transform.position);
        Assert.Equal(image.car.position, image.transform.position);
    }

    [Fact]
    public void BuildingsMoveAheadOnThePlayersTouchOnceASecond()
    {
        BuilingsMover mover = Scenes.Add<BuilingsMover>("Buildings");
        Play();
        System.Func<float, string, float> touch = (x, tag) =>
        {
            mover.transform.position = new Vector3(x, 0, 0);
            mover.gameObject.SendMessage("OnTriggerEnter", Collider(tag));
            return mover.Otherbulings.transform.position.x;
        };
        Assert.Equal(-92.893f, touch(0, "Player"));
        Assert.Equal(-92.893f, touch(-10, "Player"));
        Engine.Run(1.1f);
        Assert.Equal(-92.893f, touch(-20, "AIPlayer"));
        // Each player touch places the other buildings 92.893 behind the mover: 0 gives -92.893. A
        // second touch within the second is ignored, as is an AIPlayer touch; after 1.1 s a player
        // touch at -20 gives -112.893.
        Assert.Equal(-20 - 92.893f, touch(-20, "Player"));
    }

    [Fact]
    public void CarColoursAreTheSavedOneForThePlayerAndOneOfFiveForTheOpponent()
    {
        PlayerPrefs.SetInt(GC.ColorIndex + 0, 3);
        Color[] colors = Enumerable.Range(0, 6).Select(i => new Color(i / 6f, 0, 0)).ToArray();
        ColorChanger[] cars = Enumerable.Range(0, 2).Select(i =>
        {
            ColorChanger changer = Scenes.Add<ColorChanger>("Car");
            changer.gameObject.AddComponent<Renderer>().materials = new[] { new Material("body") };
            changer.colors = colors;
            changer.isPlayer = i == 0;
            return changer;
        }).ToArray();
        Play();
        Assert.Equal(colors[3], cars[0].GetComponent<Renderer>().materials[0].color);
        // The player's car takes saved colour index 3, and the opponent's must be one of the first
        // five of the six colours.
        Assert.Contains(cars[1].GetComponent<Renderer>().materials[0].color, colors.Take(5));
    }
}
