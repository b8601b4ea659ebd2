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
			int minutes = Mathf.FloorToInt(timer / 60F);
			int seconds = Mathf.FloorToInt(timer % 60F);
			int fraction = Mathf.FloorToInt(timer * 10) % 10;
			
			
			string output;
			{
			        output =string.Format("{0:0}:{1:00}", seconds, fraction);
			}
			
			guiText.text = output;
		}
	}
	
	public string getTime(){
			int minutes = Mathf.FloorToInt(timer / 60F);
			int seconds = Mathf.FloorToInt(timer % 60F);
			int fraction = Mathf.FloorToInt(timer * 10) % 10;
			
			
			string output;
			{
			        output =string.Format("{0:0}:{1:00}", seconds, fraction);
			}
			return output;
	}
	
	public void startTimer(){
		isStarted = true;
	}
	
	public void stopTimer(){
		isStarted = false;
	}
}
