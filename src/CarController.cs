using UnityEngine;

/// <summary>
/// Drives one car along the strip: speed, automatic gears and the rev limit. CarUserControl hands it
/// a throttle each frame.
/// </summary>
public class CarController : MonoBehaviour
{
    public float MaxSpeed = 60f; //Top speed in m/s
    public int NumGears = 5;
    // Speed factor where each gear's band starts and ends: NumGears+1 rising values from 0 to 1.
    public float[] gearDistribution = { 0f, 0.2f, 0.4f, 0.6f, 0.8f, 1f };
    public float acceleration = 4.8f; //m/s per second at full power: 2.5 s a gear at MaxSpeed 60, more than the shift lights need

    // While true the next gear change waits and the speed stays at the band's end.
    public bool isGearHeld;

    private float currentSpeed;
    private int gearNum;

    public float CurrentSpeed { get { return currentSpeed; } }
    public int GearNum { get { return gearNum; } }
    public float SpeedFactor { get { return currentSpeed / MaxSpeed; } }

    // 0 at the start of the current gear's band, 1 at its end.
    public float RevsFactor
    {
        get
        {
            float start = gearDistribution[gearNum];
            float end = gearDistribution[gearNum + 1];
            return Mathf.Clamp((SpeedFactor - start) / (end - start), 0f, 1f);
        }
    }

    /// <summary>
    /// throttle: -1 brakes, 1 is full power (1.5 with nitro). The car moves along -x, towards the end
    /// point.
    /// </summary>
    public void Move(float throttle)
    {
        currentSpeed = Mathf.Clamp(currentSpeed + throttle * acceleration * Time.deltaTime, 0f, MaxSpeed);
        float bandEnd = gearDistribution[gearNum + 1];
        if (gearNum < NumGears - 1 && SpeedFactor >= bandEnd)
        {
            if (isGearHeld)
                currentSpeed = bandEnd * MaxSpeed;
            else
                gearNum++;
        }
        Vector3 pos = transform.position;
        transform.position = new Vector3(pos.x - currentSpeed * Time.deltaTime, pos.y, pos.z);
    }
}
