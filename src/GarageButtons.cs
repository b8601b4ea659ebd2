/*
 * Handles one menu button whose action btns chooses. It can swap which of windowOwned and
 * otherWindow is shown, or load the Home, LevelSelect or Garage scene behind the loading window,
 * or open a fixed external store page. Only Android counts as mobile here. There, Update polls
 * touches, highlighting the button and playing a sound on press and running ActionUp when a touch
 * ends on it. On other platforms the mouse callbacks do the same on hover and release.
 */
using UnityEngine;

public class GarageButtons : MonoBehaviour {
	public enum GarageUIBtn { ShowRoom, Inventory, Main, Sell, Upgrade, Cutome, Next, SelectLevel, GameA, GameB, GameC, Garage, SetActive, SetNotActive };
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioClip soundClip;
	public AudioSource audio_Source;
	public GameObject windowOwned;
	public GameObject otherWindow;
	public GameObject loadingWindow;
	
	public GarageUIBtn btns;
	private bool isActive;
	void Start () {
	
	}
	
	/// <summary>
	/// Plays only when the saved sound setting is exactly 1.
	/// </summary>
	void play_btn_sound (AudioClip clip){
		if(PlayerPrefs.GetInt(GC.Sound)==1){
		  audio_Source.PlayOneShot (clip);
		}
	}
	
	// Update is called once per frame
	void Update () {

	//INPUT.TOUCH (IPHONE & ANDROID)
	if(Input.touchCount>0){
		for(int i=0;i<Input.touchCount;i++){
			Touch t = Input.GetTouch(i);
			if (t.phase==TouchPhase.Began){
				if (this.guiTexture.HitTest(t.position)) {
					guiTexture.texture = selectr_texture;
					play_btn_sound(soundClip);
				}
			}if (t.phase==TouchPhase.Ended){
			  if (this.guiTexture.HitTest(t.position)) {
				ActionUp();
			  }
				// Every ending touch restores the normal texture, even one that ended off the
				// button.
				guiTexture.texture  = normal_texture;
				
			}
		}
	}
	}
	
	void OnMouseEnter(){
		if(!IsMobile()){
		guiTexture.texture = selectr_texture;
		play_btn_sound(soundClip);
		}
	}
	
	void OnMouseExit(){
		if(!IsMobile()&&!isActive){
		guiTexture.texture = normal_texture;
		}
	}
	
	void OnMouseUp(){
		if(!IsMobile()){
			ActionUp();
		}
	}
	
	bool IsMobile() {
		return (Application.platform == RuntimePlatform.Android);
	}
	
	/// <summary>
	/// On Android, finds a scene object by its name and sends it a message to show an ad before the
	/// scene changes.
	/// </summary>
	void showAds(){
		if(IsMobile()){
			GameObject.Find("admobPrefab").SendMessage("showWall");
		}
	}
	
	void ActionUp(){
		switch(btns){
		
		
		case GarageUIBtn.Next:
				windowOwned.SetActive(false);
			    // The owned window hides at once, and otherWindow appears half a second later
			    // through setViewActive.
			    Invoke("setViewActive", 0.5f);
			
		break;
		
		case GarageUIBtn.ShowRoom:
			windowOwned.SetActive(false);
			otherWindow.SetActive(true);
			break;
		case GarageUIBtn.Inventory:
		   windowOwned.SetActive(false);
		   otherWindow.SetActive(true);
		    break;
		case GarageUIBtn.Main:
			showAds();
			// The loading window is switched on before the scene load starts.
			loadingWindow.SetActive(true);
			Application.LoadLevel("Home");
			break;
		// Sell only opens otherWindow and leaves windowOwned shown, unlike the other window
		// buttons.
		case GarageUIBtn.Sell:
			
			 otherWindow.SetActive(true);
			break;
		case GarageUIBtn.Upgrade:
		   windowOwned.SetActive(false);
			otherWindow.SetActive(true);
			break;
			
		case GarageUIBtn.Cutome:
			windowOwned.SetActive(false);
			otherWindow.SetActive(true);
			break;
		
		case GarageUIBtn.SelectLevel:
			showAds();
			otherWindow.SetActive(false);
			loadingWindow.SetActive(true);
			Application.LoadLevel("LevelSelect");
			break;
		
		case GarageUIBtn.GameA:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game_a");
			break;
			
		case GarageUIBtn.GameB:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game_b");
			break;
		case GarageUIBtn.GameC:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game_c");
			break;
		case GarageUIBtn.Garage:
			showAds();
			loadingWindow.SetActive(true);
			Application.LoadLevel("Garage");
			break;
		
		case GarageUIBtn.SetActive:
		   windowOwned.SetActive(true);
		    break;
			
		case GarageUIBtn.SetNotActive:
		   otherWindow.SetActive(true);
		   windowOwned.SetActive(false);
			
		break;
		}
	}
	
	void setViewActive(){
		otherWindow.SetActive(true);
	}
}
