/*
 * Shows the selected car. Start activates the model at the GC.CurrentCar index (default 0) and
 * fills in its name and stat texts, and disableCar and enableCar let other scripts swap the
 * visible model.
 */
using UnityEngine;



    public class CarInfo : MonoBehaviour
    {
    public GUIText acceleration;
    public GUIText handling;
    public GUIText topSpeed;
	public GUIText carName;

	public string[] carNames;
	public GameObject[] cars;
	public  int[] carsPrices;
	public int[] accelrations;
	public int[] topSpeeds;
	public int[] handlings;
        
	// Use this for initialization
    void Start()
    {

		  if(carName!=null){

            int car=PlayerPrefs.GetInt(GC.CurrentCar, 0);
                  cars[PlayerPrefs.GetInt(GC.CurrentCar, 0)].SetActive(true);
                carName.text = carNames[car];
                updateCarInfo();

                }

	}
    void  updateCarInfo(){
        int car = PlayerPrefs.GetInt(GC.CurrentCar, 0);
        // Each stat is read from a per-car preference key, e.g. GC.Accelertion + 3; until one is
        // saved, the Inspector array value for that car is shown.
        acceleration.text=PlayerPrefs.GetInt(GC.Accelertion+car,accelrations[car])+"%";
        topSpeed.text = PlayerPrefs.GetInt(GC.Speed + car, topSpeeds[car])+"%";
        handling.text = PlayerPrefs.GetInt(GC.Handling + car, handlings[car])+"%";
    }
    public  void disableCar(int index){
        cars[index].SetActive(false);
    }
    public void enableCar(int index)
    {
        cars[index].SetActive(true);
    }
    }
