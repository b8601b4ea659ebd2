/*
 * Counts elapsed seconds while started and shows them in this object's GUIText. getTime returns
 * the same text, which the race controller saves as finish times.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	private float timer;
	bool isStarted;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isStarted)
		timer += Time.deltaTime;
	}
	
	void LateUpdate(){
		if(timer>0){
			// Seconds wrap at 60 and the second part is tenths: 75.37 s gives 15 and 3, shown as
			// "15:03".
			int seconds = Mathf.FloorToInt(timer % 60F);
			int fraction = Mathf.FloorToInt(timer * 10) % 10;
			
			guiText.text = string.Format("{0:0}:{1:00}", seconds, fraction);
		}
	}
	
	public string getTime(){
			int seconds = Mathf.FloorToInt(timer % 60F);
			int fraction = Mathf.FloorToInt(timer * 10) % 10;
			
			return string.Format("{0:0}:{1:00}", seconds, fraction);
	}
	
	public void startTimer(){
		isStarted = true;
	}
	
	public void stopTimer(){
		isStarted = false;
	}
}
