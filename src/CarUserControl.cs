using UnityEngine;

/// <summary>
/// The driver of a car, player's ("Player") or opponent's ("AIPlayer"): turns the race state into
/// the throttle of its CarController.
/// </summary>
public class CarUserControl : MonoBehaviour
{
    public bool isRunning;
    public bool isRaceStarted;
    public bool isLaunched;
    public bool isNitro;

    private CarController car;
    private float powerCutTime;

    void Start()
    {
        car = GetComponent<CarController>();
        int currentCar = PlayerPrefs.GetInt(GC.CurrentCar, 0);
        // Saved stats are percentages of the inspector values; a missing key reads 100.
        if (tag == "Player")
        {
            car.acceleration *= PlayerPrefs.GetInt(GC.Accelertion + currentCar, 100) / 100f;
            car.MaxSpeed *= PlayerPrefs.GetInt(GC.Speed + currentCar, 100) / 100f;
        }
        else
        {
            car.acceleration *= PlayerPrefs.GetFloat(GC.AIBaseAccelertion + currentCar, 100f) / 100f;
            car.MaxSpeed *= PlayerPrefs.GetFloat(GC.AIBaseSpeed + currentCar, 100f) / 100f;
        }
    }

    void Update()
    {
        float throttle = -1f;
        if (isRunning && isRaceStarted && (isLaunched || tag != "Player"))
        {
            // Nitro raises the power by half; an early shift cuts it.
            throttle = isNitro ? 1.5f : 1f;
            if (powerCutTime > 0)
                throttle = 0f;
        }
        powerCutTime -= Time.deltaTime;
        car.Move(throttle);
    }

    //false holds the next gear change, true lets it go
    public void setGearUp(bool isUp)
    {
        car.isGearHeld = !isUp;
    }

    public void setEarlyShift()
    {
        powerCutTime = 1f;
    }
}
