/*
 * Fills a comparison screen with the current car's acceleration, top speed and handling beside the
 * opponent's, each shown as a percentage. The player's stats come from per-car saved values,
 * falling back to the CarInfo arrays at the car's index. They are written back so the keys exist
 * afterwards. Each AI stat is worked out from the car's base CarInfo value and the saved level,
 * and it is also saved under the matching AIBase key with the car index.
 */
using UnityEngine;

public class CompareCar : MonoBehaviour {
	public GUIText AccPlayer;
	public GUIText SpeedPlayer;
	public GUIText HandlingPlayer;
	public GUIText AccPAI;
	public GUIText SpeedAI;
	public GUIText HandlingAI;

	public CarInfo carInfo;
	private int currentCar;
	void Start () {
		currentCar = PlayerPrefs.GetInt(GC.CurrentCar, 0);
		
		int Acc = PlayerPrefs.GetInt(GC.Accelertion+currentCar, carInfo.accelrations[currentCar]);
		AccPlayer.text =   Acc+"%";
		PlayerPrefs.SetInt(GC.Accelertion+currentCar, Acc);
		
		int Speed = PlayerPrefs.GetInt(GC.Speed+currentCar, carInfo.topSpeeds[currentCar]);
		SpeedPlayer.text = Speed+"%";
		PlayerPrefs.SetInt(GC.Speed+currentCar, Speed);
		
		int Handling = PlayerPrefs.GetInt(GC.Handling+currentCar, carInfo.handlings[currentCar]);
		HandlingPlayer.text = Handling+"%";
		PlayerPrefs.SetInt(GC.Handling+currentCar, Handling);
		
		AccPAI.text =  getAIAcceleration()+"%";
		SpeedAI.text =  getAISpeed()+"%";
		HandlingAI.text =  getAIHandling()+"%";
	}
	
	/// <summary>
	/// Base minus 6 plus level: a base of 70 at level 3 gives 67, so the opponent gains one point
	/// per level. The level is 1 when none is saved. getAISpeed and getAIHandling apply the same
	/// rule.
	/// </summary>
	float getAIAcceleration(){
		int level = PlayerPrefs.GetInt(GC.Level, 1);
		float AIAcceleration = carInfo.accelrations[currentCar];
		AIAcceleration -= 6f;
		AIAcceleration += level;
		PlayerPrefs.SetFloat(GC.AIBaseAccelertion+currentCar, AIAcceleration);
		return AIAcceleration;
	}
	
	float getAISpeed(){
		int level = PlayerPrefs.GetInt(GC.Level, 1);
		float AISpeed = carInfo.topSpeeds[currentCar];
		AISpeed -= 6f;
		AISpeed += level;
		PlayerPrefs.SetFloat(GC.AIBaseSpeed+currentCar, AISpeed);
		return AISpeed;
	}
	
	float getAIHandling(){
		int level = PlayerPrefs.GetInt(GC.Level, 1);
		float AIhandling = carInfo.handlings[currentCar];
		AIhandling -= 6f;
		AIhandling += level;
		PlayerPrefs.SetFloat(GC.AIBaseHandling+currentCar, AIhandling);
		return AIhandling;
	}
}
