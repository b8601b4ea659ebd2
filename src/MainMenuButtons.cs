/*
 * A multi-purpose GUITexture button: the btns setting picks what ActionUp does. Actions include
 * loading scenes, toggling sound, opening store pages, showing Social UI, and sliding or toggling
 * two windows. Touch input is read in Update on Android, and mouse events elsewhere. Every
 * instance also quits the app on Escape. The Sound button is special: its texture shows the sound
 * state (normal means on, selected means off) instead of press feedback, so it is never reset on
 * release. Window slides use one-second iTween moves of windowOwned and otherWindow. Scene loads
 * first jump loadingWindow into view.
 */
using UnityEngine;
using System.Collections;

public class MainMenuButtons : MonoBehaviour
{

	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public GameObject windowOwned;
	public GameObject otherWindow;
	public GameObject loadingWindow;
	public AudioSource buttonClick;
	public AudioSource bgSound;
	public enum HomeUIBtn{
		Play,
		StartGame,
		BackToHome,
		BackToGaradge,
		Sound,
		More,
		Like,
		SwitchMenuLeft,
		SwitchMenuRight,
		Switch,
		SlideIn,
		SlideOutLeft,
		SlideOutRight,
		LeaderBoard,
		Achivements,
		SetActive,
		SetNotActive,
		Pause,
		Restart
	};
	public HomeUIBtn btns; 
	private bool is_sound_enabled;
	private bool isActive;
	
	/// <summary>
	/// Every instance logs the "Main Screen" view in Start, but only when an analytics instance
	/// exists.
	/// </summary>
	void sendEvent(string title) {
		if(GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen(title);
	}
	
	void playSound(){
		if(PlayerPrefs.GetInt(GC.Sound)== 1){
			buttonClick.Play();
		}
	}
	void Start () {
		sendEvent("Main Screen");
		
		// Only the Sound button runs this. A missing preference defaults to 1 and is written back,
		// so a first launch starts with background music playing.
		if(btns==HomeUIBtn.Sound)
		{
			if(PlayerPrefs.GetInt(GC.Sound,1) == 1)
			{
				PlayerPrefs.SetInt(GC.Sound,1);
				bgSound.Play();
				is_sound_enabled = true;
				guiTexture.texture = normal_texture;
			}
			else
			{
				PlayerPrefs.SetInt(GC.Sound,0);
				guiTexture.texture = selectr_texture;
				is_sound_enabled = false;
			}	
		}
		
	}
	
	void Update() {
		if(Input.touchCount >0) {
			for(int i=0;i<Input.touchCount;i++) {
				Touch touch=Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) {
					guiTexture.texture = selectr_texture;
					playSound();
				}
				
				if(touch.phase == TouchPhase.Ended) {
					if(guiTexture.HitTest(touch.position)) {
						
						ActionUp();
					}
					
							
						// The Sound button keeps the texture that reflects its on/off state.
						if(btns!=HomeUIBtn.Sound)
						{
							guiTexture.texture = normal_texture;
						}
					
				}
			}
		}
		// Every instance in the scene checks Escape, and any one of them quits the application.
		if (Input.GetKeyDown(KeyCode.Escape)) {
            Application.Quit();
        }
	}
	
	void OnMouseEnter() {
		if(!IsMobile()) {
			guiTexture.texture = selectr_texture;
			playSound();
		}
	}
	
	void OnMouseExit() {
		
		if(!IsMobile()) {
			if(btns!=HomeUIBtn.Sound)
			{
				guiTexture.texture = normal_texture;
			}
			else
			{
				// Undoes the hover highlight by restoring whichever texture matches the current
				// sound state.
				if(!is_sound_enabled)
				guiTexture.texture = selectr_texture;
				else
				guiTexture.texture = normal_texture;
			}
		}
	}
	
	void OnMouseUp() {
		
		if(!IsMobile()) {
			ActionUp();
		}
		
	}
	bool IsMobile() {
		return (Application.platform == RuntimePlatform.Android);
	}
	
	/// <summary>
	/// On Android, this needs a GameObject named "ads_airpush" in the scene to receive the showWall
	/// message.
	/// </summary>
	void showAds(){
		if(IsMobile())
		GameObject.Find("ads_airpush").SendMessage("showWall");
	}
	
	void ActionUp() {
		switch (btns) {
		
		case HomeUIBtn.Play:
				showAds();
				showLoading();
				Application.LoadLevel("Motorcycle");
				playSound();
				break;
		case HomeUIBtn.Sound:
				
				// Toggles the preference, background music, texture and flag together. A missing
				// key counts as on, matching Start.
				int sound = PlayerPrefs.GetInt(GC.Sound,1);
				if(sound==1){
					PlayerPrefs.SetInt(GC.Sound,0);
					bgSound.Stop();
					guiTexture.texture = selectr_texture;
					is_sound_enabled = false;
				}else{
					PlayerPrefs.SetInt(GC.Sound,1);
					bgSound.Play();
					guiTexture.texture = normal_texture;
					is_sound_enabled = true;
				}
				
				break;
		case HomeUIBtn.More:
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Games&hl=en");
				break;
		case HomeUIBtn.Like:
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bikegame");
				break;
		case HomeUIBtn.SwitchMenuLeft:
				switchMenu(true);
				break;
		case HomeUIBtn.SwitchMenuRight:
				switchMenu(false);
				break;
		case HomeUIBtn.Switch:
				windowOwned.SetActive(false);
				otherWindow.SetActive(true);
				break;
		case HomeUIBtn.SlideIn:
				slideInMenu(true);
				break;
		case HomeUIBtn.SlideOutLeft:
				slideOutMenu(true);
				break;
		case HomeUIBtn.SlideOutRight:
				slideOutMenu(false);
				break;
		
		case HomeUIBtn.StartGame:
				// Starting depends on level and car. Above level 22, CurrentCar must be above 1.
				// For levels 10 to 22 it must be at least 1. Below 10, any car works. Otherwise
				// otherWindow slides in instead. For example, level 15 with car 0 slides the
				// window in, while level 15 with car 1 loads "Game1".
				int level = PlayerPrefs.GetInt(GC.Level,0);
				int carNumber = PlayerPrefs.GetInt(GC.CurrentCar,0);
				if(level >22 && (carNumber>1)){
					showLoading();
				    Application.LoadLevel("Game"+PlayerPrefs.GetInt(GC.CurrentCar));
				}else if(level>22 && carNumber<=1){
				moveIn(otherWindow);
				}else if(level>=10 && level<=22 && carNumber>=1){
					showLoading();
				    Application.LoadLevel("Game"+PlayerPrefs.GetInt(GC.CurrentCar));
				}else if(level >=10 && level <=22 && carNumber <1){
				moveIn(otherWindow);
				}else if(level <10){
						showLoading();
				        Application.LoadLevel("Game"+PlayerPrefs.GetInt(GC.CurrentCar));
				}
				break;
		case HomeUIBtn.BackToGaradge:
				showAds();
				showLoading();
				Application.LoadLevel("Garage");
				break;
		case HomeUIBtn.BackToHome:
				showLoading();
				showAds();
				Application.LoadLevel("Home");
				break;
		// Pause returns Home without the loading window or ads.
		case HomeUIBtn.Pause:
				Application.LoadLevel("Home");
				break;
				
		case HomeUIBtn.LeaderBoard:
				Social.ShowLeaderboardUI();
				break;
		case HomeUIBtn.Achivements:
				Social.ShowAchievementsUI();
				break;
		case HomeUIBtn.SetActive:
				windowOwned.SetActive(true);
				break;
		case HomeUIBtn.SetNotActive:
				windowOwned.SetActive(false);
				break;
		case HomeUIBtn.Restart:
				windowOwned.SetActive(false);
				// Reloads the current scene by its index after hiding windowOwned.
				Application.LoadLevel(Application.loadedLevel);
				break;
		
		}
	}
	
	/// <summary>
	/// windowOwned tweens to x = -1 or +1 while otherWindow tweens to the origin. Both tweens start
	/// in the same frame.
	/// </summary>
	void slideOutMenu(bool isLeft)
	{
		if(isLeft)
		{
			moveOutLeft(windowOwned);
			moveIn(otherWindow);
		}
		else
		{
			moveOutRight(windowOwned);
			moveIn(otherWindow);
		}
	}
	
	/// <summary>
	/// Both branches slide otherWindow to the origin, so the direction has no effect.
	/// </summary>
	void slideInMenu(bool isLeft)
	{
		if(isLeft)
		{
			moveIn(otherWindow);
		}
		else
		{
			moveIn(otherWindow);
		}
		
	}
	
	void switchMenu(bool isLeft)
	{
		if(isLeft)
		{
			moveIn(otherWindow);
			moveOutLeft(windowOwned);
		}
		else
		{
			moveIn(otherWindow);
			moveOutRight(windowOwned);
		}
	}
	
	/// <summary>
	/// Tweens the loading window to the centre over half a second, then waits the same half second
	/// before the coroutine ends.
	/// </summary>
	IEnumerator showAsyncLoading(){
		iTween.MoveTo(loadingWindow, iTween.Hash("position",new Vector3(0.5f,0.5f,5f),"time",0.5f));

		yield return new WaitForSeconds (0.5f);
	}
	void showLoading(){
		// Jumps instantly rather than tweening: 0.5, 0.5 is the viewport centre, and z = 15 sets
		// its draw order for GUI elements.
		loadingWindow.transform.position = new Vector3(0.5f,0.5f,15.0f);	
	}
	/// <summary>
	/// Each tween lasts one second. moveIn targets the origin, moveOutLeft x = -1, and moveOutRight
	/// x = +1.
	/// </summary>
	void moveIn(GameObject obj){
		iTween.MoveTo(obj, iTween.Hash("position",new Vector3(0,0,0),"time",1.0f));
	}
	void moveOutLeft(GameObject obj){
		iTween.MoveTo(obj, iTween.Hash("position",new Vector3(-1.0f,0,0),"time",1.0f));
	}
	void moveOutRight(GameObject obj){
		iTween.MoveTo(obj, iTween.Hash("position",new Vector3(1.0f,0,0),"time",1.0f));
	}
	
	
}
