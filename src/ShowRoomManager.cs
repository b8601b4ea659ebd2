/*
 * Lets the player browse every car in carInfo.cars, owned or not, and buy locked ones. The index
 * walks the full array. Landing on an owned car makes it CurrentCar and hides the lock, price and
 * buy controls. Landing on a locked car shows them and hides nextBtn, without changing CurrentCar.
 * ShowRoomCurrentCar always records the displayed car, and updateCarInfo reads stats from it.
 * buyCar deducts the price from TotalDollars and marks the displayed car owned and current.
 */
using UnityEngine;

public class ShowRoomManager : MonoBehaviour {
	private GameObject previousObject;
	public GameObject lockGui;
	public GameObject nextBtn;
	public GameObject buyBtn;
	
	public GUIText carPrice;
	public GameObject priceObject;
	public CarInfo carInfo;
	public GUIText totalDollarsText;

	private int index;
	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// Browsing starts from the current car. The price is hidden only if that car is owned.
	/// </summary>
	void OnEnable(){
		
		//the first car is always owned
		PlayerPrefs.SetInt(GC.HaveCar+0,1);
		
		//getCurrrent
		index = PlayerPrefs.GetInt(GC.CurrentCar,0);
		previousObject = carInfo.cars[PlayerPrefs.GetInt(GC.CurrentCar,0)];
		
		
		if(PlayerPrefs.GetInt(GC.HaveCar+PlayerPrefs.GetInt(GC.CurrentCar,0),0)==1){
			priceObject.SetActive(false);
		}
		

	}
	//next car
	public void NextCar(){
		
		// Stepping past the last car is undone. With 5 cars and index 4, index becomes 5 and drops
		// back to 4, so the last car is shown again.
		if(index<carInfo.cars.Length)
		{
			index++;
			if(index>=carInfo.cars.Length){
				index--;
			}
			carPrice.text = carInfo.carsPrices[index]+"";
			previousObject.SetActive(false);
			previousObject = carInfo.cars[index];
			// Only an owned car becomes the CurrentCar used outside the showroom.
			if(PlayerPrefs.GetInt(GC.HaveCar+index,0)==1){
				PlayerPrefs.SetInt(GC.CurrentCar,index);
				PlayerPrefs.SetInt(GC.ShowRoomCurrentCar,index);
				carInfo.cars[index].SetActive(true);
				nextBtn.SetActive(true);
				lockGui.SetActive(false);
				buyBtn.SetActive(false);
				priceObject.SetActive(false);
			}else{
				// For a locked car only ShowRoomCurrentCar changes, so CurrentCar stays on the
				// last owned car.
				PlayerPrefs.SetInt(GC.ShowRoomCurrentCar,index);
				carInfo.cars[index].SetActive(true);
				nextBtn.SetActive(false);
				lockGui.SetActive(true);
				buyBtn.SetActive(true);
				priceObject.SetActive(true);
			}
			updateCarInfo();
		}
	}
	
	public void BackCar(){
		if(index>0){
			index--;
			previousObject.SetActive(false);
			carPrice.text = carInfo.carsPrices[index]+"";
			previousObject = carInfo.cars[index];
			if(PlayerPrefs.GetInt(GC.HaveCar+index,0)==1){
				PlayerPrefs.SetInt(GC.CurrentCar,index);
				PlayerPrefs.SetInt(GC.ShowRoomCurrentCar,index);
				carInfo.cars[index].SetActive(true);
				nextBtn.SetActive(true);
				buyBtn.SetActive(false);
				lockGui.SetActive(false);
				priceObject.SetActive(false);
			}else{
				PlayerPrefs.SetInt(GC.ShowRoomCurrentCar,index);
				carInfo.cars[index].SetActive(true);
				nextBtn.SetActive(false);
				lockGui.SetActive(true);
				buyBtn.SetActive(true);
				priceObject.SetActive(true);
			}
			if(index <=0){
				index=0;
			}
			updateCarInfo();
		}
	}
	
	
	public void buyCar(){
		// The purchase needs saved dollars of at least the price. For example, 1200 dollars and a
		// price of 1000 leaves 200, which is saved and displayed, and the car becomes owned and
		// current. With too few dollars nothing happens.
		if(PlayerPrefs.GetInt(GC.TotalDollars,0)>= carInfo.carsPrices[index]){
			int prevDollars = PlayerPrefs.GetInt(GC.TotalDollars,0);
			int newDollars = prevDollars - carInfo.carsPrices[index] ;
			totalDollarsText.text = newDollars + "";
			PlayerPrefs.SetInt(GC.TotalDollars,newDollars);
			PlayerPrefs.SetInt(GC.CurrentCar,index);
			PlayerPrefs.SetInt(GC.HaveCar+index,1);
			nextBtn.SetActive(true);
			buyBtn.SetActive(false);
			lockGui.SetActive(false);
			priceObject.SetActive(false);
		}
	}
	
	public void sellCar(){
		
	}
	
	void updateCarInfo(){
		// Uses ShowRoomCurrentCar rather than CurrentCar, so the stats follow the displayed car
		// even when it is locked.
		int currentIndex = PlayerPrefs.GetInt(GC.ShowRoomCurrentCar,0);
		carInfo.acceleration.text= PlayerPrefs.GetInt(GC.Accelertion+currentIndex,carInfo.accelrations[currentIndex])+"%";
		carInfo.topSpeed.text= PlayerPrefs.GetInt(GC.Speed+currentIndex,carInfo.topSpeeds[currentIndex])+"%";
		carInfo.handling.text= PlayerPrefs.GetInt(GC.Handling+currentIndex,carInfo.handlings[currentIndex])+"%";
		carInfo.carName.text = carInfo.carNames[currentIndex];
		
	}
}
