using UnityEngine;

public class CarGuiScript : MonoBehaviour
{

    public GUIText carSpeed; //Speed of the car
    public GUIText carGear; //Gear of the car
    public Transform pin;
    public CarController car; //Reference of the car
    public GareShiftLightsController gearShift;

    /// <summary>
    /// CurrentSpeed is multiplied by 2.237 for display, e.g. 10 becomes 22.37, shown as "22".
    /// </summary>
    private const float MpsToMph = 2.237f; //Convert m/s to MPH

    //Variables
    private float step;
    private float sub;
    private float speed;
    private float range;
    private float subRange;
    private bool isReseting;

    /// <summary>
    /// The dial spans 188 degrees; the pin rests at 94 (half of totalPoints) and turns back as
    /// revs rise.
    /// </summary>
    private float totalPoints = 188;

    private float[] gearsDis=new float[6];

    
    void Start()
    {
        //Get the reference of the car
        car = GameObject.FindGameObjectWithTag("Player").GetComponent<CarController>();
        //Convert to point system
        step = car.MaxSpeed/ car.NumGears;
        //Initial point of the dial
        pin.localRotation = Quaternion.Euler(0, 0, totalPoints / 2);

        // Copies six entries starting at the current gear, so gearDistribution needs at least
        // GearNum+6 entries.
        for (int i = 0; i < 6; i++)
        {
            gearsDis[i] = car.gearDistribution[car.GearNum + i];
        }
    }
    void Update()
    {
        //Get the current speed
        speed= car.CurrentSpeed * MpsToMph;
        carSpeed.text = string.Format("{0:0}", speed);
        // Gear is shown one-based: GearNum 0 displays as 1.
        carGear.text = string.Format("{0:0}", car.GearNum+1);

        // E.g. RevsFactor 0.5 gives sub 94, so the pin ends at 94 - 94 = 0 degrees.
        sub = totalPoints * car.RevsFactor;
        glowLights();
        //Rotate the dial
        pin.localRotation = Quaternion.Euler(0, 0,  (totalPoints / 2) - sub);
	}

    void glowLights()
    {
         range = gearsDis[car.GearNum];
         // Splits the band up to the next gear into fifths, e.g. 0.2 to 0.7 gives steps of 0.1:
         // blue at 0.3 to 0.6, green at 0.69.
         subRange = (gearsDis[car.GearNum+1]-gearsDis[car.GearNum]) / 5;


         if (car.SpeedFactor >= range+subRange)
         {
             gearShift.glowBlue(0);
         }
         if (car.SpeedFactor >= range + (subRange*2))
         {
             gearShift.glowBlue(1);
         }
         if (car.SpeedFactor >= range + (subRange*3))
         {
             gearShift.glowBlue(2);
         }
         if (car.SpeedFactor >= range + (subRange*4))
         {
             gearShift.glowBlue(3);
         }

         if (car.SpeedFactor >= range + (subRange * 4.9f))
         {
             gearShift.glowGreen();
             // Only one reset is scheduled at a time; all lights clear 0.2 s after green.
             if (!isReseting)
             {
                 isReseting = true;
                 Invoke("resetLigths", 0.2f);
             }
         }
    }

    void resetLigths()
    {
        gearShift.resetAll();
        isReseting = false;
    }
}
