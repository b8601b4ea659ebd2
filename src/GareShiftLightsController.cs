/*
 * Runs a drag race between the car tagged Player and the one tagged AIPlayer. Each car is stopped
 * once it reaches the x position of the object named RaceEndPoint, and its time from timer is
 * saved. The GameStats scene loads 3 seconds after the second car finishes. The class also judges
 * gear shifts: glowGreen opens a one-second window, shifGear records a press inside it or punishes
 * an early one, and CheckShift grades the window when it closes.
 */
using UnityEngine;
using System.Collections;

public class GareShiftLightsController : MonoBehaviour {
	public GameObject[] blueGlow;
	public GameObject redGlow;
	public GameObject greenGlow;
	private GameObject endPoint;
	public GameTimer timer;
	
	public GameObject goodShift;
	public GameObject lateShift;
	public GameObject earlyShift;
	

	private CarUserControl carControlsPlayer;
	private ParticleSystem particles;
	private CarUserControl carControlsAI;
	private bool isInShiftTime;
	[HideInInspector]
	private bool isGearPressed;
	private int endCount;
	private bool isPlayerEnded;
	private bool isAIPlayerEnded;
	private bool isGlowGreen;
	private bool isMessageShowing;
	void Start () {
		carControlsPlayer = GameObject.FindGameObjectWithTag ("Player").GetComponent<CarUserControl> ();
		carControlsAI = GameObject.FindGameObjectWithTag ("AIPlayer").GetComponent<CarUserControl> ();
		particles = carControlsPlayer.GetComponentInChildren<ParticleSystem>();
		endPoint = GameObject.Find("RaceEndPoint");
		
		for(int i =0;i<blueGlow.Length;i++){
			blueGlow[i].SetActive(false);
		}
		redGlow.SetActive(false);
		greenGlow.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(!isPlayerEnded){
			// Cars move towards smaller x, so reaching or passing the end point counts as
			// finishing.
			if(carControlsPlayer.transform.position.x <= endPoint.transform.position.x){
				carControlsPlayer.isRunning = false;
		        PlayerPrefs.SetString(GC.PlayerTime, timer.getTime());
				// The second finisher decides the result. If the AI finished first, endCount is
				// already 1 here and the player lost (status 0). The AI block below sets status 1
				// when the player finished first. If both cross in the same frame, the player
				// block runs first, so the race counts as a win.
				if(endCount==1){
					PlayerPrefs.SetInt(GC.GameWinStatus, 0);
					Invoke("EndGame", 3f);
				}
				isPlayerEnded = true;
				endCount++;
			}
		}
		
		if(!isAIPlayerEnded){
			if(carControlsAI.transform.position.x <= endPoint.transform.position.x){
				carControlsAI.isRunning = false;
				isAIPlayerEnded = true;
		          PlayerPrefs.SetString(GC.OpponentTime, timer.getTime());
				if(endCount==1){
					PlayerPrefs.SetInt(GC.GameWinStatus, 1);
					Invoke("EndGame", 3f);
				}
				
				endCount++;
			}
		}
	}
	
	void EndGame(){
		Application.LoadLevel("GameStats");
	}
	
	public void glowBlue(int index){
		if(!carControlsPlayer.isRunning){
            return;
          }	
		blueGlow[index].SetActive(true);
	}
	
	public void glowGreen(){
		if(!carControlsPlayer.isRunning){
            return;
        }
		if(!isGlowGreen){
	     	isInShiftTime = true;
		   	isGlowGreen = true;
		    greenGlow.SetActive(true);
		    // Both calls fire after one second and close the window. isGlowGreen stops repeated
		    // calls during that second from opening another window.
		    Invoke("CheckShift", 1f);
		    Invoke("reSetGlowGreen", 1f);
		}
	}
	
	void reSetGlowGreen(){
		isGlowGreen = false;
		isInShiftTime = false;
	}
	
	void CheckShift(){
	   // A missed window calls setGearUp(false) and restores it with true two seconds later. A hit
	   // only shows the good message and clears the press after a second.
	   if(!isGearPressed){
		   carControlsPlayer.setGearUp(false);
		   Invoke("resetIsGearPressed",2);
		   LateShiftText();
	   }else{
		   GoodShiftText();
		   Invoke("setGearPressFalse", 1f);
	   }
	  
	}
	
	void setGearPressFalse(){
		isGearPressed = false;
	}
	
	void resetIsGearPressed(){
		carControlsPlayer.setGearUp(true);
		isGearPressed = false;
	}
	
	public void toggleRed(){
		if(redGlow.activeSelf){
			redGlow.SetActive(false);
		}else{
			redGlow.SetActive(true);
		}
	}
	
	void GoodShiftText(){
		goodShift.SetActive(true);
		scaleTo (goodShift, new Vector3(0.33f, 0.15f, 1f));
		StartCoroutine(HideObject(goodShift, 1f));
		
	}
	
	void LateShiftText(){
		lateShift.SetActive(true);
			
		scaleTo (lateShift, new Vector3(0.33f, 0.15f, 1f));
		StartCoroutine(HideObject(lateShift, 1f));
		
	}
	
	void EarlyShiftText(){
		earlyShift.SetActive(true);
		scaleTo (earlyShift, new Vector3(0.33f, 0.15f, 1f));
		StartCoroutine(HideObject(earlyShift, 1f));
	}
	
	public void shifGear(){
		
		if(isInShiftTime){
		  isGearPressed = true;
		}else{
		 // A press outside any window counts as early, and every press turns the red light off.
		 carControlsPlayer.setEarlyShift();
		 EarlyShiftText();
		}
		redGlow.SetActive(false);
	}
	
	public void launch(){
		carControlsPlayer.isLaunched = true;
	}
	
	public void nitro(){
		carControlsPlayer.isNitro = true;
		Invoke("stopNitro", 5f);
		particles.Play();
	}
	
	void stopNitro(){
		carControlsPlayer.isNitro = false;
		particles.Stop();
		Destroy (particles);
	}
	
	public void resetAll(){

			for(int i =0;i<blueGlow.Length;i++){
			blueGlow[i].SetActive(false);
			}
			redGlow.SetActive(false);
			greenGlow.SetActive(false);
		
	}
	
	void scaleTo(GameObject obj, Vector3 scaleTo) {	
		// Only one message grows at a time. While one is showing, another is switched on but not
		// scaled, and HideObject clears the flag after a second.
		if(isMessageShowing){
			return;
		}
		iTween.Stop(this.gameObject);
		iTween.ScaleTo(obj.gameObject, iTween.Hash("scale", scaleTo, "time", 1.0f, "easetype", iTween.EaseType.easeOutSine, "delay", 0.0f));
		isMessageShowing = true;
	}
	
	IEnumerator HideObject(GameObject obj, float delayTime) {
    	yield return new WaitForSeconds (delayTime);
		obj.transform.localScale = new Vector3(0.22f, 0.07f, 1f);
		obj.SetActive(false);
		isMessageShowing = false;
	}
	
	public bool isGameRunning(){
		return carControlsPlayer.isRunning;
	}
}
