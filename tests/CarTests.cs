/*
 * Checks one car's drivetrain on its own. A test builds a car through Scenes, flags it running and
 * race-started, plays a frame, then steps frames or engine time and reads the CarController's
 * gear, speed and revs factors. The last test instead saves stats before Play wires the scene, so
 * they are in place when the cars first run.
 */
using UnityEngine;
using Xunit;

public class CarTests : SceneTest
{
    // An opponent's car on its own, released at once.
    static CarUserControl Released()
    {
        CarUserControl driver = Scenes.Car("AIPlayer", 0);
        driver.isRunning = driver.isRaceStarted = true;
        Play();
        return driver;
    }

    [Fact]
    public void GearGoesUpAtTheEndOfItsBand()
    {
        CarController car = Released().GetComponent<CarController>();
        while (car.GearNum == 0)
            Frame();
        // The first upshift is expected at about a fifth of top speed, with revs falling back near
        // zero and the car already past x = -1.
        Assert.InRange(car.SpeedFactor, 0.2f, 0.21f);
        Assert.InRange(car.RevsFactor, 0f, 0.05f);
        Assert.True(car.transform.position.x < -1);
    }

    [Fact]
    public void HeldGearStaysAtTheRevLimitUntilLetGo()
    {
        CarUserControl driver = Released();
        CarController car = driver.GetComponent<CarController>();
        driver.setGearUp(false);
        Engine.Run(3);
        Assert.Equal(0, car.GearNum);
        // While the driver holds gear 0 for three seconds, speed settles at 0.2 × MaxSpeed, the
        // same band edge, and revs stay pinned at 1.
        Assert.Equal(0.2f * car.MaxSpeed, car.CurrentSpeed, 3);
        Assert.Equal(1f, car.RevsFactor);
        driver.setGearUp(true);
        Frame();
        Assert.Equal(1, car.GearNum);
    }

    [Fact]
    public void EarlyShiftCutsThePowerForOneSecond()
    {
        CarUserControl driver = Released();
        CarController car = driver.GetComponent<CarController>();
        Engine.Run(0.5f);
        float speed = car.CurrentSpeed;
        driver.setEarlyShift();
        Engine.Run(0.9f);
        // 0.9 s after the early shift the speed is unchanged, yet 1.1 s after it the speed has
        // risen, which brackets the one-second cut.
        Assert.Equal(speed, car.CurrentSpeed);
        Engine.Run(0.2f);
        Assert.True(car.CurrentSpeed > speed);
    }

    [Fact]
    public void SavedStatsScaleTheCarAndMissingOnesLeaveIt()
    {
        PlayerPrefs.SetInt(GC.CurrentCar, 1);
        PlayerPrefs.SetInt(GC.Accelertion + 1, 50);
        PlayerPrefs.SetInt(GC.Speed + 1, 80);
        PlayerPrefs.SetFloat(GC.AIBaseAccelertion + 1, 75f);
        CarController player = Scenes.Car("Player", 0).GetComponent<CarController>();
        CarController opponent = Scenes.Car("AIPlayer", 4).GetComponent<CarController>();
        Play();
        // Player acceleration 2.4 and top speed 48 come from the saved 50 and 80 for car 1. The
        // opponent's 4.8 × 0.75 reflects the saved AI base of 75 as a percentage. Its top speed of
        // 60 stays put because no AI speed key is saved.
        Assert.Equal(new[] { 2.4f, 48f, 4.8f * 0.75f, 60f }, new[] { player.acceleration, player.MaxSpeed, opponent.acceleration, opponent.MaxSpeed });
    }
}
