/*
 * Shows the player's owned cars one at a time and lets Next/Back step through them. OnEnable
 * builds a list of only the cars whose HaveCar preference is 1 and activates the current car.
 * Stepping deactivates the previous car, activates the new one, saves its tag parsed as an integer
 * into CurrentCar, and refreshes the stat labels. CurrentCar is then used as an index into the
 * CarInfo arrays, so each car's tag is treated as its array index.
 */
using UnityEngine;
using System.Collections;

public class InventoryManager : MonoBehaviour {
	private GameObject previousObject;
	private ArrayList list;
	public CarInfo carInfo;
	private int index;
	// Use this for initialization
	void Start () {
		
		
	}
	/// <summary>
	/// The index is a position in the owned list, not in carInfo.cars. For example, if cars 0, 2
	/// and 3 are owned and CurrentCar is 2, the list is [car0, car2, car3] and index ends at 1.
	/// </summary>
	void OnEnable(){
		int i=0,j=0;
		//the first car is always owned
		PlayerPrefs.SetInt(GC.HaveCar+0,1);

		//getCurrrent
		carInfo.cars[PlayerPrefs.GetInt(GC.CurrentCar,0)].SetActive(true);
		previousObject = carInfo.cars[PlayerPrefs.GetInt(GC.CurrentCar,0)];
		
		list = new ArrayList();
		j=0;
		//checking all avaible cars
		for(i=0;i<carInfo.cars.Length;i++)
		{
			if(PlayerPrefs.GetInt(GC.HaveCar+i,0)==1)
			{
				list.Add(carInfo.cars[i]);
				if(carInfo.cars[i].tag.Equals(previousObject.tag)){
					index = j;
				}
				j++;
			}
		}
	}
	//next car
	public void NextCar(){
		
		// The step is clamped at the end of the list. With 3 owned cars and index 2, index becomes
		// 3 and is set back to 2, so the last car is simply re-activated and re-saved.
		if(index<list.Count)
		{
			index++;
			if(index>=list.Count){
				index=list.Count-1;
			}

			PlayerPrefs.SetInt(GC.CurrentCar,int.Parse(((GameObject)list[index]).tag));
			previousObject.SetActive(false);
			previousObject = (GameObject)list[index];
			((GameObject)list[index]).SetActive(true);
			updateCarInfo();
		}
	}
	
	public void BackCar(){
		if(index>0){
			index--;
			if(index <=0){
				index=0;
			}
			PlayerPrefs.SetInt(GC.CurrentCar,int.Parse(((GameObject)list[index]).tag));
			previousObject.SetActive(false);
			previousObject = (GameObject)list[index];
			((GameObject)list[index]).SetActive(true);
			updateCarInfo();
		}
	}
	
	void updateCarInfo(){
		// Each stat label shows the saved value keyed by stat name plus car index, falling back to
		// the CarInfo default for that car, followed by a percent sign.
		int currentIndex = PlayerPrefs.GetInt(GC.CurrentCar,0);
		carInfo.acceleration.text= PlayerPrefs.GetInt(GC.Accelertion+currentIndex,carInfo.accelrations[currentIndex])+"%";
		carInfo.topSpeed.text= PlayerPrefs.GetInt(GC.Speed+currentIndex,carInfo.topSpeeds[currentIndex])+"%";
		carInfo.handling.text= PlayerPrefs.GetInt(GC.Handling+currentIndex,carInfo.handlings[currentIndex])+"%";
		carInfo.carName.text = carInfo.carNames[currentIndex];
		
	}
}
